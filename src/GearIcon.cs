using UnityEngine;

/// <summary>
/// A piece of equipment's icon (gadget_gear_icon): the equipment, or the empty slot's mark, with a
/// hint for a better piece the hero could wear. Pressing it can show its tip.
/// </summary>
public class GearIcon : MonoBehaviour
{
    public static GearIcon Get(GameObject go)
    {
        GearIcon icon = go.GetComponent<GearIcon>();
        if (icon == null)
        {
            icon = go.AddComponent<GearIcon>();
        }
        return icon;
    }

    public void Init()
    {
        EnableHint(false);
    }

    public void OnPress(UIEventListener.BoolDelegate onPress)
    {
        UIEventListener.Get(gameObject).onPress = onPress;
    }

    /// <summary>
    /// An empty slot (1 to 6).
    /// </summary>
    public void UpdateUI(int slot)
    {
        Icons.Get(gameObject).Init(RewardInfo.GetEquipSlot(slot));
    }

    public void UpdateUI(UserEquipData equip)
    {
        Icons.Get(gameObject).Init(new RewardInfo(equip));
    }

    public void EnableHint(bool enable)
    {
        Transform hint = transform.Find("hint");
        if (hint != null)
        {
            hint.gameObject.SetActive(enable);
        }
    }
}
