using UnityEngine;

/// <summary>
/// One hero tile of the equipment and goods screens' hero list; with equipment hints on it marks a
/// hero that has better equipment to wear.
/// </summary>
public class HeroItem4Equip : HeroItemBase
{
    public UserCardData UserCardData;

    private bool mEquipHint;

    public static HeroItem4Equip Get(GameObject go)
    {
        return GetTile<HeroItem4Equip>(go);
    }

    public void Init(UserCardData card, bool equipHint)
    {
        UserCardData = card;
        mEquipHint = equipHint;
        Icons.Get(gameObject).Init(new RewardInfo(card));
        UpdateHint();
        Select();
    }

    public void UpdateHint()
    {
        SetActive("sprite_hint", mEquipHint && UserCardData != null && UserCardData.EquipNeedHint());
    }

    public void Select()
    {
        SetActive("sprite_select", UserCardData != null && GameRuntimeData.currentUserCardData == UserCardData);
    }
}
