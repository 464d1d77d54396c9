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
        // No row (a selection whose row was recycled) gives no item.
        if (go == null)
        {
            return null;
        }
        UnionMemberItem item = go.GetComponent<UnionMemberItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionMemberItem>();
        }
        return item;
    }
}
