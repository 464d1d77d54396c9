using UnityEngine;

/// <summary>
/// The guild member a row of the guild hall's member lists stands for: the member, its place in
/// the list, the row it was opened from (tmp) and which list ("info" or "member").
/// </summary>
public class UnionMemberItem : MonoBehaviour
{
    public SociatyLeaguerInfo info;
    public int index;
    public GameObject tmp;
    public string from = string.Empty;

    public static UnionMemberItem GetUnionItem(GameObject go)
    {
        UnionMemberItem item = go.GetComponent<UnionMemberItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionMemberItem>();
        }
        return item;
    }
}
