using UnityEngine;

/// <summary>
/// The guild building an upgrade button of the guild hall stands for (its building kind).
/// </summary>
public class UnionStructItem : MonoBehaviour
{
    public int info;

    public static UnionStructItem GetUnionItem(GameObject go)
    {
        UnionStructItem item = go.GetComponent<UnionStructItem>();
        if (item == null)
        {
            item = go.AddComponent<UnionStructItem>();
        }
        return item;
    }
}
