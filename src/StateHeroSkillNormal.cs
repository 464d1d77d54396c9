/*
 * Runs the normal hero skill tab. It shows four SkillItem slots with one-based indexes 1 to 4, a
 * detail panel for the selected slot, upgrade costs and an upgrade button. UpdateUI re-reads the
 * current card and refreshes the slots and the panel. OnUpdate re-checks the button and the slots
 * whenever GameRuntimeData.CheckValueChanged reports a change. A slot's upgrade callback checks
 * CanSkillUpgrade, snapshots the card into m_beforeUpgradeData and sends a
 * CardSkillUpgradeRequest. OnSkillUpgradeResponse then opens the upgrade widget, whose callback
 * refreshes the UI and runs the flash text.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using System;
using Card2pb;

public class StateHeroSkillNormal : SceneState
{
    static protected StateHeroSkillNormal mShare = null;

    UserCardData m_ucd = null;
    /// <summary>
    /// One instance reused for every request. It is filled just before sending and handed to
    /// WidgetStateSkillUpgrade on success.
    /// </summary>
    private HeroSkillUpgradeData m_beforeUpgradeData = new HeroSkillUpgradeData();
    private UISprite sprite_upgrade;
    /// <summary>
    /// One-based (1 to 4); SelectItem compares it with i+1, and OnUpdate uses it to pick which slot
    /// drives the upgrade button.
    /// </summary>
    private int skillIndex;

    protected skill_box ui;
    List<SkillItem> skillItems;

    private bool showTip = true;

    /// <summary>
    /// Passed by ref to CheckValueChanged in OnUpdate; the refresh there runs only when that call
    /// returns true.
    /// </summary>
    int refUpdateCnt = 0;

    /// <summary>
    /// Created on each upgrade click; run from the widget callback on success, destroyed on
    /// failure.
    /// </summary>
    private FlashTextForHero flashtextSkill;

    public StateHeroSkillNormal()
        : base()
    {

    }

    public override void OnEnter()
    {
        mShare = this;

        ui = uiParent.GetComponent<skill_box>();
        ui.pgo_heroskill.SetActive(true);
        ui.pgo_skill_info.SetActive(false);
        // Its spriteName is swapped between two names to show whether the selected slot can be
        // upgraded.
        sprite_upgrade = ui.btn_skill_upgrade.GetComponent<UISprite>();

        m_ucd = GameRuntimeData.currentUserCardData;

        skillItems = new List<SkillItem>();
        skillItems.Add(SkillItem.Get(ui.widget_heroskill_1));
        skillItems.Add(SkillItem.Get(ui.widget_heroskill_2));
        skillItems.Add(SkillItem.Get(ui.widget_heroskill_3));
        skillItems.Add(SkillItem.Get(ui.widget_heroskill_4));

        showTip = true;
        skillIndex = 1;

        UpdateUI();

		// Starts the hero-skill-upgrade guide, anchored at the first slot's upgrade button.
		if(GuideManager.Share.InitData(skillItems[0].ui.btn_skill_upgrade.transform, GuideType.Guide_HeroSkill_LevelUp))	
			return;
    }

    public void UpdateUI ()
    {
        // Does nothing once OnLeave has cleared ui.
        if (ui == null)
            return;

        m_ucd = GameRuntimeData.currentUserCardData;

        // Loop value i is the one-based slot, stored at list index i-1. Each item gets
        // OnUpgradeBtn as its upgrade callback.
        for (int i = 1; i <= 4; ++i )
            skillItems[i-1].Init(m_ucd, i, OnUpgradeBtn);
        // If the player closed the panel through OnTip, a refresh does not reopen it.
        if (showTip)
        {
            SelectItem();
            ShowTip(skillIndex);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui.pgo_heroskill.SetActive(false);
        ui.pgo_skill_info.SetActive(false);
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }

        if (GameRuntimeData.CheckValueChanged(ref refUpdateCnt))
        {
            string tips;

            // Only the selected slot decides the button sprite.
            if (m_ucd.CanSkillUpgrade(skillIndex, out tips))
            {
                sprite_upgrade.spriteName = "new_all_zr_ann1";
            }
            else
            {
                sprite_upgrade.spriteName = "new_all_zr_ann2";
            }

            for (int i = 1; i <= 4; ++i)
                skillItems[i - 1].UpdateUI();
        }
    }

    public void OnTip(int skillIndex)
    {
        if (showTip && this.skillIndex == skillIndex)
        {
            showTip = false;
            ui.pgo_skill_info.SetActive(false);
        }
        else
        {
            this.skillIndex = skillIndex;
            ShowTip(skillIndex);
        }
        SelectItem();
    }
    
    private void SelectItem()
    {
        for(int i=0; i<4; ++i)
        {
            bool selected = (i+1 == skillIndex);
            skillItems[i].Highlight(selected);
        }
    }
    
    private void ShowTip(int skillIndex)
    {
        // Stored first so SetSkillUpgradeBtn, called below, reads the same slot.
        this.skillIndex = skillIndex;

        int skillId = m_ucd.GetSkillIdByIndex(skillIndex);
        int addLv = m_ucd.GetSkillLevelAddon(skillId);
        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
        int skillLevel = m_ucd.GetSkillLevelByIndex(skillIndex);
        // skillLevel is the base level and realSkillLevel adds the addon once the slot is
        // unlocked. Example: base 20, addon 3, unlocked gives Lv.23; locked stays 20.
        int realSkillLevel = skillLevel;

        // Returns before any UI change, leaving showTip and the panel as they were.
        if (info == null)
            return;

        int lockQuality = GameConfig.GetQualityOfSkillUnlock(skillIndex);
        // The slot is unlocked when the card's color is at least the quality configured for that
        // slot.
        bool unlock = m_ucd.color >= lockQuality;
        if (unlock)
            realSkillLevel += addLv;

        ui.texture_icon.mainTexture = ResManager.LoadTexture(info.icon);
        // Example: real level 23 uses rim "bg_23". A level above 60, reachable through the addon,
        // uses one fixed rim.
        if (realSkillLevel <= 60)
        {
			string RimName = "bg_" + realSkillLevel;
			ui.sprite_rim.spriteName = RimName;
        }
        else
        {
			ui.sprite_rim.spriteName = "bg_11";
        }
        if (unlock && addLv > 0)
        {
            ui.label_skill_name.text = string.Format("{0}[00ff00](+{1})", info.name, addLv);
        }
        else
        {
            ui.label_skill_name.text = info.name;
        }
        bool isUseRealLevel = unlock; // 注意：传递参数，基于“技能槽是否激活”，而不是“已经上阵卡牌是否足够品质”
        ui.label_skill_desc.text = SkillDescCache.Share().GetDesc(info, realSkillLevel, isUseRealLevel);
        ui.label_skill_type.text = GameConfig.GetSkillType(skillIndex);

        if (unlock)
        {
            ui.texture_icon.color = Color.white;
            ui.sprite_rim.color = Color.white;
            ui.sprite_lock.gameObject.SetActive(false);
            ui.label_skill_level.text = string.Format("Lv.{0}", realSkillLevel);
        }
        else
        {
            ui.texture_icon.color = Color.gray;
            ui.sprite_rim.color = Color.gray;
            ui.sprite_lock.color = Color.gray;
            ui.sprite_lock.gameObject.SetActive(true);
            ui.label_skill_level.text = string.Format(MLString.Skill_UnlockTip, GameConfig.GetColorString(lockQuality));
        }
        
        // Uses the base level, not realSkillLevel. Example: base 59 with addon 5 shows Lv.64 but
        // still offers the upgrade; base 60 shows the max-level part.
        if (skillLevel < 60)
        {
            ui.pgo_upgrade_part.SetActive(true);
            ui.pgo_maxlevel.SetActive(false);
            // Looks up the cost of the next level, (slot, skillLevel + 1).
            SetSkillUpgradeCost(skillIndex, skillLevel);
            SetSkillUpgradeBtn();
        }
        else
        {
            ui.pgo_upgrade_part.SetActive(false);
            ui.pgo_maxlevel.SetActive(true);
        }

        showTip = true;
        ui.pgo_skill_info.SetActive(true);
    }

    private void SetSkillUpgradeBtn()
    {
        string tips;
        if (m_ucd.CanSkillUpgrade(skillIndex, out tips))
        {
            sprite_upgrade.spriteName = "new_all_zr_ann1";
        }
        else
        {
            sprite_upgrade.spriteName = "new_all_zr_ann2";
        }
    }

    private void OnUpgradeBtn(int skill_index, GameObject btnObject)
    {
        string tips = string.Empty;
        // The local check stops the request. A tip pops only when CanSkillUpgrade gave a non-empty
        // message.
        if (!m_ucd.CanSkillUpgrade(skill_index, out tips))
        {
            if (!string.IsNullOrEmpty(tips))
                MessageBoxMgr.instance.PopTip(string.Empty, tips);
            return;
        }

        CardSkillUpgradeRequest request = new CardSkillUpgradeRequest();
        List<CardSkillUpgradeForOneCard> cards = new List<CardSkillUpgradeForOneCard>();
        CardSkillUpgradeForOneCard one_card = new CardSkillUpgradeForOneCard();
        one_card.id = m_ucd.id;
        // The server gets a zero-based index and one added level. Example: slot 3 is sent as index
        // 2.
        one_card.skill_index.Add(skill_index - 1);
        one_card.skill_add.Add(1);
        request.skill_upgrade.Add(one_card);

        m_beforeUpgradeData.idx = skill_index;
        // Fight point before the upgrade, kept for the upgrade widget to compare against.
        m_beforeUpgradeData.fpBefore = m_ucd.FightPoint;
        m_beforeUpgradeData.ucd = m_ucd;

        flashtextSkill = FlashTextForHero.Create(btnObject.transform, GameRuntimeData.currentUserCardData, -0.3f);
        WWWRequestHelper.SendRequest2<CardSkillUpgradeRequest, CardSkillUpgradeResponse>(WWWURL.skillUpgrade, request, OnSkillUpgradeResponse, true, true, 100f);
    }

    private void OnSkillUpgradeResponse(CardSkillUpgradeResponse response)
    {
        if (response.status)
        {
            // The UI refresh and the flash text wait for the widget's callback. The hero hint
            // sprite is updated at once from whether any skill can still be upgraded.
            WidgetStateSkillUpgrade.Create(share, StateManager.share.ngui_2d_root, true, m_beforeUpgradeData,
                    (int i) =>
                    {
                        UpdateUI();
                        if (flashtextSkill != null)
                        {
                            flashtextSkill.UpdateAfterSkillUp(0);
                            flashtextSkill.Run();
                        }
                    });
            ui.sprite_hero_hint.gameObject.SetActive(GameRuntimeData.currentUserCardData.CanAnySkillUpgrade());
        }
        else
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_JiNengShengJiShiBai);
            if (flashtextSkill != null)
            {
                flashtextSkill.DestroyMe();
            }
        }
    }

    private void SetSkillUpgradeCost(int skillIdx, int skillLevel)
    {

        SkillLevel upgradeInfo = GameInfoDatabase.FindSkillUpgradeCost(skillIdx, skillLevel + 1);
        // With no cost row, the gold and book icons keep their previous contents.
        if (upgradeInfo == null)
            return;

        // 金币消耗，竹简消耗
        SetSkillUpgradeGold(upgradeInfo.gold);
        SetSkillUpgradeBook(upgradeInfo.item_id, upgradeInfo.item_num);
    }

    private void SetSkillUpgradeGold(int goldCost)
    {
        RandRewardDetail rd = new RandRewardDetail();
        rd.type = 1;
        // Builds a reward record from the gold amount so the shared Icons widget can render it
        // like any reward.
        rd.object_num = goldCost;
        RewardInfo reward = new RewardInfo(rd);

        Icons icon = Icons.Get(ui.pgo_money_icon);
        icon.Init(reward);
        icon.EnableCollider();
        icon.ShowObjectNum(null);
        UIEventListener.Get(ui.pgo_money_icon).onPress = OnIconTip;

        // The check mark shows when the player's money covers the cost.
        ui.pgo_money_gou.SetActive(GameRuntimeData.userinfo.money >= goldCost);
    }

    private void SetSkillUpgradeBook(int itemId, int itemNum)
    {
        Card2pb.Item info = GameInfoDatabase.FindItem(itemId);
        if (info == null)
        {
            // Hides the book icon when the item id has no entry.
            ui.pgo_skill_book_icon.SetActive(false);
            return;
        }
        ui.pgo_skill_book_icon.SetActive(true);


        // Defaults to 0 when the player owns none. Example: own 3, need 5 gives tip "3/5" and no
        // check mark.
        int userBookNum = 0;
        UserItem userItem = GameRuntimeData.FindUserItem(itemId);
        if (userItem != null)
        {
            userBookNum = userItem.number;
        }

        RewardInfo reward = new RewardInfo(info);
        Icons icon = Icons.Get(ui.pgo_skill_book_icon);
        icon.Init(reward);
        icon.EnableCollider();
        icon.TipText = String.Format("{0}/{1}", userBookNum, itemNum);
        UIEventListener.Get(ui.pgo_skill_book_icon).onPress = OnIconTip;

        ui.pgo_skill_book_gou.SetActive(userBookNum >= itemNum);
    }


    public void OnIconTip(GameObject go, bool ispress)
    {
        // Objects without an Icons component are ignored. A press shows the reward tip on
        // StateHero and a release hides it.
        Icons icon = go.GetComponent<Icons>();
        if (icon == null)
            return;
        if (ispress)
        {
            StateHero.share.ShowTip(icon.RewardInfo);
        }
        else
        {
            StateHero.share.HideTip();
        }
    }

    static public StateHeroSkillNormal share { get { return mShare; } }
}
