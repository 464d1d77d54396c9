/*
 * Builds the hero selection grid from runtime card data, and points the tutorial guides at
 * particular hero entries. Init must run in order: setCardList fills two lists, owned cards and
 * placeholder cards made from scraps. setCurrentuserUserCardData then picks a default selection
 * into the shared GameRuntimeData.currentUserCardData. RefreshHeroList turns the lists into
 * HeroItem children of the grid and finally calls Guide. Guide reads that same current selection
 * and the spawned items. heroItems holds every spawned item, so ClearHeroList can destroy them
 * before a rebuild or on Destroy.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class HeroList
{
    /// <summary>
    /// Owned-card items get OnHeroSelect when clicked, and placeholder entries built from scraps
    /// get OnHeroUnacquireSelect.
    /// </summary>
    readonly UIEventListener.VoidDelegate OnHeroSelect;
    readonly UIEventListener.VoidDelegate OnHeroUnacquireSelect;

    private ui_scene_hero ui;
    private UIScrollView heroScrollView;
    /// <summary>
    /// cardList holds owned cards, lineup members first and then the rest. fakeList holds
    /// placeholder data for heroes the user has scraps for but does not own.
    /// </summary>
    readonly List<UserCardData> cardList = new List<UserCardData>();
    readonly List<UserCardData> fakeList = new List<UserCardData>();

    /// <summary>
    /// Items in display order, so an index here matches a hero's position in the grid.
    /// </summary>
    readonly List<HeroItem> heroItems = new List<HeroItem>();

    public HeroList(ui_scene_hero ui, UIEventListener.VoidDelegate onHeroSelect, UIEventListener.VoidDelegate onHeroUnacquireSelect)
    {
        this.ui = ui;
        OnHeroSelect = onHeroSelect;
        OnHeroUnacquireSelect = onHeroUnacquireSelect;
    }

    /// <summary>
    /// RefreshHeroList reads ui, so Init must not be called again after Destroy.
    /// </summary>
    public void Destroy()
    {
        ui = null;
        ClearHeroList();
    }

    public void Init()
    {
        setCardList();
        setCurrentuserUserCardData();
        RefreshHeroList();
    }

    /// <summary>
    /// Both lists are cleared first, so calling this again rebuilds them instead of appending.
    /// </summary>
    private void setCardList()
    {
        cardList.Clear();
        fakeList.Clear();

        var lineups = GameRuntimeData.userinfo.storyline;
        // This sorts the shared storyline list in place, by ascending lineup position, so the
        // lineup heroes lead cardList in slot order.
        lineups.Sort((x, y) => x.position.CompareTo(y.position));

        foreach (var line in lineups)
        {
            var userCard = GameRuntimeData.FindUserCard(line.id);
            if (null != userCard)
            {
                cardList.Add(userCard);
            }
        }
        //剩下所有英雄
        var restList = new List<UserCardData>();
        // Contains skips any card already added from the lineup, so no hero appears twice.
        foreach (var card in GameRuntimeData.cardlist)
        {
            if (cardList.Contains(card))
            {
                continue;
            }

            restList.Add(card);
        }
        // Descending on color, then CardGrowth, upgrade, level and card_id. For example, with
        // x.color 5 and y.color 3, y.color.CompareTo(x.color) returns -1, so the color-5 card
        // sorts first.
        restList.Sort((x, y) =>
        {
            if (y.color == x.color) {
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
        // The final order of cardList is the lineup in slot order, followed by the sorted
        // remaining heroes.
        cardList.AddRange(restList);
        //钥石碎片
        foreach (var scrap in GameRuntimeData.scrapList)
        {
            // A scrap becomes a placeholder only when no owned card has the same card_id.
            var isInCardlist = false;
            foreach (var card in GameRuntimeData.cardlist)
            {
                if (scrap.card_id == card.card_id)
                {
                    isInCardlist = true;
                    break;
                }
            }
            if (!isInCardlist)
                fakeList.Add(scrap.GetFakeCardData());
        }
        // Placeholders are ordered by CardGrowth only, highest first.
        fakeList.Sort((x, y) =>
        {
            return (y.CardGrowth.CompareTo(x.CardGrowth));
        }
        );
    }

    /// <summary>
    /// An existing selection is kept. Otherwise the first owned card is chosen, then the first
    /// placeholder. If both lists are empty the selection stays null.
    /// </summary>
    private void setCurrentuserUserCardData()
    {
        if (null != GameRuntimeData.currentUserCardData) { return; }

        if (cardList.Count != 0)
        {
            GameRuntimeData.currentUserCardData = cardList[0];
        }
        else if (fakeList.Count != 0)
        {
            GameRuntimeData.currentUserCardData = fakeList[0];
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

    /// <summary>
    /// The guide reordering below runs after the default selection was already picked in Init, so
    /// moving a card to the front does not change currentUserCardData.
    /// </summary>
    private void RefreshHeroList()
    {
        ClearHeroList();
        var scroll_view = GenericHelper.FindChildByName(ui.gameObject, "Scroll View", false);
        heroScrollView = scroll_view.GetComponent<UIScrollView>();
        heroScrollView.ResetPosition();

        var cardLen = cardList.Count;
        var fakeLen = fakeList.Count;
        var guideFlag = false;

        // During these guides card 3008 is swapped into slot 0. Index 0 means it is already first,
        // and -1 means it is absent, so neither case swaps.
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_Hero2) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_HeroStr_Init))
        {
            var index = cardList.FindIndex(s => s.card_id == 3008L);/* 赤焰轻步2 */
            if (index > 0)
            {
                var userCard = cardList[index];
                cardList[index] = cardList[0];
                cardList[0] = userCard;
            }
            guideFlag = true;
        }
        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_composehero_clickHero))
        {
            // The comparator returns -1 when x is 7009 and 1 when only y is, which pushes card
            // 7009 to the front.
            cardList.Sort((x, y) => x.card_id != 7009L ? y.card_id != 7009L ? 0 : 1 : -1);/* 奥丁 */
            guideFlag = true;
        }
        else if (GuideManager.Share.CheckGuide(GuideType.Guide_HeroUpgrade_SelectHero) || GuideManager.Share.CheckGuide(GuideType.Guide_HeroSkill_SelectHero))
        {
            var index = cardList.FindIndex(s => s.card_id == 5005L);/* 艾奇英雄 */
            if (index > 0)
            {
                var userCard = cardList[index];
                cardList[index] = cardList[0];
                cardList[0] = userCard;
            }
            guideFlag = true;
        }

        // In guide mode the owned cards come first and the composable placeholders follow, so the
        // guided hero sits at the start of the grid. Otherwise the composable placeholders lead.
        if (guideFlag)
        {
            for (var i = 0; i < cardLen; i++)
            {
                setCardListItem(ui.grid_hero.gameObject, ui.pgo_hero_item, i, cardList, OnHeroSelect, true);
            }
            for (var i = 0; i < fakeLen; i++)
            {
                if (fakeList[i].CanCompose())
                    setCardListItem(ui.grid_hero.gameObject, ui.pgo_hero_item, i, fakeList, OnHeroUnacquireSelect);
            }
        }
        else
        {
            for (var i = 0; i < fakeLen; i++)
            {
                if (fakeList[i].CanCompose())
                    setCardListItem(ui.grid_hero.gameObject, ui.pgo_hero_item, i, fakeList, OnHeroUnacquireSelect);
            }
            for (var i = 0; i < cardLen; i++)
            {
                setCardListItem(ui.grid_hero.gameObject, ui.pgo_hero_item, i, cardList, OnHeroSelect, true);
            }
        }
        // Placeholders that cannot be composed are always placed last, whichever branch ran above.
        for (var i = 0; i < fakeLen; i++)
        {
            if (!fakeList[i].CanCompose())
                setCardListItem(ui.grid_hero.gameObject, ui.pgo_hero_item, i, fakeList, OnHeroUnacquireSelect);
        }
        // Asks the grid to lay out the newly added children.
        ui.grid_hero.repositionNow = true;

        Guide();
    }

    /// <summary>
    /// Guide first ends the current guide group when its precondition no longer holds. It then
    /// finds the first item whose card id matches an active guide, records that item's transform
    /// and grid index, and tries to start the follow-up guide step on it.
    /// </summary>
    public void Guide()
    {
        Transform guideTransform = null;
        var guideIndex = -1;

        var isRuneHero2Guide = false;
        var isComposeHeroGuide = false;
        var isHeroStrTriain = false;
        var isHeroUpgradeSkill = false;//英雄强化、技能升级新手指引
        var is7DayLand = false; //7天登陆

        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_Hero2))
        {
            //条件变化
            if (!GameRuntimeData.CanGuideRuneHero2())
            {
                GuideManager.Share.FinishCurrentGuideGroup();
            }
        }
        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_composehero_clickHero))
        {
            if (!GameRuntimeData.CanGuideEquipToHero())
            {
                GuideManager.Share.FinishCurrentGuideGroup();
            }
        }

        // The loop stops at the first matching item. The boolean flag records which guide family
        // matched, for the dispatch below.
        for (var i = 0; i < heroItems.Count; i++)
        {
            var card_id = heroItems[i].UserCardData.card_id;
            if (card_id == 5005L)
            {
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_Hero2) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_HeroUpgrade_Init) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_HeroSkill_Init))/* 艾奇英雄 */
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    isHeroUpgradeSkill = true;
                    break;
                }
            }
            else if (card_id == 3008L)
            {
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_OneTrain) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_HeroStr_Init))/* 赤焰轻步2 */
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    isRuneHero2Guide = true;
                    break;
                }
            }
            else if (card_id == 7009L)
            {
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_composehero_clickHero))/* 奥丁 */
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    isComposeHeroGuide = true;
                    break;
                }
            }
            else if (card_id == 8003L)
            {
                //7天登陆
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_7Day_ClickHero))
                {
                    guideTransform = heroItems[i].transform;
                    guideIndex = i;
                    is7DayLand = true;
                    break;
                }

            }
        }

        // The follow-up guide types are tried in order, and the first InitData that succeeds wins.
        // If the pointed-at hero is already the current selection, the step is finished at once
        // because the click it asks for has effectively happened.
        if (isRuneHero2Guide)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_Rune_hero2_clickcard))
            {
                if (GameRuntimeData.currentUserCardData.Card.id == heroItems[guideIndex].UserCardData.Card.id)
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                return;
            }
            else if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_HeroStr_SelectHero))
            {
                if (GameRuntimeData.currentUserCardData.Card.id == heroItems[guideIndex].UserCardData.Card.id)
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                return;
            }
        }
        else if (isComposeHeroGuide)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_composehero_clickcard))
            {
                return;
            }
        }
        else if (is7DayLand)
        {
            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_7Day_SelectHero))
            {
                return;
            }
        }
        else if (isHeroUpgradeSkill)
        {

            if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_Rune_clickcard))
            {
                if (GameRuntimeData.currentUserCardData.Card.id == heroItems[guideIndex].UserCardData.Card.id)
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                return;
            }
            else if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_HeroUpgrade_SelectHero))
            {
                if (GameRuntimeData.currentUserCardData.Card.id == heroItems[guideIndex].UserCardData.Card.id)
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                return;
            }
            else if (GuideManager.Share.InitData(guideTransform, GuideType.Guide_HeroSkill_SelectHero))
            {
                if (GameRuntimeData.currentUserCardData.Card.id == heroItems[guideIndex].UserCardData.Card.id)
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                return;
            }
        }
    }


    /// <summary>
    /// Re-renders each spawned item from its own data without rebuilding the list.
    /// </summary>
    public void UpdateAllItems()
    {
        foreach (var item in heroItems)
        {
            item.UpdateUI();
        }
    }

    /// <summary>
    /// Lets each item refresh its selected state, for use after currentUserCardData changes.
    /// </summary>
    public void UpdateSelect()
    {
        foreach (var item in heroItems)
        {
            item.Select();
        }
    }

    /// <summary>
    /// Clones the prefab under the grid and activates it. It initialises the item with list[i],
    /// tracks it in heroItems for later cleanup, and wires the click callback with sound.
    /// isFightCard is true only for owned cards.
    /// </summary>
    private void setCardListItem(GameObject grid, GameObject heroObj, int i, List<UserCardData> list, UIEventListener.VoidDelegate OnSelect, bool isFightCard = false)
    {
        GameObject go = NGUITools.AddChild(grid, heroObj);
        go.SetActive(true);

        var hero = HeroItem.Get(go);
        hero.isFightCard = isFightCard;
        hero.Init(list[i], false);
        heroItems.Add(hero);
        // Every item is shrunk slightly from the prefab scale.
        go.transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
        GenericHelper.NGUIOnClickSound(go, OnSelect, string.Empty);
    }
}
