using UnityEngine;

/// <summary>
/// What the hero tiles of the hero lists (HeroItem, HeroItem4Equip, HeroItem4Team) share: the
/// tile component on a list cell, and its marks shown or hidden by name.
/// </summary>
public abstract class HeroItemBase : MonoBehaviour
{
    protected static T GetTile<T>(GameObject go) where T : HeroItemBase
    {
        T item = go.GetComponent<T>();
        if (item == null)
        {
            item = go.AddComponent<T>();
        }
        return item;
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    protected void SetActive(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
