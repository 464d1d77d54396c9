/*
 * Builds the hero rows under a scroll view by cloning its pgo_hero_item template into Grid_Hero,
 * one clone per card, in the order SortedCards gives. Init tears down earlier rows first, so it
 * can be called again to rebuild. UpdateHints and UpdateSelect then refresh the rows it built.
 * When no real card is current, Init also sets GameRuntimeData.currentUserCardData to the first
 * sorted card.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero list of the equipment and goods screens: heroes of the group's lineup first, then the
/// other heroes by colour, growth, star and level. The first hero becomes current when none is.
/// </summary>
public class HeroListNew
{
    private readonly GameObject mScrollView;
    private readonly UIEventListener.VoidDelegate mOnSelect;
    private readonly bool mEquipHint;
    private readonly GroupType mGroupType;
    private readonly List<HeroItem4Equip> mItems = new List<HeroItem4Equip>();

    public HeroListNew(GameObject scrollView, UIEventListener.VoidDelegate onSelect, bool equipHint, GroupType groupType)
    {
        mScrollView = scrollView;
        mOnSelect = onSelect;
        mEquipHint = equipHint;
        mGroupType = groupType;
    }

    public void Init()
    {
        // Old rows are destroyed before the rebuild, so repeated Init calls never stack duplicate
        // rows.
        foreach (HeroItem4Equip item in mItems)
        {
            item.DestroyMe();
        }
        mItems.Clear();

        // The searches include inactive children because the template is hidden after each build;
        // without that, a second Init could not find the template.
        GameObject gridObj = GenericHelper.FindChildByName(mScrollView, "Grid_Hero", true);
        GameObject template = GenericHelper.FindChildByName(mScrollView, "pgo_hero_item", true);
        if (gridObj == null || template == null)
        {
            return;
        }
        List<UserCardData> cards = SortedCards();
        // A missing or fake current card is replaced by the first sorted card, which is the front
        // lineup hero when the group has a lineup. With no cards, the current card stays as it is.
        if ((GameRuntimeData.currentUserCardData == null || GameRuntimeData.currentUserCardData.isFakeData) && cards.Count > 0)
        {
            GameRuntimeData.currentUserCardData = cards[0];
        }
        foreach (UserCardData card in cards)
        {
            // Each clone is activated explicitly, since the template may already be inactive from
            // an earlier build.
            GameObject go = NGUITools.AddChild(gridObj, template);
            go.SetActive(true);
            HeroItem4Equip item = HeroItem4Equip.Get(go);
            item.Init(card, mEquipHint);
            mItems.Add(item);
            GenericHelper.NGUIOnClickSound(go, mOnSelect, string.Empty);
        }
        // The template is hidden after cloning, so it does not show as an extra row.
        template.SetActive(false);
        UIGrid grid = gridObj.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }

    public void UpdateHints()
    {
        foreach (HeroItem4Equip item in mItems)
        {
            item.UpdateHint();
        }
    }

    public void UpdateSelect()
    {
        foreach (HeroItem4Equip item in mItems)
        {
            item.Select();
        }
    }

    private List<UserCardData> SortedCards()
    {
        List<UserCardData> result = new List<UserCardData>();
        List<Card2pb.Lineup> lineups = GameRuntimeData.GetBattleLineByType(mGroupType);
        if (lineups != null)
        {
            // Sorts the list GetBattleLineByType returned, in place, by lineup position, so slot
            // order sets the head of the list.
            lineups.Sort((x, y) => x.position.CompareTo(y.position));
            foreach (Card2pb.Lineup line in lineups)
            {
                UserCardData card = GameRuntimeData.FindUserCard(line.id);
                // Skips ids with no matching card and cards already added, so two slots that point
                // at one card show it only once.
                if (card != null && !result.Contains(card))
                {
                    result.Add(card);
                }
            }
        }
        List<UserCardData> rest = new List<UserCardData>();
        foreach (UserCardData card in GameRuntimeData.cardlist)
        {
            if (!result.Contains(card))
            {
                rest.Add(card);
            }
        }
        // Sorts in descending order on each key in turn: color, then CardGrowth, upgrade, level,
        // and card_id as the last tiebreak. For example, with equal color and growth, a card with
        // upgrade 5 comes before one with upgrade 3.
        rest.Sort((x, y) =>
        {
            if (x.color != y.color) return y.color.CompareTo(x.color);
            if (x.CardGrowth != y.CardGrowth) return y.CardGrowth.CompareTo(x.CardGrowth);
            if (x.upgrade != y.upgrade) return y.upgrade.CompareTo(x.upgrade);
            if (x.level != y.level) return y.level.CompareTo(x.level);
            return y.card_id.CompareTo(x.card_id);
        });
        result.AddRange(rest);
        return result;
    }
}
