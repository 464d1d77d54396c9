using UnityEngine;

/// <summary>
/// One row of the part list; it shows a weapon part without the select button.
/// </summary>
public class UIBackpackSelect8Item : MonoBehaviour
{
    public BackpackWeaponItem item;
    public Transform root;

    public void InitUIWithoutButton(BackpackWeaponItem item, Transform root)
    {
        this.item = item;
        this.root = root;
    }
}
