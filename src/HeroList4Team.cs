/*
 * Builds the hero picker used when editing a team for a given GroupType. Each card's teamState and
 * position are written straight onto the shared UserCardData objects. setCardList reads the battle
 * line for the group: slots 0 to 9 become Main and higher slots become Slave, with 10 subtracted.
 * It then appends every other eligible hero as Other. For mine lines, heroes placed on the other
 * mine lines are left out. In challenge mode, heroes with no hp are left out or flagged dead.
 * After a swap, ResetHeroList copies the new team states in, re-sorts with CardListSort, rebuilds
 * the HeroItem4Team children and reapplies selection. Guide then anchors a tutorial hand on a
 * specific hero.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class HeroList4Team
{
    readonly UIEventListener.VoidDelegate OnHeroSelect;
    /// <summary>
    /// This constant is not read by any code shown here.
    /// </summary>
    const int GUIDE_GEAR_CARD_ID = 5005;
    private GameObject ui;
    private UIGrid grid_hero;
    private GameObject pgo_hero_item;
    private GroupType mGroupType;

    readonly List<UserCardData> cardList = new List<UserCardData>();
    readonly List<HeroItem4Team> heroItems = new List<HeroItem4Team>();
    /// <summary>
    /// Holds card_id values of lineup heroes whose challenge entry has hp of zero or less.
    /// RefreshHeroList checks it to mark items dead.
    /// </summary>
    List<long> deadCard = new List<long>();
    /// <summary>
    /// Looks up the grid and the item prefab by name under ui. grid_hero stays null if no
    /// "Grid_Hero" child exists, yet RefreshHeroList and DelayShowHand use it.
    /// </summary>
    public HeroList4Team(GameObject ui, UIEventListener.VoidDelegate onHeroSelect, GroupType gType = GroupType.group_chuangguan)
    {
        this.ui = ui;
        var g = GenericHelper.FindChildByName(this.ui, "Grid_Hero", false);
        if (null != g)
        {
            grid_hero = g.GetComponent<UIGrid>();
        }
        mGroupType = gType;
        pgo_hero_item = GenericHelper.FindChildByName(this.ui, "pgo_hero_item", true);
        OnHeroSelect = onHeroSelect;
    }

    public void Destroy()
    {
        ui = null;
        ClearHeroList();
    }

    /// <summary>
    /// After the rebuild, UpdateSelect runs so the items show the selection that was just chosen.
    /// </summary>
    public void Init()
    {
        setCardList();
        setCurrentuserUserCardData();
        RefreshHeroList();
        UpdateSelect();
    }

    /// <summary>
    /// Both lists are cleared first so the rebuild starts fresh.
    /// </summary>
    private void setCardList()
    {
        deadCard.Clear();
        cardList.Clear();
        var lineups = GameRuntimeData.GetBattleLineByType(mGroupType);
        // Sorting by position before mapping keeps the Main slots and then the Slave slots in
        // order in cardList.
        lineups.Sort((x, y) => x.position.CompareTo(y.position));

        foreach (var line in lineups)
        {
            var ucd = GameRuntimeData.FindUserCard(line.id);
            if (null != ucd)
            {
                // Example: line position 12 gives Slave with position 2, and position 9 stays Main
                // with position 9.
                ucd.teamState = line.position <= 9 ? TeamState.Main : TeamState.Slave;
                ucd.position = line.position <= 9 ? line.position : line.position - 10;
                if (mGroupType == GroupType.group_challenge && line != null)
                {
                    var userChallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                    if (userChallenge != null)
                    {
                        // Challenge entries are matched by their id against card_id, so deadCard
                        // ends up holding card_id values.
                        var challengeCard = userChallenge.user_cards.Find(x => x.id == ucd.card_id);
                        if (challengeCard != null && challengeCard.hp <= 0) deadCard.Add(challengeCard.id);
                    }
                }
                cardList.Add(ucd);
            }
        }

        //剩下所有英雄
        var fighterList = GetForbiddenList();

        var restList = new List<UserCardData>();
        foreach (var card in GameRuntimeData.cardlist)
        {
            if (cardList.Contains(card))
            {
                continue;
            }
            if (mGroupType == GroupType.group_mine_1 || mGroupType == GroupType.group_mine_2 || mGroupType == GroupType.group_mine_3)
            {
                // fighterList holds user-card ids taken from the other mine lines, so it is
                // compared with card.id and not card_id.
                if (fighterList.FindIndex(s => s == card.id) != -1)
                {
                    continue;
                }
            }
            if (mGroupType == GroupType.group_challenge && card != null)
            {
                var userChallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                if (userChallenge != null)
                {
                    var challengeCard = userChallenge.user_cards.Find(x => x.id == card.card_id);
                    // In challenge mode, non-lineup heroes with no hp are dropped entirely, while
                    // lineup heroes with no hp stay in the list and are flagged dead instead.
                    if (challengeCard != null && challengeCard.hp <= 0) continue;
                }
            }
            // The team state is reset on the shared card object, so a stale Main or Slave tag from
            // an earlier group does not leak into this view.
            card.teamState = TeamState.Other;
            card.position = 0;
            restList.Add(card);
        }
        // Descending on color, then CardGrowth, upgrade, level and card_id. This is the same rule
        // HeroList uses for non-lineup heroes.
        restList.Sort((x, y) =>
        {
            if (y.color == x.color)
            {
                if (y.CardGrowth == x.CardGrowth)
                {
                    if (y.upgrade == x.upgrade)
                    {
                        if (y.level == x.level)
                        {
                            return y.card_id.CompareTo(x.card_id);
                        }
                        return (y.level.CompareTo(x.level));
                    }
                    else
                    {
                        return (y.upgrade.CompareTo(x.upgrade));
                    }
                }
                else
                {
                    return (y.CardGrowth.CompareTo(x.CardGrowth));
                }
            }
            else
            {
                return (y.color.CompareTo(x.color));
            }
        }
        );
        cardList.AddRange(restList);
    }

    /// <summary>
    /// Selects this group's own mine line, passes it to GameRuntimeData.Check, and then gathers ids
    /// from every other mine line listed in mineinfo.
    /// </summary>
    private List<int> GetForbiddenList()
    {
        if (mGroupType != GroupType.group_mine_1 && mGroupType != GroupType.group_mine_2 && mGroupType != GroupType.group_mine_3)
        {
            return null;
        }
        
        var fighterList = new List<int>();
        var curLineups = GameRuntimeData.userinfo.mineline1;
        if (mGroupType == GroupType.group_mine_2)
        {
            curLineups = GameRuntimeData.userinfo.mineline2;
        }
        else if (mGroupType == GroupType.group_mine_3)
        {
            curLineups = GameRuntimeData.userinfo.mineline3;
        }
        GameRuntimeData.Check(curLineups, mGroupType);

        var lids = GameRuntimeData.userinfo.mineinfo;
        if (lids != null)
        {
            foreach (var li in lids)
            {
                // The current line is skipped, so its own heroes stay selectable.
                if (li.line_id == (int)mGroupType)
                {
                    continue;
                }
                // A line_id that is neither mine 2 nor mine 3 falls back to mineline1.
                var lineups = GameRuntimeData.userinfo.mineline1;
                if (li.line_id == (int)GroupType.group_mine_2)
                {
                    lineups = GameRuntimeData.userinfo.mineline2;
                }
                else if (li.line_id == (int)GroupType.group_mine_3)
                {
                    lineups = GameRuntimeData.userinfo.mineline3;
                }
                if (null == lineups)
                {
                    continue;
                }
                foreach (var line in lineups)
                {
                    fighterList.Add(line.id);
                }
            }
        }
        return fighterList;
    }

    /// <summary>
    /// 替换英雄
    /// </summary>
    public void ReplaceHero(int aUserCardId, TeamState aTeamState = TeamState.Other)
    {
        var mainCard = cardList.Find(s => s.id == aUserCardId);
        if (mainCard != null)
        {
            mainCard.teamState = aTeamState;
        }
    }

    /// <summary>
    /// The incoming card's teamState is copied onto the cached card with the same id. The list is
    /// then re-sorted, the selection fixed, the items rebuilt and the selection state reapplied.
    /// </summary>
    public void ResetHeroList(UserCardData aUserCard)
    {
        ClearHeroList();
        var tmpCard = cardList.Find(s => s.id == aUserCard.id);
        if (tmpCard != null)
        {
            tmpCard.teamState = aUserCard.teamState;
        }
        CardListSort();
        setCurrentuserUserCardData();
        RefreshHeroList();
        UpdateSelect();
    }

    /// <summary>
    /// This overload handles a main card and a slave card at once, and either may be null. The
    /// items are cleared before the rebuild, and RefreshHeroList clears them again.
    /// </summary>
    public void ResetHeroList(UserCardData mainCard, UserCardData slaveCard)
    {
        if (mainCard != null)
        {
            var tmpCard = cardList.Find(s => s.id == mainCard.id);
            if (tmpCard != null)
            {
                tmpCard.teamState = mainCard.teamState;
            }
        }
        if (slaveCard != null)
        {
            var tmpslaveCard = cardList.Find(s => s.id == slaveCard.id);
            if (tmpslaveCard != null)
            {
                tmpslaveCard.teamState = slaveCard.teamState;
            }
        }
        ClearHeroList();
        CardListSort();
        setCurrentuserUserCardData();
        RefreshHeroList();
        UpdateSelect();

    }

    /// <summary>
    /// Cards with a higher TeamState enum value come first. Within one state, position ascends, and
    /// the stats descend as in setCardList. Other cards all have position 0, so they are ordered by
    /// the stats alone.
    /// </summary>
    private void CardListSort()
    {
        cardList.Sort((x, y) =>
            {
                if (y.teamState == x.teamState)
                {
                    if (y.position == x.position)
                    {
                        if (y.color == x.color)
                        {
                            if (y.CardGrowth == x.CardGrowth)
                            {
                                if (y.upgrade == x.upgrade)
                                {
                                    if (y.level == x.level)
                                    {
                                        return y.card_id.CompareTo(x.card_id);
                                    }
                                    return (y.level.CompareTo(x.level));
                                }
                                else
                                {
                                    return (y.upgrade.CompareTo(x.upgrade));
                                }
                            }
                            else
                            {
                                return (y.CardGrowth.CompareTo(x.CardGrowth));
                            }
                        }
                        else
                        {
                            return (y.color.CompareTo(x.color));
                        }
                    }
                    else
                    {
                        return x.position.CompareTo(y.position);
                    }
                }
                else
                {
                    return y.teamState.CompareTo(x.teamState);
                }
            }
        );
    }
    private void setCurrentuserUserCardData()
    {
        // Placeholder card data never appears in this list, so a placeholder selection left over
        // from the hero screen is dropped and replaced.
        if (null != GameRuntimeData.currentUserCardData && GameRuntimeData.currentUserCardData.isFakeData)
        {
            GameRuntimeData.currentUserCardData = null;
        }
        if (null != GameRuntimeData.currentUserCardData) { return; }

        // With an empty list the selection stays null.
        if (cardList.Count != 0)
        {
            GameRuntimeData.currentUserCardData = cardList[0];
        }
    }

    private void ClearHeroList()
    {
        foreach (var item in heroItems)
        {
            item.DestroyMe();
        }
        heroItems.Clear();
    }

    private void RefreshHeroList()
    {
        ClearHeroList();

        var scroll_view = GenericHelper.FindChildByName(ui.gameObject, "Scroll View", false);
        // When no "Scroll View" child exists, ui itself is expected to carry the UIScrollView.
        if (scroll_view == null) scroll_view = ui;
        var uiScrollView = scroll_view.GetComponent<UIScrollView>();
        uiScrollView.ResetPosition();

        var cardLen = cardList.Count;
        for (var i = 0; i < cardLen; i++)
        {
            var isDead = false;
            // For union war lines, death comes from NewUnionWarMyCards, keyed by card_id, with hp
            // of zero or less. Every other group uses deadCard from setCardList.
            if (mGroupType == GroupType.group_unionwarline)
            {
                if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(cardList[i].card_id))
                {
                    if (GameRuntimeData.NewUnionWarMyCards[cardList[i].card_id].hp <= 0)
                        isDead = true;
                }
            }
            else isDead = deadCard.FindIndex(s => s == cardList[i].card_id) >= 0;
            setCardListItem(grid_hero.gameObject, pgo_hero_item, cardList[i], OnHeroSelect, isDead);
        }
        grid_hero.repositionNow = true;

        Guide();
    }
    /// <summary>
    /// Finds the first item whose card id matches an active team guide. If starting the follow-up
    /// step succeeds, dragging is disabled when the content fits and the guide hand is shown over
    /// that item.
    /// </summary>
    private void Guide()
    {
        var scroll_view = GenericHelper.FindChildByName(ui.gameObject, "Scroll View", false);
        if (scroll_view == null) scroll_view = ui;
        var uiScrollView = scroll_view.GetComponent<UIScrollView>();
        var hasGuideRuneHero2 = false;
        var hasGuide2thChuangguanStory = false;
        var is7DayLand = false; //7天登陆
        Transform guideTransform = null;
        int guideIndex = -1;
        for (var i = 0; i < heroItems.Count; i++)
        {
            var card_id = heroItems[i].userCardData.card_id;
            if (card_id == 3008L)/* 赤焰轻步2 */
            {
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_changline))
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    hasGuideRuneHero2 = true;
                    break;
                }
            }
            else if (card_id == 5005L)/*艾奇英雄*/
            {
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changline) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    hasGuide2thChuangguanStory = true;
                    break;
                }
            }
            else if (card_id == 8003L)
            {
                //7天登陆
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_7Day_Team))
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    is7DayLand = true;
                    break;
                }
            }
        }

        if (hasGuideRuneHero2)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_changeline_addhero))
            {
                uiScrollView.disableDragIfFits = true;
                DelayShowHand(guideIndex, guideTransform);
            }
        }
        else if (hasGuide2thChuangguanStory)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_2thChuangguan_changeline_addhero))
            {
                uiScrollView.disableDragIfFits = true;
                DelayShowHand(guideIndex, guideTransform);
            }
        }
        else if (is7DayLand)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_7Day_AddHero))
            {
                uiScrollView.disableDragIfFits = true;
                DelayShowHand(guideIndex, guideTransform);
            }
        }
    }

    private void DelayShowHand( int index, Transform targetTF )
    {
        // The hand offset is the item's grid index times the cell width. For example, index 3 with
        // cellWidth 120 gives an offset of 360.
        var offsetX = index * grid_hero.cellWidth;
        StateTeam.share.ShowGuideHand(targetTF, offsetX);
    }

    public void UpdateHints()
    {
    }

    public void UpdateSelect()
    {
        foreach (var item in heroItems)
        {
            item.Select();
        }
    }

    /// <summary>
    /// Clones the prefab under the grid and initialises it with the card and its dead flag. It
    /// tracks the item for cleanup and wires the click callback with sound, applying the same 0.96
    /// scale as the hero screen.
    /// </summary>
    private void setCardListItem(GameObject grid, GameObject heroObj, UserCardData ucd, UIEventListener.VoidDelegate OnSelect, bool isDead = false)
    {
        GameObject go = NGUITools.AddChild(grid, heroObj);
        go.SetActive(true);

        var hero = HeroItem4Team.Get(go);
        hero.Init(ucd, isDead);
        heroItems.Add(hero);
        go.transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
        GenericHelper.NGUIOnClickSound(go, OnSelect, string.Empty);
    }


}
