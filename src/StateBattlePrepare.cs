/*
 * Runs the pre-battle lineup screen: on entry it maps the battle type to a lineup group, builds
 * the UI, fills the 18-slot heroCards array from saved positions and lists the player's selectable
 * cards in a scroll table. Clicking a list card puts it in the first free main slot (indices 0-4)
 * or reserve slot (from index 10), and InitCardlist mirrors those slots into musercarddata and
 * slavecarddata. Confirm and back both compare heroCards with the saved lineup through IsEqual and
 * send a CardformationSite request when it differs. They then route by battle type, either to a
 * battle-data request that fills BattleStatus and opens the battle manager, or back to the calling
 * screen. OnEnter reads mBattleType and mpreparefrom and OnLeave resets both, so they are expected
 * to be set before each entry.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using Card2pb;

// 战斗开始前的准备状态
public class StateBattlePrepare : StateFormat
{
    /// <summary>
    /// Allocated with maxCard entries alongside heroCards in OnEnter.
    /// </summary>
    private int[] heroLinks;

    /// <summary>
    /// Scroll-list item at index 2, captured by CreateScrollList as the anchor for the second-stage
    /// add-hero tutorial step; cleared on entry and on leave.
    /// </summary>
    private GameObject card3;
    /// <summary>
    /// Root of 3D content; OnLeave destroys it when set.
    /// </summary>
    private GameObject mRoot3d;
    private Camera mCamera3d;

    /// <summary>
    /// Network waiting overlay created by Pvp only on the realtime path; OnPvp destroys it once the
    /// battle manager is entered.
    /// </summary>
    private TStateNetworkWaiting m_netwait;

    #region 获取单例

    /// <summary>
    /// Set to the entered instance in OnEnter and read through share; OnLeave does not clear it.
    /// </summary>
    protected static StateBattlePrepare mShare;

    #endregion

    #region UI

    /// <summary>
    /// Screen component taken from the loaded UI root in CreateUI; Guide and IsAvalible test it
    /// before use.
    /// </summary>
    protected ui_scene_battleprepare ui;

    #endregion
    
    /// <summary>
    /// Only acts for NewUnionWar. Shows the life_bar sprite for the card at index in the main or
    /// reserve array. The fill is that card's hp over 100 from NewUnionWarMyCards, so hp 45 gives
    /// 0.45; a card missing from that table shows a full bar.
    /// </summary>
    protected override void ShowHPBarForNewUnionWar(GameObject parent, int index, bool isMain)
    {
        if (mBattleType != BattleType.NewUnionWar)
            return;

        UISprite sp = GenericHelper.FindChildWidgetByName<UISprite>(parent, "life_bar", true);
        UserCardData userCard;
        if (isMain)
            userCard = musercarddata[index];
        else
            userCard = slavecarddata[index];

        // An empty slot returns before the bar is activated, leaving it in its prior state.
        if (userCard == null)
            return;


        sp.gameObject.SetActive(true);
        if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(userCard.card_id))
        {
            Card2pb.ChallengeCard challengeCard = GameRuntimeData.NewUnionWarMyCards[userCard.card_id];
            sp.fillAmount = challengeCard.hp / 100.0f;
        }
        else
        {
            sp.fillAmount = 1;
        }
    }

    /// <summary>
    /// Comparison for List.Sort that compares card2 to card1, so higher positions come first:
    /// positions 5, 0, 3 sort as 5, 3, 0, putting cards outside the lineup last.
    /// </summary>
    private int SortUserCardByPositon(UserCardData card1, UserCardData card2)
    {
        return card2.position.CompareTo(card1.position);
    }

    public override void OnEnter()
    {
        // Without user info the state returns before base.OnEnter, so no UI or lists are built.
        if (GameRuntimeData.GameUserInfo == null)
        {
            return;
        }
        // 首先调用基类的 OnEnter 函数， ScriptBehaviour 逻辑上称之为状态
        // 这一步是必须的
        base.OnEnter();

        mShare = this;

        counter = 0;

        // Every owned card's position is zeroed so that only cards InitCardlist places later carry
        // a nonzero position; OnButtonChange relies on position 0 to find an unplaced card.
        foreach(UserCardData card in GameRuntimeData.cardlist)
        {
            card.position = 0;
        }

        cardList = new List<UserCardData>();

        mSourceCardList = new List<UserCardData>();

        // Cards dispatched to other mines; empty for every non-mine battle type.
        mineForbiddenList = GetForbiddenList();

        // RealTime3v3 skips the owned card list; its source list is built from pvp_user_card
        // copies in the switch below.
        if (mBattleType != BattleType.RealTime3v3)
        {
            foreach (UserCardData card in GameRuntimeData.cardlist)
            {
                mSourceCardList.Add(card);
            }
        }

        // Editing starts on the main slots; OnButtonChange toggles to the reserve slots.
        fmcardtype = FmCardType.main;



        // The chosen group is sent as the request type when saving and selects the title text.
        // Types not listed here, such as UnionRobStar, keep the current mgrouptype, which OnLeave
        // resets to group_none.
        switch (mBattleType)
        {
            case BattleType.None:
            case BattleType.ChuangGuan:
            case BattleType.Hero:
            case BattleType.LevelSelectScene:
            case BattleType.trap:
            case BattleType.RewardMission:
                mgrouptype = GroupType.group_chuangguan;
                break;
            case BattleType.Arena:
            case BattleType.Guard:
                mgrouptype = GroupType.group_arena;
                break;
            case BattleType.RealTime1v1:
                mgrouptype = GroupType.group_pvponline1v1;
                break;
            // The Strength variant of 3v3 saves into the same group as 1v1.
            case BattleType.RealTime3v3_Strength:
                mgrouptype = GroupType.group_pvponline1v1;                    
                break;
            case BattleType.RealTime3v3:
                mgrouptype = GroupType.group_pvponline;
                // Each pvp card is copied into a fresh UserCardData so the source list holds
                // objects of the same type as the owned cards.
                foreach (Card2pb.UserCard card in GameRuntimeData.userinfo.pvp_user_card)
                {
                    UserCardData card1 = new UserCardData();
                    card1.CopyFrom(card);
                    mSourceCardList.Add(card1);
                }
                break;
            case BattleType.ScoreRing:
                mgrouptype = GroupType.group_scoreorworldboss;
                break;
            case BattleType.Crusade:
                mgrouptype = GroupType.group_challenge;
                break;
            case BattleType.yzslline:
                mgrouptype = GroupType.group_yzslline;
                break;
            case BattleType.fsslline:
                mgrouptype = GroupType.group_fsslline;
                break;
            case BattleType.nwslline:
                mgrouptype = GroupType.group_nwslline;
                break;
            case BattleType.Relay:
                mgrouptype = GroupType.group_goldrushline;
                break;
            case BattleType.Friend:
                mgrouptype = GroupType.group_chuangguan;
                break;
            case BattleType.UnionWar:
            case BattleType.NewUnionWar:
                mgrouptype = GroupType.group_unionwarline;
                break;
            case BattleType.Mine1:
                mgrouptype = GroupType.group_mine_1;
                break;
            case BattleType.Mine2:
                mgrouptype = GroupType.group_mine_2;
                break;
            case BattleType.Mine3:
                mgrouptype = GroupType.group_mine_3;
                break;
            case BattleType.DreamBoss:
                mgrouptype = GroupType.group_bossdreamline;
                break;
            case BattleType.Tower:
                mgrouptype = GroupType.group_tower;
                break;
        }
        card3 = null;
        // Unlock flags come from unlock_hero_level entries 2 to 6 compared with the player level.
        // With entries 20 and 40 at indices 2 and 3, a level-30 player gets friend0 but not
        // friend1. This method only ever sets them true.
        if (GameRuntimeData.GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[2])
        {
            friend0 = true;
        }
        if (GameRuntimeData.GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[3])
        {
            friend1 = true;
        }
        if (GameRuntimeData.GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[4])
        {
            friend2 = true;
        }

        if (GameRuntimeData.GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[5])
        {
            friend3 = true;
        }
        if (GameRuntimeData.GameUserInfo.userInfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[6])
        {
            friend4 = true;
        }

        // 18 slots; heroCards index i holds the card for lineup position i + 1.
        maxCard = 18;
        heroCards = new UserCardData[maxCard];
        heroLinks = new int[maxCard];
        // CreateUI must run first because InitUI and UpdateTeamLevel read widgets from ui.
        CreateUI();
        Initmusercarddata();
        InitSlavecarddata();
        InitUI();
        UpdateTeamLevel();
        //大于解锁等级，则强制指引更换阵容
        if (GameRuntimeData.userinfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[4])
        {
            List<Lineup> storyline = GameRuntimeData.GameUserInfo.userInfo.storyline;
            bool haveSlaveCard = false;
            foreach (Lineup line in storyline)
            {
                if (line.position == GameRuntimeData.GetServantPosition(1))
                {
                    haveSlaveCard = true;
                    break;
                }
            }
            if (!haveSlaveCard)
            {
                bool bsuccess = GuideManager.Share.InitData(ui.button_change.transform, GuideType.Guide_Slave_changeline_clickchange);
                if (bsuccess)
                {
                    return;
                }
            }

        }
    }

    public override void UpdateTeamLevel()
    {
        // Fills the team-level label from the formation level using the localized format string.
        ui.label_teamlevel.text = string.Format(MLString.TeamLevel, GameRuntimeData.userinfo.formation_level);
    }

    /// <summary>
    /// Collects card ids that must stay locked while editing a mine lineup. For Mine1-3 it first
    /// runs Check on the current mine's line, then for each mine with a dispatched line other than
    /// the current one adds every card id in that mine's lineup. Other battle types return an empty
    /// list.
    /// </summary>
    List<int> GetForbiddenList()
    {
        List<int> temp = new List<int>();
        if(mBattleType == BattleType.Mine1 ||
           mBattleType == BattleType.Mine2 ||
           mBattleType == BattleType.Mine3 )
        {
            GroupType BattleGroupType = GroupType.group_mine_1;
            if (mBattleType == BattleType.Mine2)
                BattleGroupType = GroupType.group_mine_2;
            else if (mBattleType == BattleType.Mine3)
                BattleGroupType = GroupType.group_mine_3;

            List<Lineup> lu = GameRuntimeData.userinfo.mineline1;
            if (mBattleType == BattleType.Mine2)
                lu = GameRuntimeData.userinfo.mineline2;
            else if (mBattleType == BattleType.Mine3)
                lu = GameRuntimeData.userinfo.mineline3;

            GameRuntimeData.Check(lu, BattleGroupType);

            List<MineLine> miners = GameRuntimeData.userinfo.mineinfo;
            //把所有已经派遣的矿工都放这个数组中，不给编辑
            if(miners != null)
            {
                foreach(MineLine line in miners)
                {
                    // The mine being edited is skipped so its own cards remain editable.
                    if (line.line_id == (int)BattleGroupType)
                        continue;

                    // Any line_id other than mine 2 or mine 3 falls back to mineline1.
                    List<Lineup> luo = GameRuntimeData.userinfo.mineline1;
                    if (line.line_id == (int)GroupType.group_mine_2)
                        luo = GameRuntimeData.userinfo.mineline2;
                    else if (line.line_id == (int)GroupType.group_mine_3)
                        luo = GameRuntimeData.userinfo.mineline3;

                    if (luo == null)
                        continue;

                    foreach(Lineup co in luo)
                    {
                        temp.Add(co.id);
                    }

                }
            }
        }
        return temp;
    }

    /// <summary>
    /// Tries three tutorial steps anchored on the fight button in order and stops at the first one
    /// InitData accepts.
    /// </summary>
    public void Guide()
    {
        if (ui == null)
            return;

        bool bsuccess = GuideManager.Share.InitData(ui.button_fight.transform, GuideType.Guide_changeline_ok);
        if (bsuccess)
        {
            return;
        }
        //指引第二场新手战斗确认按钮
        bsuccess = GuideManager.Share.InitData(ui.button_fight.transform, GuideType.Guide_2thChuangguan_changeline_ok);
        if (bsuccess)
        {
            return;
        }
        bsuccess = GuideManager.Share.InitData(ui.button_fight.transform, GuideType.Guide_Slave_changeline_ok);
        if (bsuccess)
        {
            return;
        }
    }

    public void GuideTeam()
    {
    }
    /// <summary>
    /// 你在这里做一些， 每当该状态从其它状态迁移过来时需要做的事情
    /// 比如初始化状态自身的局部变量
    /// OnLeave 同理
    /// </summary>
    public override void OnLeave()
    {
        // 再次强调 一定要调用 base.OnLeave()
        base.OnLeave();

        if (mRoot3d != null)
        {
            Destroy(mRoot3d);
            mRoot3d = null;
        }

        card3 = null;

        mRoot3d = null;

        heroTable = null;
        // Destroys the card item objects created by CreateScrollList.
        ClearList();

        textFightPoint = null;

        Fx_Label_Power = null;
        // Battle type, group and origin are reset so a later entry cannot reuse this screen's
        // routing.
        mpreparefrom = PrepareFrom.from_none;
        mBattleType = BattleType.None;
        mgrouptype = GroupType.group_none;

        if (null != mFormationSetup)
        {
            // The formation setup panel is hidden before its object is destroyed and the reference
            // dropped.
            mFormationSetup.Hide();
            GameObject.Destroy(mFormationSetup);
            mFormationSetup = null;
        }
    }

    public bool IsAvalible()
    {
        // True only while the screen component exists.
        if (ui)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hides the screen and shows a loading overlay. Both objects are registered with WWWCleaner's
    /// error lists to destroy the overlay and make the root visible again when a request errors.
    /// </summary>
    private void SetLoadingUI()
    {
        GenericHelper.SetVisibleNGUIObjs(mUIRoot, false);
        LoadingUI loadingui = LoadingUI.Create(true);

        WWWCleaner.Get.AddErrorDestroyObject(loadingui.gameObject);
        WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);
    }

    private void InitUI()
    {
        ui.label_fight.text = MLString.CommonConfirm;

        //选项界面 根据职业显示
        GameObject o = null;
        // Class filter tabs, each rebuilding the list through its OnTab handler; missing tabs are
        // skipped.
        o = GenericHelper.FindChildByName(mUIRoot, "toggle_hero", false);
        if (o != null)
        {
            GenericHelper.NGUIOnClickSound(o, OnTabAll);
        }

        o = GenericHelper.FindChildByName(mUIRoot, "toggle_magic", false);
        if (o != null)
        {
            GenericHelper.NGUIOnClickSound(o, OnTabMagic);
        }


        o = GenericHelper.FindChildByName(mUIRoot, "toggle_phsic", false);
        if (o != null)
        {
            GenericHelper.NGUIOnClickSound(o, OnTabPhysic);
        }

        o = GenericHelper.FindChildByName(mUIRoot, "toggle_roudun", false);
        if (o != null)
        {
            GenericHelper.NGUIOnClickSound(o, OnTabTank);
        }

        o = GenericHelper.FindChildByName(mUIRoot, "toggle_supply", false);
        if (o != null)
        {
            GenericHelper.NGUIOnClickSound(o, OnTabsupply);
        }
        // Crusade greys out and disables the main/reserve switch button, and OnButtonChange also
        // refuses to toggle for it.
        if (mBattleType == BattleType.Crusade)
        {
            UISprite us = 
                GenericHelper.FindChildWidgetByName<UISprite>(ui.button_change.gameObject, "Background", true);
            us.color = Color.grey;
            ui.button_change.enabled = false;
        }
        else
        {
            GenericHelper.NGUIOnClickSound(ui.button_change.gameObject, OnButtonChange);
        }   
    

        GenericHelper.NGUIOnClickSound(ui.button_fight.gameObject, OnButtonFight);

        // At this point o is the supply tab. The listed types show it and relabel the fight
        // button; all other types hide it.
        switch (mBattleType)
        {
            case BattleType.None:
            case BattleType.RealTime1v1:
            case BattleType.RealTime3v3:
            case BattleType.RealTime3v3_Strength:
            case BattleType.Guard:
            case BattleType.Hero:
            case BattleType.Crusade:
            case BattleType.Relay:
            case BattleType.LevelSelectScene:
            case BattleType.yzslline:
            case BattleType.fsslline:
            case BattleType.nwslline:
            case BattleType.RewardMission:
            case BattleType.UnionWar:
            case BattleType.ScoreRing:
            case BattleType.Mine1:
            case BattleType.Mine2:
            case BattleType.Mine3:
            case BattleType.Friend:
            case BattleType.DreamBoss:
            case BattleType.UnionRobStar:
            case BattleType.NewUnionWar:
                o.SetActive(true);
                ui.label_fight.text = MLString.Text00053;
                break;
            default:
                o.SetActive(false);
                break;
        }


        // The Texture child is always hidden on this screen.
        o = GenericHelper.FindChildByName(mUIRoot, "Texture", true);
        o.SetActive(false);

        //战斗力
        o = GenericHelper.FindChildByName(mUIRoot, "label_power", false);
        // textFightPoint and Fx_Label_Power are cached here so later UpdateFightPoint calls can
        // write to them; OnLeave clears both.
        textFightPoint = o.GetComponent<UILabel>();
        Fx_Label_Power = GenericHelper.FindChildByName(o, "fx_label_power", true);

        GenericHelper.NGUIOnClickSound(mUIRoot, "but_back", new UIEventListener.VoidDelegate(onBtnBack));

        // PVP groups retitle the first member box with the hero-selection text.
        if (mgrouptype == GroupType.group_pvponline || mgrouptype == GroupType.group_pvponline1v1)
        {
            o = GenericHelper.FindChildByName(mUIRoot, "MemberBox1", true);
            UILabel title = GenericHelper.FindChildWidgetByName<UILabel>(o, "Label", true);
            if (title != null)
            {
                title.text = MLString.pvpSelectHero;
            }
        }

        // CreateScrollList and UpdateCardItems return early while heroTable is null, so it must be
        // found before SetupGroup runs.
        GameObject obj = GenericHelper.FindChildByName(mUIRoot, "TableHero", false);
        heroTable = obj.GetComponent<UITable>();

        GameObject camerao = GenericHelper.FindChildByName(mUIRoot, "CameraArena", false);
        // The arena camera stays active only for arena, challenge and both PVP groups.
        if (mgrouptype != GroupType.group_arena && mgrouptype != GroupType.group_challenge
            && mgrouptype != GroupType.group_pvponline && mgrouptype != GroupType.group_pvponline1v1)
        {
            if (camerao != null)
            {
                camerao.SetActive(false);
            }
        }

        for (int i = 0; i < maxCard; i++)
        {
            heroCards[i] = null;
        }

        SetupGroup();

        // The back button is hidden while stage (1,1) on Normal is passed and stage (1,2) is not,
        // so in that window the player can only leave through the fight button.
        StageInfo Stageinfo1 = GameRuntimeData.StoryInfo.GetStage(1, 1, DifficultyType.Normal);
        StageInfo Stageinfo2 = GameRuntimeData.StoryInfo.GetStage(1, 2, DifficultyType.Normal);

        if (Stageinfo1 != null && Stageinfo1.IsPass == true)
        {
            if (Stageinfo2 == null || Stageinfo2.IsPass == false)
            {
                GameObject BuzhenButton = GenericHelper.FindChildByName(mUIRoot, "but_back", false);
                BuzhenButton.SetActive(false);
            }
        } 
        
        //mgrouptype 用来找icon上的名称。把标题上面的名称覆盖一下
        string groupTypeName = GetBattleLineNameByType(mgrouptype);
        // An empty group name leaves the title blank instead of formatting an empty name into it.
        if (!string.IsNullOrEmpty(groupTypeName))
        {
            ui.label_prepare_title.text = string.Format(MLString.TextBattlePrepareGroup, groupTypeName);
        }
        else
        {
            ui.label_prepare_title.text = string.Empty;
        }
        
        // Relay runs without a formation setup, so its save requests leave each card's site at its
        // default.
        if (mBattleType == BattleType.Relay)
        {
            mFormationSetup = null;
            ui.btn_formation.gameObject.SetActive(false);
        }
        else
        {
            ui.btn_formation.gameObject.SetActive(true);
            GenericHelper.NGUIOnClickSound(ui.btn_formation.gameObject, OnClickBtnFormation);
            // The setup panel is created hidden with SendToServer off. It is seeded with the
            // current main cards, and its EditLine supplies the site values that OnButtonFight and
            // onBtnBack send.
            mFormationSetup = PVPFormationSetup.Create(this.ui.gameObject, mgrouptype, groupTypeName, mBattleType);

            if (null != mFormationSetup)
            {
                mFormationSetup.SendToServer = false;
                mFormationSetup.UpdateEditList(musercarddata);
                mFormationSetup.Hide();
            }
        }

        // Hint object under the change button; OnButtonChange toggles it.
        hint = GenericHelper.FindChildByName(ui.button_change.gameObject, "hint", true);

        UpdateFightPoint();
    }

    /// <summary>
    /// Rebuilds heroCards from the cards GetUserCardData returns for 1-based positions 1 to 18 and
    /// applies the slot filters. It then refreshes the main and reserve arrays and resets the
    /// scroll list to every source card.
    /// </summary>
    private void SetupGroup()
    {
        UILabel l = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_groupname", true);
        if (l != null)
        {
            l.text = GetBattleLineNameByType(mgrouptype);
        }

        for (int i = 0; i < maxCard; i++)
        {
            heroCards[i] = null;
        }


        for (int i = 0; i < maxCard; i++)
        {
            int pos = i + 1;
            UserCardData mTempCardData = GetUserCardData(pos);
            if (mTempCardData == null)
            {
                continue;
            }
            // In Crusade a slot is left empty when no current challenge exists or when its card
            // has hp 0 in that challenge.
            if (mBattleType == BattleType.Crusade && mTempCardData != null)
            {
                UserChallenge userChallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                if (userChallenge == null)
                {
                    continue;
                }
                ChallengeCard challengeCard = userChallenge.user_cards.Find(x => x.id == mTempCardData.card_id);
                if (challengeCard != null && challengeCard.hp == 0)
                {
                    mTempCardData = null;
                }
            }
            // nwslline drops any card with sex 1 from the lineup; CreateScrollList hides the same
            // cards from the list.
            if (mBattleType == BattleType.nwslline)
            {
                if (mTempCardData != null && mTempCardData.Card.sex == 1)
                {
                    mTempCardData = null;
                }
            }
            heroCards[i] = mTempCardData;

            //判断英雄是否解锁
            if (i == 3 && !friend0)
            {
                heroCards[i] = null;
            }
            else if (i == 4 && !friend1)
            {
                heroCards[i] = null;
            }
            else if (i == 5)
            {
                if (!friend2)
                    heroCards[i] = null;
                else if (mBattleType == BattleType.Crusade || mBattleType == BattleType.RealTime1v1 ||
                    mBattleType == BattleType.RealTime3v3 || mBattleType == BattleType.RealTime3v3_Strength || mBattleType == BattleType.ScoreRing)
                    heroCards[i] = null;
            }
            else if (i == 6)
            {
                if (!friend3)
                    heroCards[i] = null;
                else if (mBattleType == BattleType.Crusade || mBattleType == BattleType.RealTime1v1 ||
                    mBattleType == BattleType.RealTime3v3 || mBattleType == BattleType.RealTime3v3_Strength || mBattleType == BattleType.ScoreRing)
                    heroCards[i] = null;
    
            }
            else if (i == 7)
            {
                if (!friend4)
                    heroCards[i] = null; 
                else if (mBattleType == BattleType.Crusade || mBattleType == BattleType.RealTime1v1 ||
                    mBattleType == BattleType.RealTime3v3 || mBattleType == BattleType.RealTime3v3_Strength || mBattleType == BattleType.ScoreRing)
                    heroCards[i] = null;
            }
        
        }
        // InitCardlist runs before the list rebuild so positions and the main and reserve arrays
        // reflect the filtered slots.
        InitCardlist();
        ClearCardList();

        foreach (UserCardData card in mSourceCardList)
        {
            cardList.Add(card);
        }
        CreateScrollList();
    }

    //根据阵容卡牌更新卡片列表
    override protected void UpdateCardItems()
    {
        // Does nothing until the card list, table and item list all exist.
        if (cardList == null)
            return;

        if (heroTable == null)
            return;

        if (mCardItemList == null)
            return;

        // For the online PVP group, cards with id below 100 stay first in their current order and
        // the rest are sorted after them. For example, ids 150, 7, 120, 3 become 7, 3, then 150
        // and 120 in Sortlist order.
        if (mgrouptype == GroupType.group_pvponline)
        {
            List<UserCardData> temp = new List<UserCardData>();
            List<UserCardData> temp1 = new List<UserCardData>();
            foreach (UserCardData card in cardList)
            {
                if (card.id < 100)
                    temp.Add(card);
                else
                    temp1.Add(card);
            }

            ClearCardList();

            foreach(UserCardData card in temp1)
            {
                cardList.Add(card);
            }
            temp1.Clear();
            Sortlist();
            foreach(UserCardData card in cardList)
            {
                temp.Add(card);
            }

            ClearCardList();

            foreach (UserCardData card in temp)
            {
                cardList.Add(card);
            }

            temp.Clear();
        }
        else
        {
            Sortlist();
        }

        //根据数据更新
        for (int i = 0; i < mCardItemList.Count; i++)
        {
            // Items past the end of cardList and inactive items are left unbound; cards in
            // mineForbiddenList are shown as mining.
            if (mCardItemList[i] != null && i < cardList.Count && cardList[i] != null)
            {
                if (mCardItemList[i].gameObject.activeSelf)
                {
                    mCardItemList[i].Init(cardList[i], this, null);
                    if(mineForbiddenList.Contains(cardList[i].id))
                    {
                        mCardItemList[i].SetMining(true);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Clears both arrays, then gives each filled slot position i + 1. Indices 0-4 go to
    /// musercarddata[i] and 10-14 to slavecarddata[i - 10], so heroCards[12] gets position 13 and
    /// lands in slavecarddata[2]. Indices 5-9 and 15-17 get a position but enter neither array.
    /// </summary>
    private void InitCardlist()
    {
        Clearmusercarddata();
        Clearslavecarddata();
        for (int i = 0; i < maxCard; i++)
        {
            if (heroCards[i] == null)
                continue;

            heroCards[i].position = i + 1;

            if (i >= 0 && i < 5)
            {
                musercarddata[i] = heroCards[i];
            }

            if (i >= 10 &&
                i <= 14)
            {
                slavecarddata[i - 10] = heroCards[i];
            }
        }

        SetFormationIcon(false);
    }

    /// <summary>
    /// Resets the list to every source card with no class filter.
    /// </summary>
    private void OnTabAll(GameObject go)
    {
        ClearCardList();
        foreach (UserCardData card in mSourceCardList)
        {
            cardList.Add(card);
        }
        CreateScrollList();
    }
    /// <summary>
    /// Filters the source list to vocation_id 2; the other tabs use 4 for supply, 1 for physical
    /// and 3 for magic, matching IsFormationType.
    /// </summary>
    private void OnTabTank(GameObject go)
    {
        ClearCardList();
        foreach (UserCardData card in mSourceCardList)
        {
            if (card.Card.vocation_id == 2)
            {
                cardList.Add(card);
            }
        }
        CreateScrollList();
    }
    private void OnTabsupply(GameObject go)
    {
        ClearCardList();
        foreach (UserCardData card in mSourceCardList)
        {
            if (card.Card.vocation_id == 4)
            {
                cardList.Add(card);
            }
        }
        CreateScrollList();
    }
    private void OnTabPhysic(GameObject go)
    {
        ClearCardList();
        foreach (UserCardData card in mSourceCardList)
        {
            if (card.Card.vocation_id == 1)
            {
                cardList.Add(card);
            }
        }
        CreateScrollList();

    }




    private void OnTabMagic(GameObject go)
    {
        ClearCardList();
        foreach (UserCardData card in mSourceCardList)
        {
            if (card.Card.vocation_id == 3)
            {
                cardList.Add(card);
            }
        }
        CreateScrollList();
    }


    /// <summary>
    /// Activates only the items whose card has the given vocation and asks the table to reposition.
    /// </summary>
    private void HideHeroIconExpect(int vocation)
    {
        foreach (ChuangGuanCardItem item in mCardItemList)
        {
            if (item.GetUserCard().Card.vocation_id != vocation)
            {
                item.gameObject.SetActive(false);
            }
            else
            {
                item.gameObject.SetActive(true);
            }
            heroTable.repositionNow = true;
        }
    }

    //和相邻的卡片交换位置
    private void SwapCardInCardlist(int i1)
    {
        UserCardData tmp = cardList[i1];
        cardList[i1] = cardList[i1 + 1];
        cardList[i1 + 1] = tmp;
    }

    /// <summary>
    /// Rebuilds the scroll table: filters nwslline, destroys old items, resets the scroll view,
    /// then creates one item per card and binds them all through UpdateCardItems. Items are created
    /// by count before binding, so the order UpdateCardItems sorts into is the order shown.
    /// </summary>
    private void CreateScrollList()
    {
        if (cardList == null)
        {
            return;
        }

        if (heroTable == null)
        {
            return;
        }

        if (mBattleType == BattleType.nwslline)
        {
            // The list is copied first because cardList itself is cleared and refilled without the
            // sex 1 cards.
            var temp = new List<UserCardData>();
            foreach (var item in cardList)
            {
                temp.Add(item);
            }
            ClearCardList();
            foreach (var item in temp)
            {
                if (item.Card.sex == 1)
                    continue;
                cardList.Add(item);
            }
            temp.Clear();
            temp = null;
        }
        ClearList();

        {
            GameObject o = GenericHelper.FindChildByName(mUIRoot, "ScrollViewHero", false);
            if (o != null)
            {
                UIScrollView scrollView = o.GetComponent<UIScrollView>();

                if (scrollView != null)
                {
                    scrollView.ResetPosition();
                }
            }
        }

        {
            GameObject itemPrefab = ResManager.LoadNGUIRes("CardItem_chuangguan");

            GameObject ParentCurrentGuide = null;
            for (int i = 0; i < cardList.Count; i++)
            {
                GameObject itemObj = NGUITools.AddChild(heroTable.gameObject, itemPrefab);
                ChuangGuanCardItem cguic;
                itemObj.name = "CardItem_" + i;
                cguic = itemObj.AddComponent<ChuangGuanCardItem>();
                mCardItemList.Add(cguic);
                // Items at index 1 and 2 are kept as anchors for the two add-hero tutorial steps
                // tried below.
                if (i == 1)
                {
                    ParentCurrentGuide = itemObj;
                }
                else if (i == 2)
                {
                    card3 = itemObj;
                }
            }
            // Binding needs the items to exist, so it follows their creation.
            UpdateCardItems();
            heroTable.repositionNow = true;

            if (ParentCurrentGuide != null)
            {
                bool bsuccess = GuideManager.Share.InitData(ParentCurrentGuide.transform, GuideType.Guide_changeline_addhero);
                if (bsuccess)
                {
                    return;
                }
            }
            if (card3 != null)
            {
                bool bsuccess = GuideManager.Share.InitData(card3.transform, GuideType.Guide_2thChuangguan_changeline_addhero);
                if (bsuccess)
                {
                    return;
                }
            }
        }
    }

    void ClearList()
    {
        // Null entries are skipped; the list is emptied either way.
        foreach (ChuangGuanCardItem its in mCardItemList)
        {
            if (its != null)
            {
                Destroy(its.gameObject);
            }
        }

        mCardItemList.Clear();
    }

    // 卡牌列表界面选中卡片以后前三号位设置
    public void OnCardSelect(UserCardData userCardData, bool bTypeCorrect = true)
    {
        //如果已经在列表中，那么点击上面，取反选中状态
        int i;
        for (i = 0; i < maxCard; i++)
        {
            if (heroCards[i] != null && heroCards[i].id == userCardData.id)
            {
                OnHeroSelect(i);
                return;
            }
        }
        // Only one copy of a card_id may be placed at a time.
        for (i = 0; i < maxCard; i++)
        {
            if (heroCards[i] != null && heroCards[i].card_id == userCardData.card_id)
            {
                return;
            }
        }
        if (!bTypeCorrect)
        {
            return;
        }
        if (userCardData != null)
        {
            switch (mBattleType)
            {
                case BattleType.Crusade:
                    UserChallenge userChallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                    if (userChallenge == null)
                    {
                        return;
                    }
                    ChallengeCard challengeCard = userChallenge.user_cards.Find(x => x.id == userCardData.card_id);
                    if (challengeCard != null && challengeCard.hp == 0)
                    {
                        return;
                    }
                    break;
                case BattleType.NewUnionWar:
                    if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(userCardData.card_id))
                    {
                        ChallengeCard challengeCard1 = GameRuntimeData.NewUnionWarMyCards[userCardData.card_id];
                        if (challengeCard1.hp <= 0)
                        {
                            return;
                        }
                    }
                    break;
            }
        
        }
        int mTempIndex = -1;
        if (fmcardtype == FmCardType.main)
        {

            // Main slots 2, 3 and 4 need friend0, friend1 and friend2, and the search stops at the
            // first locked one. With friend0 false and slots 0 and 1 filled, no slot is found and
            // the card is rejected.
            for (i = 0; i < 5; i++)
            {
                if (i == 2 && !friend0)
                {
                    break;
                }else if (i == 3 && !friend1)
                {
                    break;
                }
                else if (i == 4 && !friend2)
                {
                    break;
                }
                
                if (heroCards[i] == null)
                {
                    mTempIndex = i;
                    break;
                }
            }
        }
        else
        {
            // Reserve slots run from 10 up to BattleStatus.MAX_FRIEND_INDEX.
            for (i = 10; i < BattleStatus.MAX_FRIEND_INDEX; i++)
            {
                if (heroCards[i] == null)
                {
                    mTempIndex = i;
                    break;
                }
            }
        }
        // Reserve slot 10 needs unlock_hero_level[5] and each next slot the next entry, up to slot
        // 14 with [9]. A player below entry [7] with slots 10 and 11 filled therefore cannot fill
        // slot 12.
        if (mTempIndex == 10 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[5])
        {
            mTempIndex = -1;
        }
        else if (mTempIndex == 11 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[6])
        {
            mTempIndex = -1;
        }
        else if (mTempIndex == 12 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[7])
        {
            mTempIndex = -1;
        }
        else if (mTempIndex == 13 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[8])
        {
            mTempIndex = -1;
        }
        else if (mTempIndex == 14 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[9])
        {
            mTempIndex = -1;
        }

        if (mTempIndex < 0)
        {
            return;
        }


        heroCards[mTempIndex] = userCardData;

        UpdateCardItems();
        InitCardlist();
        if (null != mFormationSetup)
        {
            mFormationSetup.UpdateEditList(musercarddata);
        }
        UpdateFightPoint();
        Guide();
    }

    /// <summary>
    /// Sort comparison that puts cards matching mFormationType first: a matching c1 against a
    /// non-matching c2 gives 0 - 1 = -1.
    /// </summary>
    int FormationTypeCompare(UserCardData c1, UserCardData c2)
    {
        int x = IsFormationType(mFormationType, c1) ? 1 : 0;
        int y = IsFormationType(mFormationType, c2) ? 1 : 0;
        return y - x;
    }

    /// 阵型排序用的函数
    public static bool IsFormationType(FormationLimitType limitType, UserCardData card)
    {
        switch (limitType)
        {
            case FormationLimitType.Null:
                {
                    return true;
                }
            case FormationLimitType.Man:
                {
                    return card.Card.sex == 1;
                }
            case FormationLimitType.Woman:
                {
                    return card.Card.sex == 2;
                }
            case FormationLimitType.Physics:
                {
                    return card.Card.vocation_id == 1;
                }
            case FormationLimitType.Magic:
                {
                    return card.Card.vocation_id == 3;
                }
            case FormationLimitType.Tank:
                {
                    return card.Card.vocation_id == 2;
                }
            case FormationLimitType.Human:
                {
                    return card.Card.race == 1;
                }
            case FormationLimitType.Elf:
                {
                    return card.Card.race == 2;
                }
            case FormationLimitType.Beast:
                {
                    return card.Card.race == 3;
                }
            case FormationLimitType.Undead:
                {
                    return card.Card.race == 4;
                }

        }

        return false;
    }
    /// <summary>
    /// Toggles editing between main and reserve slots. The hint shows only after switching back to
    /// main when checkSlave is true.
    /// </summary>
    private void OnButtonChange(GameObject go)
    {
        if (mBattleType == BattleType.Crusade)
        {
            return;
        }
        if (fmcardtype == FmCardType.main)
        {
            ismain = false;
            fmcardtype = FmCardType.slave;
        }
        else
        {

            ismain = true;
            fmcardtype = FmCardType.main;
        }
        
        hint.SetActive(ismain && checkSlave());

        isselect = true;
        SetFormationIcon(true);
        // During the reserve tutorial, the first list card with position 0, which is one not in
        // the lineup, becomes the anchor for the add-hero step.
        if (GuideManager.Share.GetCurrentGuide() == GuideType.Guide_Slave_changeline_clickchange)
        {
            GameObject mParent3rd = null;


            for (int i = 0; i < mCardItemList.Count; i++)
            {
                UserCardData card = mCardItemList[i].GetUserCard();
                if (card.position == 0)
                {
                    mParent3rd = mCardItemList[i].gameObject;
                    break;
                }
            }
            if (mParent3rd != null)
            {
                GameObject button = GenericHelper.FindChildByName(mParent3rd, "lbutton_card", false);

                bool bsuccess = GuideManager.Share.InitData(button.transform, GuideType.Guide_Slave_changeline_addhero);
                if (bsuccess)
                {
                    return;
                }
            }
        }
        
    }

    private void OnClickBtnFormation(GameObject go)
    {
        // Hides the formation tutorial marker before showing the setup panel.
        ui.pgo_guide_formation.SetActive(false);
        if (null != mFormationSetup)
        {
            mFormationSetup.Show(null);
        }
    }

    /// <summary>
    /// 点击确认 - 变阵 - 再回到上一个界面
    /// </summary>
    /// <param name="go"></param>
    private void OnButtonFight(GameObject go)
    {
        // Validation order: every placed card must match the formation limit, then at least one
        // main slot and slot 0 must be filled. So a card that breaks the limit raises its warning
        // even when the main slots are empty.
        StateStageSelect.isInStageInfo = false;


        bool isNull = true;
        int i;
        for (i = 0; i < 5; i++)
        {
            if (heroCards[i] != null)
            {
                isNull = false;
            }
        }

        for (i = 0; i < maxCard; i++)
        {
            if (heroCards[i] == null)
            {
                continue;
            }

            if (!IsFormationType(mFormationType, heroCards[i]))
            {
                WarningBoxData msgData = new WarningBoxData();
                msgData.body = MLString.Text00073;
                TStateWarningBox.Create(msgData);
                return;
            }
        }
        if (isNull)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_QingXuanZeZhuJiang, null, null, null);
            return;
        }
        if (heroCards[0] == null)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_QingXuanZeZhuJiang, null, null, null);
            return;
        }
        bool lineupChanged = false;
        // IsEqual is called with 1-based positions 1 to 18; the first mismatch marks the lineup as
        // changed.
        for (int index = 1; index <= maxCard; index++)
        {
            if (!IsEqual(index))
            {
                lineupChanged = true;
                break;
            }
        }
        if (lineupChanged)
        {

            CardFormationSiteRequest cfsr = new CardFormationSiteRequest();
            // The request carries the lineup group plus one entry per filled slot with its user
            // card id and 1-based position.
            cfsr.type = (int)mgrouptype;
            for (i = 0; i < maxCard; i++)
            {
                if (heroCards[i] == null)
                {
                    continue;
                }
                CardSiteArray csa = new CardSiteArray();
                csa.user_card_id = heroCards[i].id;
                csa.position = i + 1;

                // A card found in the setup's EditLine with site 3 is sent with site 3; one
                // missing from it gets site 0.
                if (null != mFormationSetup)
                {
                    CardSiteArray arrayItem = mFormationSetup.EditLine.Find(x => x.user_card_id == csa.user_card_id);
                    if (arrayItem == null)
                        csa.site = 0;
                    else
                        csa.site = arrayItem.site;
                }
                cfsr.card_site_array.Add(csa);
            }

            WWWRequest www = WWWRequestHelper.SendRequest2<CardFormationSiteRequest, PublicResponse>(WWWURL.CardformationSite, cfsr,
                CallbackButtonConfirm);

        }
        else
        {
            // An unchanged lineup skips the save and goes straight to the confirm routing with a
            // null response.
            CallbackButtonConfirm(null);
        }
    }

    //主动作，退出界面、保存阵型什么的
    private void onBack()
    {
        ismain = true;
        switch (mBattleType)
        {
            case BattleType.Arena:
                StateArenaPVP.share.ChangeState(null, true, null);
                break;
            case BattleType.Guard:
                StateArenaPVP.share.SetFightPoint();
                StateArenaPVP.share.ChangeState(null, true, null);
                break;
            case BattleType.Relay:
                StateTreasure.share.ToTreasureEntry();
                break;
            case BattleType.RealTime1v1:
            case BattleType.RealTime3v3:
            case BattleType.RealTime3v3_Strength:
                StateArena.share.ToMatching(mBattleType);
                break;
            case BattleType.ScoreRing:
                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.ScoreRing);
                break;
            case BattleType.Hero:
                // Hero returns by rolling back the main menu when it is current, and otherwise
                // opens the hero view from the level select scene.
                if (StateManager.share.current is StateMainMenu)
                {
                    StateMainMenu.share.RollbackState();
                }
                else
                {
                    StateLevelSelectScene.share.ToHero();
                }
                break;
            case BattleType.None:
            case BattleType.ChuangGuan:
            case BattleType.yzslline:
            case BattleType.fsslline:
            case BattleType.nwslline:
            case BattleType.trap:
                if (mpreparefrom == PrepareFrom.from_adventureInfo)
                {
                    StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.AdventureStageInfo);
                }
                else if (mpreparefrom == PrepareFrom.from_chuangguan)
                {
                    if (StateManager.share.current is StateMainMenu)
                    {
                        StateMainMenu.share.ToHero();
                    }
                    else
                    {
                        StateLevelSelectScene.share.ToHero();
                    }
                }
                else
                {
                    StateMainMenu.share.RollbackState();
                }

                break;
            case BattleType.Crusade:

                // Crusade from the main menu rolls back; from the crusade screen it reuses the
                // existing crusade state or opens a new one. Any other origin does nothing.
                if (mpreparefrom == PrepareFrom.from_mainmenu)//是第一场布阵
                {
                    StateMainMenu.share.RollbackState();
                }
                else if (mpreparefrom == PrepareFrom.from_crusade)
                {
                    if (null != StateCrusade.share)
                    {
                        StateCrusade.share.ToState();
                    }
                    else
                    {
                        StateManager.share.ToCrusade();
                    }
                }
                break;

            case BattleType.LevelSelectScene:
                StateLevelSelectScene.share.ToSelectStage();
                break;

            case BattleType.RewardMission:
                StateMainMenu.share.RollbackState();

                StateMainStage.share.ToDailyQuest(WidgetStateMission.MissionType.AchieveMission);
                break;
            case BattleType.Friend:
                StateMainMenu.share.ToFriend();
                break;
            case BattleType.UnionWar:
            // UnionWar goes to the preparation view unless battleState is 1 and the union has an
            // opponent. In that case it opens the battle main view and, when isbacktobattlepanel
            // is set, moves on into the war battle.
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState != 1) //公会战不在进行中
            {
                StateUnionwar.share.ToUnionWarPrepare();
                return;
            }
             //在进行中
            if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.opponent != 0)//是否有对手
            {
                if (StateUnionwar.share.isbacktobattlepanel)
                {
                    StateUnionwar.share.ToUnionBattleMain();
                    StateUnionBattleMain.share.ToUnionWarBattle();
                }
                else
                {
                    StateUnionwar.share.ToUnionBattleMain();
                }
            }
            else
            {
                //没有对手
                StateUnionwar.share.ToUnionWarPrepare();
            }
                break;

            // Mine battles hand control back to the mine battle state.
            case BattleType.Mine1:
            case BattleType.Mine2:
            case BattleType.Mine3:
            StateMineBattle.share.BackFromFormation();
            break;
            case BattleType.DreamBoss:
            StateMainMenu.share.ToBossDream();
            break;
            case BattleType.UnionRobStar:
            StateUnionLobby.share.ToUnionRobStar();
            // After opening the rob-star view, the previously chosen union is reselected when one
            // is recorded.
            if (UnionRobStar.share != null && 
                UnionRobStar.share.mCurUnionConfig != null)
            {
                UnionRobStar.share.OnClickUnion(UnionRobStar.share.mCurUnionConfig);
            }
            break;
            case BattleType.NewUnionWar:
            // NewUnionWar only runs this state's own cleanup.
            OnLeave();
            break;
        }
    }

    //被动返回
    protected override void onBtnBack(GameObject go)
    {
        // Leaves without saving when all main slots are empty. With cards placed but slot 0 empty
        // it shows a tip and stays. A changed lineup asks for confirmation, and an unchanged one
        // leaves directly.
        bool isNull = true;
        int i;
        for (i = 0; i < 5; i++)
        {
            if (heroCards[i] != null)
            {
                isNull = false;
            }
        }

        if (isNull)
        {
            // Both branches leave the same way.
            if (mBattleType == BattleType.Crusade)
            {
                onBack();
                return;
            }
            onBack();
            return;
        }


        if (heroCards[0] == null)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_QingXuanZeZhuJiang, null, null, null);
            return;
        }
        bool lineupChanged = false;
        for (int index = 1; index <= maxCard; index++)
        {
            if (!IsEqual(index))
            {
                lineupChanged = true;
                break;
            }
        }
        if (lineupChanged)
        {

            WarningBoxData data = new WarningBoxData();
            data.head = string.Empty;
            data.body = MLString.TextFormationHint1;
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, data, delegate(int n)
            {
                // Answer 1 saves the lineup with the same request built by OnButtonFight and
                // leaves once the response arrives; any other answer leaves without saving.
                if (n == 1)
                {
                    CardFormationSiteRequest cfsr = new CardFormationSiteRequest();
                    cfsr.type = (int)mgrouptype;
                    for (int index = 0; index < maxCard; index++)
                    {
                        if (heroCards[index] == null)
                        {
                            continue;
                        }
                        CardSiteArray csa = new CardSiteArray();
                        csa.user_card_id = heroCards[index].id;
                        csa.position = index + 1;

                        if (null != mFormationSetup)
                        {
                            CardSiteArray arrayItem = mFormationSetup.EditLine.Find(x => x.user_card_id == csa.user_card_id);
                            if (arrayItem == null)
                                csa.site = 0;
                            else
                                csa.site = arrayItem.site;
                        }
                        cfsr.card_site_array.Add(csa);
                    }
                    
                    WWWRequest www = WWWRequestHelper.SendRequest2<CardFormationSiteRequest, PublicResponse>(WWWURL.CardformationSite, cfsr,
                        delegate(PublicResponse r)
                        {
                            onBack();
                            return;
                        });
                }
                else
                {
                    onBack();
                }
            });
        }
        else
        {
            onBack();
        }
    }

    /// <summary>
    /// The response is not read; this runs after a save or directly for an unchanged lineup. Story,
    /// arena and treasure-style types start a battle request, several types return to their
    /// screens, and every other type falls through to onBack.
    /// </summary>
    private void CallbackButtonConfirm(PublicResponse response)
    {
        switch (mBattleType)
        {
            case BattleType.ChuangGuan:
                ChuangGuan();
                break;
            case BattleType.LevelSelectScene:
                // With a chosen stage recorded, the stage info panel is reopened on top of stage
                // select.
                if (GameRuntimeData.CurrentChuangguanChooseStageInfo != null)
                {
                    StateLevelSelectScene.share.ToSelectStage();
                    StateStageSelect.share.CreateStageInfoUI_Main(GameRuntimeData.CurrentChuangguanChooseStageInfo);
                }
                else
                {
                    StateLevelSelectScene.share.ToSelectStage();
                }
                break;
            case BattleType.Arena:
                Pvp();
                break;
            case BattleType.RealTime1v1:
            case BattleType.RealTime3v3:
            case BattleType.RealTime3v3_Strength:
                StateArena.share.ToMatching(mBattleType);
                break;
            case BattleType.ScoreRing:
                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.ScoreRing);
                // The scoring ring is reinitialized only when its state exists and its root is
                // active.
                if (StateScoreRing2.share != null)
                {
                    if (StateScoreRing2.share.uiroot != null)
                    {
                        if (StateScoreRing2.share.uiroot.activeSelf)
                        {
                            StateScoreRing2.share.Init();
                        }
                    }
                }
                break;
            case BattleType.Guard:
                StateArenaPVP.share.SetFightPoint();
                StateArenaPVP.share.ChangeState(null, true, null);
                break;
            case BattleType.Hero:
                if (StateManager.share.current is StateMainMenu)
                {
                    StateMainMenu.share.RollbackState();
                }
                else
                {
                    StateLevelSelectScene.share.ToHero();
                }
                break;
            case BattleType.Crusade:
            case BattleType.Relay:
            case BattleType.yzslline:
            case BattleType.nwslline:
            case BattleType.trap:
            case BattleType.RewardMission:
            case BattleType.UnionBoss:
            case BattleType.UnionWar:
            default:
                onBack();
                break;
        }
    }

    //接口部分
    //副本,返回战斗数据
    private void ChuangGuan()
    {
        // Shows the loading overlay, resets currentFriend and requests battle properties for
        // currentStage with type "story"; OnChuangGuan handles the reply.
        SetLoadingUI();

        BattleCardsPropertyRequest bcpr = new BattleCardsPropertyRequest();
        bcpr.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;
        bcpr.type = "story";


        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, bcpr,
            OnChuangGuan);
    }

    private void OnChuangGuan(BattleCardsPropertyResponse response)
    {
        // An unparsed reply is logged and the screen stays as it is.
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        Debug.LogError(response);
        response = BattleManager.share.JsonResponse(response);
        BattleStatus.battleInfo = response;
        BattleStatus.battleType = BattleType.ChuangGuan;
        BattleStatus.isRealtime = false;

        // The battle records whether it was reached from the adventure stage info so it can return
        // there.
        if (mpreparefrom == PrepareFrom.from_adventureInfo)
        {
            BattleStatus.from = BattleFromType.AdventureStageInfo;
        }
        else
        {
            BattleStatus.from = BattleFromType.Default;
        }

        StateManager.share.ToBattleManager();
    }

    //竞技场 返回战斗数据
    private void Pvp()
    {
        BattleStatus.InitDataForSync();
        if (BattleStatus.isRealtime)
        {
            m_netwait = TStateNetworkWaiting.Create();

            TCPRequestHelper.PVPRequest((n) => RealtimePvpPHPRequest(n));
        }
        else
        {
            PvpPHPRequest();
        }

    }

    /// <summary>
    /// Requests user card info with type "2"; enemy_id is set to 1 only when the TCP reply is 2.
    /// </summary>
    private void RealtimePvpPHPRequest(int n)
    {
        BattleCardsPropertyRequest bcpj = new BattleCardsPropertyRequest();
        bcpj.type = "2";
        if (n == 2)
        {
            bcpj.enemy_id = 1;
        }
        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, bcpj,
            OnPvp);
    }


    /// <summary>
    /// Non-realtime arena requests battle properties against currentPVP with type "player".
    /// </summary>
    private void PvpPHPRequest()
    {
        BattleCardsPropertyRequest bcpj = new BattleCardsPropertyRequest();
        bcpj.enemy_id = GameRuntimeData.currentPVP;
        bcpj.type = "player";

        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, bcpj,
            OnPvp);
    }


    private void OnPvp(BattleCardsPropertyResponse response)
    {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }

        response = BattleManager.share.JsonResponse(response);

        // Both arena paths store the reply as Arena battle info; SyncData runs only when
        // pvpPlayerProperties is present.
        BattleStatus.battleInfo = response;
        if (null != BattleStatus.pvpPlayerProperties)
        {
            //新增兵团部分需要刷新对方公会兵团信息
            BattleStatus.SyncData();
        }

        BattleStatus.battleType = BattleType.Arena;

        GameRuntimeData.currentStage = 9999;

        // For a robot opponent the reply's enemy_id becomes the opponent user id, with area 1.
        if (BattleStatus.isRealtimePVPRobot)
        {
            BattleStatus.pvpUserData.user_id = response.enemy_id;
            BattleStatus.pvpUserData.user_area = 1;
        }
        if (BattleStatus.isRealtime)
        {
            // In realtime the battle opens only when the sync result is above zero, and the
            // overlay is removed then; a result of zero or less leaves the overlay in place.
            SyncDataHandler.Sync((result) =>
                {
                    if (result > 0)
                    {
                        StateManager.share.ToBattleManager();
                        m_netwait.DestroyMe();
                        m_netwait = null;
                    }
                });
        }
        else
        {
            StateManager.share.ToBattleManager();
            if (null != m_netwait)
            {
                m_netwait.DestroyMe();
            }
            m_netwait = null;
        }
    }

    /// <summary>
    /// 金矿接口
    /// </summary>
    public void TreasureHole()
    {
        // Same story request as ChuangGuan, but the reply is handled as a Relay battle and the
        // loading overlay is shown after sending.
        BattleStatus.isRealtime = false;
        BattleCardsPropertyRequest bcpr = new BattleCardsPropertyRequest();
        bcpr.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;

        BattleStatus.isRealtime = false;
        bcpr.type = "story";

        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, bcpr,
            OnTreasureHole);

        SetLoadingUI();
    }

    private void OnTreasureHole(BattleCardsPropertyResponse response)
    {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        // The normalized reply is stored as Relay battle info, marked non-realtime, and the battle
        // manager is opened.
        response = BattleManager.share.JsonResponse(response);
        BattleStatus.battleInfo = response;
        BattleStatus.battleType = BattleType.Relay;
        BattleStatus.isRealtime = false;

        StateManager.share.ToBattleManager();
    }

    private void SetArenaCamera()
    {
        // Moves the arena camera to a fixed local position and rotation only in Crusade, and only
        // when both the camera and the scene object named batmap18_1_1 are found.
        GameObject cameraArena = GameObject.Find("CameraArena");

        if (cameraArena != null &&
            mBattleType == BattleType.Crusade &&
            GameObject.Find("batmap18_1_1") != null
            )
        {
            cameraArena.transform.localPosition = new Vector3(12.6f, 8.1f, -19.89f);
            cameraArena.transform.localRotation = Quaternion.Euler(new Vector3(36.4f, -90, 0));
        }
    }

    public static StateBattlePrepare share
    {
        // Instance from the most recent OnEnter; null before the first entry.
        get { return mShare; }
    }

    protected void CreateUI()
    {
        // Loads the screen prefab as the UI root and takes its screen component, which every later
        // UI step depends on.
        CreateUIRoot("ui_new/ui_scene_battleprepare");
        ui = uiroot.GetComponent<ui_scene_battleprepare>();
    }
}
