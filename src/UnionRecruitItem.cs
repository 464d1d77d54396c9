using UnityEngine;

/// <summary>
/// The player a row of the guild hall's application list stands for.
/// </summary>
public class UnionRecruitItem : MonoBehaviour
{
    public ApplySociatyUserInfo info;

    public static UnionRecruitItem GetUnionItem(GameObject go)
    {
        UnionRecruitItem item = go.GetComponent<UnionRecruitItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionRecruitItem>();
        }
        return item;
    }
}
