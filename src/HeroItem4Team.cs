using UnityEngine;

/// <summary>
/// One hero tile of the team screen's hero list: the hero's icon, whether it is in the lineup
/// and, in modes where heroes can fall, a dead mark.
/// </summary>
public class HeroItem4Team : HeroItemBase
{
    public UserCardData userCardData;

    public static HeroItem4Team Get(GameObject go)
    {
        return GetTile<HeroItem4Team>(go);
    }

    public void Init(UserCardData card, bool isDead)
    {
        userCardData = card;
        Icons.Get(gameObject).Init(new RewardInfo(card));
        SetActive("sprite_dead", isDead);
        SetActive("sprite_lineup", card.teamState != TeamState.Other);
        Select();
    }

    public void Select()
    {
        SetActive("sprite_select", userCardData != null && GameRuntimeData.currentUserCardData == userCardData);
    }
}
