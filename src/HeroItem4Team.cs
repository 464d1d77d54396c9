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

    // A finger put on the tile takes the hero out of the list: StateTeam shows its model under the
    // finger, to be dragged onto a cell, unless the hero is placed already or the grid is full.
    void OnPress(bool pressed)
    {
        StateTeam team = StateTeam.share;
        if (pressed && team != null && team.current == null && !team.isMainChar(gameObject) && !team.isMax())
        {
            team.CreateModel(gameObject);
        }
    }

    public void Select()
    {
        SetActive("sprite_select", userCardData != null && GameRuntimeData.currentUserCardData == userCardData);
    }
}
