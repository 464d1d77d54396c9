/*
 * Renders one daily mission row and runs its action button, either claiming the mission's reward
 * or jumping to the game screen that fulfils it. Init must run before InitUI, because InitUI reads
 * the stored activity and the completion flag that Init computes. InitUI fills the title,
 * description, icon, progress and reward icons, and wires the button to OnBtnAction. OnBtnAction
 * goes one of two ways: a completed mission sends a reward request whose callback shows a
 * RewardShow, and an open mission casts the activity type to GotoType and lets Goto pick a
 * destination. Many destinations first check an unlock condition and pop a tip instead of
 * navigating when it fails.
 */
using System;
using UnityEngine;
using Card2pb;

public class DailyMissionItem : MissionItem
{
    /// <summary>
    /// Destination codes, compared against mActivityInfo.type after a cast in OnBtnAction. The
    /// numbering has gaps, and a type value with no member here reaches the switch's default
    /// branch.
    /// </summary>
    public enum GotoType
    {
        Null = 0,
        Arena = 1,
        Stage = 2,
        HeroStage = 3,
        DrawCard = 4,
        StarSignTask = 5,
        Hero = 6,
        Alchemy = 7,
        EquipCombine = 8,
        Friend = 9,
        Pray = 10,
        ArenaGeocaching = 11,//秘宝竞技场
        Arena12Gong = 12,//十二宫
        TreasuredBox = 13,//聚宝盆
        GoldRush = 15,//金矿大乱斗
        UnionBoss = 16,//公会boss
        HardStage = 17,//困难关卡
        Jewcombine = 19,
        EquipUpgrade = 21,
        scorering = 23,
        unionwar = 24,//公会战
        veryhard = 25,//噩梦
        bossdream =26,  //心魔炼界
        minebattle = 27,  //矿石争夺战
        Equipwash = 28,   // 装备洗练
        strengthhero =30,   // 加体力
        diamondhero =32,    // 钻石充值
        drawhero =33,       //卡片招募
        watertree =34,      //浇水结果
        challengescorering = 35,//挑战周积分
    }

    public enum PartTimeType
    {
        Meal = 99,
    }
    /// <summary>
    /// Activity record stored by Init; InitUI, OnBtnAction and the reward methods all read it, so
    /// Init has to come first.
    /// </summary>
    private Card2pb.Activity mActivityInfo;
    /// <summary>
    /// Chapter chosen by FindCurrentStage as a side effect. The HeroStage branch of Goto reads it
    /// right after that call.
    /// </summary>
    private int currentchapter;
    /// <summary>
    /// Shared out-target for the unlock checks in Goto; every branch writes it before reading it.
    /// </summary>
    private bool unlock ;
    /// <summary>
    /// Receives the message text from UnlockHelper.AdventureUnlock, which the failing branches show
    /// as a tip.
    /// </summary>
    private string dummy;


    // 挑战胜利整齐掉落物品
    public RewardShow rewardShow;

    /// <summary>
    /// A mission counts as complete once currentTime reaches time. For example, currentTime 5 with
    /// time 3 gives true, and currentTime 0 with time 0 also gives true.
    /// </summary>
    public void Init(Card2pb.Activity info, Action _selectItemAction = null, Action _destroyAction = null)
    {
        mActivityInfo = info;
        selectItemAction = _selectItemAction;
        destroyAction = _destroyAction;

        // A mission with time 0 is therefore always marked complete.
        mComplete = mActivityInfo.currentTime >= mActivityInfo.time;
    }

    protected override void InitUI()
    {
        base.InitUI();

        // A positive active value is added to the title in brackets after the localized
        // daily-active label. Zero or a negative value leaves the plain name.
        if (mActivityInfo.active > 0)
        {
            GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_Title").text = mActivityInfo.name() + string.Format("({0}{1})", MLString.DailyActive, mActivityInfo.active);
        }
        else
        {
            GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_Title").text = mActivityInfo.name();
        }

        GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_Content").text = mActivityInfo.describe();

        GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Icon").mainTexture = ResManager.LoadTexture(mActivityInfo.image);

        // Whether the activity is inside its time window decides below whether the button can be
        // pressed and whether it shows the reward look.
        bool _boo = IsActive(mActivityInfo);
        mBtnGoto = GenericHelper.FindChildByName(gameObject, "Btn_Goto_Daily");
        GameObject _iconbg = GenericHelper.FindChildByName(mBtnGoto, "bg01");
        bool _rewardbgenable = false;
        // The button is kept when the mission has a destination type or is already complete;
        // otherwise it is hidden. An inactive mission keeps a visible but disabled button, which
        // still has its click handler attached.
        if (mActivityInfo.type > 0 || mComplete)
        {
            if (!_boo)
            {
                mBtnGoto.GetComponent<UIButton>().isEnabled = false;
            }
            GenericHelper.NGUIOnClickSound(mBtnGoto, OnBtnAction);

            UILabel _label = GenericHelper.FindChildWidgetByName<UILabel>(mBtnGoto, "Label_Goto");
            if (mComplete)
            {
                _label.text = MLString.Text_LingJiang;
                // The reward sprite replaces both the shown background and the button's normal
                // sprite, so hover and press states go back to the reward look. This happens only
                // when the completed mission is also active.
                if (_boo)
                {
                    GenericHelper.FindChildWidgetByName<UISprite>(mBtnGoto, "background").spriteName = RewardBtnIcon;
                    mBtnGoto.GetComponent<UIButton>().normalSprite = RewardBtnIcon;
                    _rewardbgenable = true;
                }
            }
            else
            {
                _label.text = MLString.Text_QianWang;
            }
        }
        else
        {
            mBtnGoto.SetActive(false);
        }
        // bg01 is shown only when the reward look was applied above; every other path hides it.
        _iconbg.SetActive(_rewardbgenable);

        UILabel _complete = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_Complete");
        // Progress is capped at the target. For example, currentTime 7 with time 5 shows "5/5".
        if (mActivityInfo.time > 0)
        {
            _complete.text = string.Format("{0}/{1}", Mathf.Min(mActivityInfo.currentTime, mActivityInfo.time), mActivityInfo.time); 
        }
        else
        {
            // With no progress target, an inactive mission shows the mltext_ShiJianWeiDao object
            // and hides the button, even if the earlier block enabled it. The progress text is
            // hidden whether or not the mission is active.
            if (!_boo)
            {
                GenericHelper.FindChildByName(gameObject, "mltext_ShiJianWeiDao", true).SetActive(true);
                mBtnGoto.SetActive(false);
            }
            GenericHelper.FindChildByName(gameObject, "complete_text").SetActive(false);
        }
        

        CreateRewardList();
    }

    /// <summary>
    /// Builds the reward icons from mActivityInfo.reward. mRewardSample ends up hidden on both
    /// paths, including when there are no rewards.
    /// </summary>
    private void CreateRewardList()
    {
        //奖励列表
        if (mActivityInfo.reward == null)
        {
            mRewardSample.SetActive(false);
            return;
        }
        mRewardInfo = RewardInfo.Convert(mActivityInfo.reward);

        //创建奖励物品
        float _initx = 0;
        // Each SetRewardInfo call gets the x offset returned by the previous one, so the items are
        // laid out one after another starting at 0.
        foreach (RewardInfo info in mRewardInfo)
        {
            _initx = SetRewardInfo(info, _initx);
        }

        mRewardSample.SetActive(false);
    }

    /// <summary>
    /// Scans the chapter's stories and returns the id of the last unlocked stage whose battle_type
    /// is NormalBoss. A later match overwrites an earlier one, and the result is 0 when none
    /// qualifies.
    /// </summary>
    int FindStory(int Chapterid)
    {
        int Stageid = 0;
        Card2pb.StoryStage[] _StoryDBs = GameInfoDatabase.FindStories(Chapterid, 1);
        foreach (Card2pb.StoryStage _storyStage in _StoryDBs)
        {
            StageInfo _stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(_storyStage.id);
            if (!_stageInfo.IsLock && _storyStage.battle_type == (int)StoryStage.StageType.NormalBoss)
            {
                Stageid = _storyStage.id;
            }
        }
        return Stageid;
    }

    /// <summary>
    /// Picks a stage for the HeroStage destination and writes the chapter it settled on into
    /// currentchapter. It tries the newest chapter first and then falls back, with 0 meaning
    /// nothing was found.
    /// </summary>
    int FindCurrentStage()
    {
        int Stageid=0;
        currentchapter = UserRuntimeData.Share.NewestChapter;
        Stageid = FindStory(UserRuntimeData.Share.NewestChapter);
        if(Stageid==0)
        {
            Debug.Log("currentchapter="+ UserRuntimeData.Share.NewestChapter);
            // Falls back one chapter. For example, with NewestChapter 3 and no unlocked NormalBoss
            // stage in chapter 3, currentchapter becomes 2 and chapter 2 is searched instead.
            if (UserRuntimeData.Share.NewestChapter > 1)
            {
                currentchapter = currentchapter - 1;
                Stageid = FindStory(UserRuntimeData.Share.NewestChapter-1);
                Debug.Log("stageid=" + Stageid);
            }
            else
            {
                // At chapter 1 or below, the battle type no longer matters: the last unlocked
                // stage of chapter 1 is taken. currentchapter keeps the NewestChapter value in
                // this case.
                Card2pb.StoryStage[] _StoryDBs = GameInfoDatabase.FindStories(1, 1);
                foreach (Card2pb.StoryStage _storyStage in _StoryDBs)
                {
                    StageInfo _stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(_storyStage.id);
                    if (!_stageInfo.IsLock )
                    {
                        Stageid = _storyStage.id;
                    }
                }
            }

        }

        Debug.Log("stageid=" + Stageid);
        return Stageid;
    }
    /// <summary>
    /// Sends the player to the screen that matches the mission type. Several branches choose
    /// between a level-select route and a main-menu route based on mIsInStateMainMenu. After the
    /// switch, the daily mission widget is closed when a main stage exists.
    /// </summary>
    void Goto(GotoType type)
    {
        // Runs before the switch, because the branches below read mIsInStateMainMenu to choose
        // their navigation route.
        IsInStateMainMenu();

        switch (type)
        {
            case GotoType.Arena:
                GotoArena();
                break;
            case GotoType.Stage:
                StateStageSelect.InHardDiff = (int)DifficultyType.Normal;
                Debug.Log(UserRuntimeData.Share.NewestChapter+"/"+UserRuntimeData.Share.NewestStage);
                // When NewestChapter is still 0, FindNewestStage runs before the chapter and stage
                // are handed to SetPVEInfo.
                if(UserRuntimeData.Share.NewestChapter ==0)
                {
                    UserRuntimeData.Share.FindNewestStage();
                }
                GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal, -1, 0);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
            case GotoType.HeroStage:
                // FindCurrentStage must run before SetPVEInfo, because it is what sets the
                // currentchapter value passed here.
                int stageid = FindCurrentStage();
                StateStageSelect.InHardDiff = (int)DifficultyType.Normal;
                GameRuntimeData.SetPVEInfo(currentchapter, stageid, DifficultyType.Elite, -1, 0);
                LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
                break;
            case GotoType.DrawCard:
                if (!mIsInStateMainMenu)
                {
                    StateLevelSelectScene.share.toDrawCard();
                }
                else if (StateMainMenu.share != null)
                {
                    StateMainMenu.share.ToDrawCard();
                }
                break;
            case GotoType.Hero:
                GotoHero();
                break;
            case GotoType.Alchemy:
                WidgetStateAlchemy.Create(StateMainStage.share,StateMainStage.share.uiroot,true);
                break;
            case GotoType.EquipCombine:
                GotoEquipCombine();
                break;
            case GotoType.ArenaGeocaching:
                //秘宝竞技场
                UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlock, out dummy);
                if (unlock)
                {
                    StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GotoType.Pray:
                UnlockHelper.AdventureUnlock(AdventureType.AdvPray, out unlock, out dummy);
                if (unlock)
                {

                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.ToPray();
                    }
                    else
                    {
                        StateMainStage.share.ToPray();
                    }
                }
                else
                {
                    // Falls back to a localized default when the unlock check returned an empty
                    // message.
                    if (dummy.Equals(string.Empty))
                    {
                        dummy = MLString.Text_GRWHWJS;
                    }
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GotoType.Friend:
                //好友系统    
                unlock = UnlockHelper.FriendUnlock();
                if (unlock)
                {
                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.ToFriend();
                    }
                    else
                    {
                        StateMainMenu.share.ToFriend();
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo);
                }
                break;
            //新增任务目标类型
            case GotoType.Arena12Gong:
                UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out unlock, out dummy);
                if (unlock)
                {
                    // Challenge data that is missing or empty is fetched first, and the crusade
                    // screen opens only in the response callback. Data that is already present
                    // opens it immediately.
                    if (GameRuntimeData.GameUserInfo.userChallenge == null || GameRuntimeData.GameUserInfo.userChallenge.Count == 0)
                    {
                        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getChallenge, (response) =>
                        {
                            StateManager.share.ToCrusade();
                        }, true, true, 100f);
                    }
                    else
                    {
                        StateManager.share.ToCrusade();
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GotoType.TreasuredBox:
                UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out unlock, out dummy);
                if (unlock)
                {
                    if (mIsInStateMainMenu == false)
                    {
                        WidgetStatePvpMode.Create(StateLevelSelectScene.share, StateManager.share.ngui_2d_root);
                    }
                    else
                    {
                        WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root);
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GotoType.GoldRush:
                UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlock, out dummy);
                if (unlock)
                {
                    // Gold rush data counts as missing when it is null or has user_id 0. In that
                    // case it is fetched before the arena opens from the response callback.
                    if (GameRuntimeData.GameUserInfo.userGoldRush == null || GameRuntimeData.GameUserInfo.userGoldRush.user_id==0)
                    {
                        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getGoldRush, (response) =>
                        {
                            StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
                        }, true, true, 100f);
                    }
                    else
                    {
                        StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
                    }
                    
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
               break;
            case GotoType.HardStage:
                unlock = UnlockHelper.HardStageUnlock();
                if (unlock)
                {
                    // The difficulty shown on the stage select comes from InHardDiff, set to Elite
                    // here, while the PVE info is given fixed arguments.
                    StateStageSelect.InHardDiff = (int)DifficultyType.Elite;
                    GameRuntimeData.SetPVEInfo(101, 0, DifficultyType.Normal, -1, -1);
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);

                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo);
                }
                break;

            //加行会战
            case GotoType.UnionBoss:
                // A positive sociaty_id marks union membership. Without it a tip is shown and the
                // method returns, which also skips the widget-closing step after the switch.
                if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                {
                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.ToUnionBoss();
                    }
                    else
                    {
                        // On the main-menu route the union lobby opens first. The boss screen is
                        // entered only when the lobby instance exists afterwards.
                        StateMainMenu.share.ToUnionLobby();
                        if (StateUnionLobby.share != null)
                        {
                            StateUnionLobby.share.ToUnionBoss();
                        }
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.qingxianjiarugonghui);
                    return;
                }
                break;
            case GotoType.Jewcombine:
                if (!UnlockHelper.EquipEnchaseUnlock())
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, UnlockHelper.GetEquipInlayMessage());
                }
                else
                {
                    if (!mIsInStateMainMenu)
                    {
                        // Both routes open the equipment screen and then switch to its inlay tab,
                        // but only when the equipment screen instance exists.
                        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.Equip);
                        if (StateEquipNew.share != null)
                            StateEquipNew.share.OnTabInlay(null);
                    }
                    else
                    {
                        StateMainMenu.share.ToEquipNew(); 
                        if (StateEquipNew.share != null)
                            StateEquipNew.share.OnTabInlay(null);
                    }

                }
                break;
            case GotoType.Equipwash://装备洗练
                unlock = UnlockHelper.EquipWashUnlock();
                if (unlock)
                {
                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.EquipWash();
                    }
                    else
                    {
                        if (StateMainMenu.share != null)
                        {
                            // The main-menu route checks a second unlock condition from
                            // StateEquipWash before opening the equipment screen on its wash tab.
                            if (!StateEquipWash.IsUnlock())
                            {
                                MessageBoxMgr.instance.PopTip(string.Empty, StateEquipWash.GetUnlockTips());
                            }
                            else
                            {
                                StateMainMenu.share.ToEquipNew();
                                if (StateEquipNew.share != null)
                                    StateEquipNew.share.OnTabWash(null);
                            }
                        }
                    }

                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo);
                }
                break;
            case GotoType.EquipUpgrade:
                GotoEquipUpgrade();
                break;
            case GotoType.scorering:
                {
                    
                    // score_type selects the mode: 1 leads to the score ring and 2 to the world
                    // boss. Any other value navigates nowhere.
                    if (GameRuntimeData.userinfo.score_type == 1)
                    {
                        UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out unlock, out dummy);
                        if (unlock)
                        {
                            if (!mIsInStateMainMenu)
                            {
                                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.ScoreRing);
                            }
                            else
                            {
                                // Season data that is missing is fetched first, and the score ring
                                // opens in the response callback.
                                if (GameRuntimeData.userinfo.season_desc == null)
                                {
                                    WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getScorePoints, (response) =>
                                    {
                                        StateMainMenu.share.ToScoreRing();
                                    }, true, true, 100f);

                                }
                                else
                                {
                                    StateMainMenu.share.ToScoreRing();
                                }
                            }
                        }
                        else
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                        }
                    }
                    else if (GameRuntimeData.userinfo.score_type == 2)
                    {
                        UnlockHelper.AdventureUnlock(AdventureType.AdvWorldBoss, out unlock, out dummy);
                        if (unlock)
                        {
                            if (!mIsInStateMainMenu)
                            {
                                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss);

                            }
                            else
                            {
                                StateMainMenu.share.ToMoshenLeaving();
                            }
                        }
                        else
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                        }
                    }
                    break;
                }
            case GotoType.unionwar:
                // Members of a union go to its lobby, while non-members go to the union screen,
                // reached through the main menu when starting outside it.
                if (UnlockHelper.UnionUnlock())
                {
                    if (!mIsInStateMainMenu)
                    {
                        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                        {
                            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                        }
                        else
                        {
                            StateManager.share.ToMainMenu();
                            StateMainMenu.share.ToUnion();
                        }
                    }
                    else
                    {
                        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                        {
                            StateMainMenu.share.ToUnionLobby();
                        }
                        else
                        {
                            StateMainMenu.share.ToUnion();
                        }
                    }

                }
                else
                {
                    string msg = UnlockHelper.GetUnionUnlockMessage();
                    MessageBoxMgr.instance.PopTip(string.Empty, msg);
                }
                break;
            case GotoType.veryhard:
                unlock = UnlockHelper.VeryHardStageUnlock();
                if (unlock)
                {
                    StateStageSelect.InHardDiff = (int)DifficultyType.VeryHardDungeon;                    

                    GameRuntimeData.SetPVEInfo(201, 0, DifficultyType.Normal, -1, -1);
                    LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);

                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_GongNengWeiJieSuo);                    
                }
                break;
            case GotoType.bossdream:
                UnlockHelper.AdventureUnlock(AdventureType.AdvBossDream, out unlock, out dummy);
                if (unlock)
                {
                    if (!mIsInStateMainMenu)
                    {
                        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.BossDream);
                    }
                    else
                    {
                        StateMainMenu.share.ToBossDream();
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            case GotoType.minebattle:
                UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out unlock, out dummy);
                if (unlock)
                {
                    if (!mIsInStateMainMenu)
                    {
                        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MineBattle);
                    }
                    else
                    {
                        StateMainMenu.share.ToMineBattle();
                    }
                }
                else
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, dummy);
                }
                break;
            default:
                break;
            //加体力
            case GotoType.strengthhero:
                // The callback passed in does nothing on return.
                TopbarPanel.BuyActionPoint(()=> { return; },string.Empty);
                break;
            //加钻
            case GotoType.diamondhero:
                TopbarPanel.GotoRecharge();
                break;
            case GotoType.drawhero:
                // Players below the enlist level get a warning box instead of navigation. This
                // item's NGUI objects are disabled while the box is open and enabled again in its
                // close callback.
                if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel)
                {
                    var warningBoxData = new WarningBoxData();
                    warningBoxData.head = MLString.Text00003;
                    warningBoxData.body = string.Format(MLString.reach_level_enter, GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel);
                    GenericHelper.SetEnableNGUIObjs(gameObject, false);
                    TStateWarningBox.Create(warningBoxData, (n) =>
                    {
                        GenericHelper.SetEnableNGUIObjs(gameObject, true);
                    });
                }
                else if (!mIsInStateMainMenu)
                {
                    StateLevelSelectScene.share.toDrawCard();
                }
                else if (StateMainMenu.share != null)
                {
                    StateMainMenu.share.ToDrawCard();
                }
                break;
            case GotoType.watertree:
                if (UnlockHelper.UnionUnlock())
                {
                    if (!mIsInStateMainMenu)
                    {
                        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                        {
                            // toTree is set before the lobby opens, so the lobby can be asked to
                            // go on to the tree. The rest of this branch follows the union war
                            // routing.
                            StateUnionLobby.toTree = true;
                            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.UnionLobby);
                        }
                        else
                        {
                            StateManager.share.ToMainMenu();
                            StateMainMenu.share.ToUnion();
                        }
                    }
                    else
                    {
                        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                        {
                            StateUnionLobby.toTree = true;
                            StateMainMenu.share.ToUnionLobby();
                        }
                        else
                        {
                            StateMainMenu.share.ToUnion();
                        }
                    }

                }
                else
                {
                    string msg = UnlockHelper.GetUnionUnlockMessage();
                    MessageBoxMgr.instance.PopTip(string.Empty, msg);
                }
                break;
            case GotoType.challengescorering:
                GotoChallenge();
                break;
        }

        // Runs after every case except the early return for non-union members. It closes the daily
        // mission widget and shows the hero on the main stage.
        if (StateMainStage.share != null)
        {
            WidgetStateDayMission.share.DestroyMe();
            StateMainStage.share.ShowHero();
        }
    }

    /// <summary>
    /// Returns true when both bounds are 0, meaning no time window is set, or when server time lies
    /// strictly between them. For example, with start 100 and end 200, now 100 or 200 gives false
    /// and 150 gives true.
    /// </summary>
    public static bool IsActive(Card2pb.Activity info)
    {
        if (info.start_time == 0 && info.end_time == 0)
        {
            return true;
        }
        else
        {
            int _curTime = GameRuntimeData.userinfo.now_server_time;
            if (_curTime > info.start_time && _curTime < info.end_time)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Click handler attached in InitUI. A completed mission claims its reward, and any other
    /// mission navigates by its type.
    /// </summary>
    void OnBtnAction(GameObject go)
    {
        if (mComplete)
        {
            RequestGetReward();
        }
        else
        {
            Goto((GotoType)mActivityInfo.type);
        }
    }

    /// <summary>
    /// Sends the claim request for this activity id and leaves the result to
    /// RequestGetRewardCallback. It is virtual, so a subclass can replace the claim step.
    /// </summary>
    protected virtual void RequestGetReward()
    {
        // Runs before the request; the callback later compares the player's new level against
        // WidgetStateDayMission.share.LastUserLevel.
        if (WidgetStateDayMission.share)
            WidgetStateDayMission.share.NoteUserInfo();

        //统计Reward ownrewardcard， Note：在服务器不判断，只是本地提示对应的卡是第一次获得
        RewardShow.NoteOwnRewardCard(mActivityInfo.reward);

        ActRewardRequest _request = new ActRewardRequest();
        _request.id = mActivityInfo.id;
        WWWRequest _wr = WWWRequestHelper.SendRequest2<ActRewardRequest, ActRewardResponse>(WWWURL.ActReward, _request, RequestGetRewardCallback, true, true, 100f);
    }

    /// <summary>
    /// Stops quietly on a null response or a failed status. Otherwise it builds the follow-up
    /// action and shows the reward with it.
    /// </summary>
    protected void RequestGetRewardCallback(ActRewardResponse response)
    {
        if (response == null)
        {
            Logger.Out(GetType(), LogLevel.DEBUG, "ActRewardResponse response is null");
            return;
        }

        if (!CheckNetWork(response.status)) return;

        Action action = null;
        // A level rise chains the level-up popup before destroyAction. For example, with
        // LastUserLevel 10 and a current level of 11, PlayerLevelUp is shown first and
        // destroyAction runs from its callback.
        if (GameRuntimeData.userinfo.level > WidgetStateDayMission.share.LastUserLevel)
        {
            action = () =>
            {
                PlayerLevelUp.Create(WidgetStateDayMission.share.LastUserLevel,WidgetStateDayMission.share.LastActionPoint, (str) =>
                {
                    if (destroyAction != null)
                        destroyAction();
                });
            };
        }
        else
        {
            // Without a level change, destroyAction itself becomes the follow-up, and it may be
            // null.
            action = destroyAction;
        }

        ShowReward(action);
        StateMainStage.share.UpdateTopBar();
    }

    /// <summary>
    /// Shows the claimed reward on the day mission widget's UI root and hands it the follow-up
    /// callback. It then runs selectItemAction and refreshes the widget's active display.
    /// </summary>
    protected override void ShowReward(Action callback = null, RandReward aReward = null)
    {
        rewardShow = RewardShow.Create(WidgetStateDayMission.share.uiroot);
        rewardShow.Init(mActivityInfo.reward, callback);

        if (selectItemAction != null)
            selectItemAction();

        WidgetStateDayMission.share.UpdateActive();
    }
}
