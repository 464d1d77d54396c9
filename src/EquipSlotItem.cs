using System.Collections;
using UnityEngine;

/// <summary>
/// One of the six equipment slots of the equipment screen: the piece the current hero wears there
/// (or the empty slot), the selected frame, and the effects of wearing or raising a piece. Clicking
/// it selects the slot.
/// </summary>
public class EquipSlotItem : MonoBehaviour
{
    private const float FxSeconds = 1.5f;

    private int mSlot;
    private StateEquipNew.TabType mTab;
    private GearIcon mIcon;

    public static EquipSlotItem Get(GameObject go)
    {
        EquipSlotItem item = go.GetComponent<EquipSlotItem>();
        if (item == null)
        {
            item = go.AddComponent<EquipSlotItem>();
        }
        return item;
    }

    public void Init(int slot)
    {
        mSlot = slot;
        Transform icon = transform.Find("gadget_gear_icon");
        mIcon = GearIcon.Get(icon != null ? icon.gameObject : gameObject);
        mIcon.Init();
        GenericHelper.NGUIOnClickSound(gameObject, go => StateEquipNew.share.OnEquipSlot(mSlot));
        SetChild("fx_equip", false);
        SetChild("fx_levelup", false);
        UpdateUI();
    }

    public void SetTab(StateEquipNew.TabType tab)
    {
        mTab = tab;
        UpdateUI();
    }

    public void SetHighlight(bool highlight)
    {
        SetChild("sprite_select", highlight);
    }

    public void UpdateUI()
    {
        UserCardData card = GameRuntimeData.currentUserCardData;
        EquipData equip = card != null ? card.GetEquip(mSlot) : null;
        if (equip != null && equip.userequip != null)
        {
            mIcon.UpdateUI(equip.userequip);
        }
        else
        {
            mIcon.UpdateUI(mSlot);
        }
        // Only the equip tab can act on an empty slot.
        SetChild("sprite_lock", equip == null && mTab != StateEquipNew.TabType.Equip);
    }

    public void ShowEquipFx()
    {
        StartCoroutine(PlayFx("fx_equip"));
    }

    public void ShowLevelUpFx()
    {
        StartCoroutine(PlayFx("fx_levelup"));
    }

    private IEnumerator PlayFx(string name)
    {
        SetChild(name, true);
        yield return new WaitForSeconds(FxSeconds);
        SetChild(name, false);
    }

    private void SetChild(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
