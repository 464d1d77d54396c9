/*
 * Runs the story (PvE) victory screen. OnEnter loads the 2D win root and a 3D root, then prunes
 * the navigation buttons for the stage type. It fills the exp and money labels, letting activity
 * rewards from VictoryInitPvE override them, sets the star images and schedules a coroutine that
 * fills the hero cards one second later. OnUpdate waits out a fixed delay, then wires the buttons
 * and tutorial guides once the win animation has left its state, while it animates the exp slider.
 * Leave, Next and Main City all end in ToFinish, which may show a level-up popup before Exit; Exit
 * lets CheckGuide send the player to the main menu for a pending tutorial. Replay instead requests
 * a fresh battle for the same stage from the server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class VictoryShowPvE : SceneState
{
    #region variables

    /// <summary>
    /// Level and exp per user card id, copied from VictoryInitPvE in OnEnter; setPlayerInfos_ logs
    /// and skips any lineup card missing from it.
    /// </summary>
    private Dictionary<int, CardLevel> mapCardLevel = null;
    private GameObject root3d;
    private chuangguanwin ui_chuangguan;
    /// <summary>
    /// Denominator of the exp slider; starting at 1 keeps curexp / next_exp defined before OnEnter
    /// reads the real need_exp.
    /// </summary>
    private float next_exp = 1f; //就算出来了，也使用目标值占位
    /// <summary>
    /// Animated slider value, climbing from 0 toward totalexp in OnUpdate.
    /// </summary>
    private float curexp;
    private float totalexp;
    private UISlider uislider_exp;
    /// <summary>
    /// Set once OnUpdate has wired the buttons and guides, so the wiring happens only once per
    /// visit.
    /// </summary>
    private bool isEnabledLeave = false;

    private GameObject btn_leave;
    private GameObject btn_replay;
    private GameObject btn_next;
    private GameObject btn_maincity;

    /// <summary>
    /// Set by OnButMaincity and read by Exit, which then goes to the main menu after quitting the
    /// battle.
    /// </summary>
    private bool quit2maincity = false;

    /// <summary>
    /// Latch for ToFinish, so only the first of several button taps finishes the screen.
    /// </summary>
    private bool done = false;
    /// <summary>
    /// Animator state name that OnUpdate waits to leave before the buttons become clickable.
    /// </summary>
    const string ANIM_WIN = "ui_win_chuangguan";

    protected static VictoryShowPvE mShare;
    protected uiroot_win_pve_2d ui;

    /// <summary>
    /// Cached no-op callback handed to TopbarPanel.BuyActionPoint when Replay lacks action points.
    /// </summary>
    private static System.Action cre;

    /// <summary>
    /// Holds the battle response handler built in RequestBattle while the request is in flight.
    /// </summary>
    static System.Action<Card2pb.BattleCardsPropertyResponse> crf;
    /// <summary>
    /// Seconds OnUpdate waits before doing anything, including the slider animation.
    /// </summary>
    private float delay = 3.5f;
    #endregion

    #region interface
    public VictoryShowPvE()
    {

    }

    public override void OnEnter()
    {
        // Set first so share returns this instance for the rest of OnEnter.
        mShare = this;
        done = false;
        CreateUI();
        ui.widget_chuangguanwin_1.SetActive(true);
        ui_chuangguan = ui.widget_chuangguanwin_1.GetComponent<chuangguanwin>();
        // The 3D root is created under the shared 3D NGUI root and destroyed again in OnLeave.
        root3d = NGUITools.AddChildEx(StateManager.share.ngui_3d_root, "uiroot_win_pve_3d");
        GameObject Camera_box = GenericHelper.FindChildByName(root3d, "Camera_box");
        // The 3D prefab must contain a child named Camera_box; the lookup result is used without a
        // null check.
        Camera_box.SetActive(false);
        //胜利界面
        mapCardLevel = VictoryInitPvE.share.MapCardLevel;
        setPlayerInfos();

        btn_leave = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_leave");
        btn_replay = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_replay");
        btn_next = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_next");
        btn_maincity = GenericHelper.FindChildByName(ui.widget_chuangguanwin_1, "btn_maincity");

        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
        if (info != null)
        {
            // Whenever the current stage's info is found, the Next button is removed, so it
            // survives only when GetStageInfo returns null. Setting the field to null matters
            // because Destroy is deferred to the end of the frame, while OnUpdate and OnBackKey
            // test these fields for null.
            GameObject.Destroy(btn_next.gameObject);
            btn_next = null;
            //戳那地区分
            StageType eStage = (StageType)info.StoryStage.battle_type;
            // Replay is removed for passing_ stages and for the three chapter ids listed below,
            // and kept for every other battle type.
            if (eStage == StageType.passing_)
            {
                GameObject.Destroy(btn_replay.gameObject);
                btn_replay = null;
            }
            else
            {
                //arena竞技场
                if (info.StoryStage.chapter_id == 2002 || info.StoryStage.chapter_id == 2003 || info.StoryStage.chapter_id == 2004)
                {
                    GameObject.Destroy(btn_replay.gameObject);
                    btn_replay = null;
                }
            }
            if (btn_next != null)
            {
                Card2pb.StoryStage info2 = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
                if (info2.is_challenge == 1)
                {
                    GameObject.Destroy(btn_next.gameObject);
                    btn_next = null;
                }
            }
        }

        // The unlock reward widget is attached unless the config switch turns it off.
        if (!Config.Get().DisableUnlockReward)
        {
            UIUnlockReward.Attach(ui.widget_chuangguanwin_1);
        }

        //给主角加经验
        int lucky_exp = BattleManager.share.getReward.userExp;
        if (VictoryInitPvE.share.doublehuodongitemlist != null && VictoryInitPvE.share.doublehuodongitemlist.Count > 0)
        {
            foreach (int huodongid in VictoryInitPvE.share.doublehuodongitemlist)
            {
                if (VictoryInitPvE.share.pverewardlist.Count > 0)
                {
                    foreach (Card2pb.RandRewardDetail randreward in VictoryInitPvE.share.pverewardlist)
                    {
                        if (huodongid == (int)Card2pb.HuoDongItem.UseExperiencePill)
                        {
                            if (randreward.type == (int)Card2pb.HuoDongItem.UseExperiencePill)
                            {
                                lucky_exp = randreward.object_num;
                            }
                        }
                    }
                }
            }
        }
        ui_chuangguan.label_exp.text = lucky_exp.ToString();
        // Money follows the same rule as exp, keyed on MoneyMulti: the last matching reward entry
        // replaces the battle's money value.
        int lucky_money = BattleManager.share.getReward.money;
        if (VictoryInitPvE.share.doublehuodongitemlist != null && VictoryInitPvE.share.doublehuodongitemlist.Count > 0)
        {
            foreach (int huodongid in VictoryInitPvE.share.doublehuodongitemlist)
            {
                if (VictoryInitPvE.share.pverewardlist.Count > 0)
                {
                    foreach (Card2pb.RandRewardDetail randreward in VictoryInitPvE.share.pverewardlist)
                    {
                        if (huodongid == (int)Card2pb.HuoDongItem.MoneyMulti)
                        {
                            if (randreward.type == (int)Card2pb.HuoDongItem.MoneyMulti)
                            {
                                lucky_money = randreward.object_num;
                            }
                        }
                    }
                }
            }
        }
        ui_chuangguan.label_money.text = lucky_money.ToString();

        ui_chuangguan.label_level.text = "LV " + GameRuntimeData.userinfo.level;

        // The slider target is the user's current exp over the need_exp of the current level; for
        // example, exp 400 with need_exp 1000 fills the bar to 0.4.
        Card2pb.UserLevel userlevel = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
        next_exp = userlevel.need_exp;
        totalexp = GameRuntimeData.userinfo.exp;

        // The bar restarts at zero so OnUpdate can animate it upward.
        curexp = 0f;
        GameObject obj = GenericHelper.FindChildByName(mUIRoot, "slider_exp");
        if (obj != null)
        {
            uislider_exp = obj.GetComponent<UISlider>();
            uislider_exp.value = 0f;
        }
        int starnum = BattleManager.share.starConditionHelper.GetStarNum();
        var star = uiroot.transform.Find("Panel_Title/win_show/star");

        //原判负面替换为成功界面,有和无星级图片两种情况,没有星级图片时不显示
        if (!star) return;
        var info3 = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
        if (info3 != null)
        {
            StageType eStage = (StageType)info3.battle_type;
            // For passing_ and Null stages the whole star node is hidden, but its child images are
            // still set below.
            if (eStage == StageType.passing_ || eStage == StageType.Null)
            {
                star.gameObject.SetActive(false);
            }
        }

        var ObjLeft2 = star.Find("Dummy01/Object02");
        var ObjLeft1 = star.Find("Dummy01/Object02_dark");
        var ObjRight2 = star.Find("Dummy02/Object03");
        var ObjRight1 = star.Find("Dummy02/Object03_dark");
        // The first star is not touched here. With starnum 1 both side stars show their dark
        // images, with 2 only the left is lit, and with 3 both are lit.
        bool hasTwoStar = starnum > 1;
        ObjLeft2.gameObject.SetActive(hasTwoStar);
        ObjLeft1.gameObject.SetActive(!hasTwoStar);
        bool hasThreeStar = starnum > 2;
        ObjRight2.gameObject.SetActive(hasThreeStar);
        ObjRight1.gameObject.SetActive(!hasThreeStar);

        HttpIconManager.Get().LoadIcon(ui_chuangguan.texture_player, GameRuntimeData.userinfo.head);
        ui_chuangguan.label_playername.text = GameRuntimeData.userinfo.nickname;

        ReportData();
    }

    private void ReportData()
    {
        // Only these five stage ids send a report. Each branch writes its event name into the
        // shared reportuserinfo first, then asks the platform helper to report stage data.
        if(GameRuntimeData.currentStage == 1106)
        {
            BattleStatus.reportuserinfo._eventName = "unlocked_uzp1-6";
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.stage);
        }
        else if(GameRuntimeData.currentStage == 1201)
        {
            BattleStatus.reportuserinfo._eventName = "unlocked_uzp2-1";
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.stage);
        }
        else if (GameRuntimeData.currentStage == 1205)
        {
            BattleStatus.reportuserinfo._eventName = "unlocked_uzp2-5";
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.stage);
        }
        else if (GameRuntimeData.currentStage == 2301)
        {
            BattleStatus.reportuserinfo._eventName = "unlocked_uzp3-1";
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.stage);
        }
        else if (GameRuntimeData.currentStage == 2401)
        {
            BattleStatus.reportuserinfo._eventName = "unlocked_uzp4-1";
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.stage);
        }
    }

    /// <summary>
    /// Called once from OnUpdate when the buttons are wired. The checks are independent, so several
    /// guides can start in one call; most point at btn_leave, and the last two at btn_maincity.
    /// </summary>
    private void Guide()
    {
        //for Guide new system
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_useskill))
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_FirstStageEnd);
        }
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2ndChuangGuan_EndDrag))
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_2ndChuangGuan_End);
        }
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_stage2_Gank))
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_go_stage2_End);
        }
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_1122_Rune))
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_3rdChuangguan_End);
        }
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_4thchuangguan_autoSkill))
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_4thchuangguan_End);
        }
        // 逢魔之村，发放物品
        if (GameRuntimeData.currentStage == 1123)
        {
            GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_passing3_getequip);
        }
        // On this stage the 7-day guide starts only when ReadyFor7Days allows it; otherwise its
        // group is marked finished so it does not wait on this screen.
        if (GameRuntimeData.currentStage == 1105)
        {
            if (GuideManager.Share.ReadyFor7Days())
            {
                GuideManager.Share.InitData(btn_leave.transform, GuideType.Guide_7Day_ToMainMenu);
            }
            else
            {
                GuideManager.Share.FinishGuideGroup(GuideType.Guide_7Day_ToMainMenu);
            }
        }
        if (UnlockHelper.GetFriendUnlock())
        {
            GuideManager.Share.InitData(btn_maincity.transform, GuideType.Guide_Friend_ToMain);
        }
        if (UnlockHelper.GetTowerUnlock())
        {
            GuideManager.Share.InitData(btn_maincity.transform, GuideType.Guide_Tower_Main);
        }
    }


    private void setPlayerInfos()
    {
        StartCoroutine(setPlayerInfos_());
    }

    private IEnumerator setPlayerInfos_()
    {
        // The one-second wait means mapCardLevel and the hero widgets are read after OnEnter has
        // finished.
        yield return new WaitForSeconds(1f);
        int playercount = GameRuntimeData.GetLineupCount(BattleStatus.TestType);
        GameObject[] heroes = {
            ui_chuangguan.widget_lvuphero_1,
            ui_chuangguan.widget_lvuphero_2,
            ui_chuangguan.widget_lvuphero_3,
            ui_chuangguan.widget_lvuphero_4,
            ui_chuangguan.widget_lvuphero_5,
        };
        for (int i = 0; i < 5; ++i)
        {
            if (i >= heroes.Length || heroes[i] == null)
            {
                continue;
            }
            GameObject hero = heroes[i];
            // Lineup positions are 1-based, so widget index i shows position i + 1. An empty
            // position hides its widget, while a servant position keeps whatever the prefab shows.
            UserCardData usercarddata = GameRuntimeData.FindWithPosition(i + 1, BattleStatus.TestType);
            if (usercarddata == null)
            {
                hero.SetActive(false);
                continue;
            }
            if (GameRuntimeData.IsServant(i + 1) == true)
            {
                continue;
            }
            var usercardid = usercarddata.id;
            // A lineup card missing from mapCardLevel is logged and left in its prefab state
            // rather than failing the loop.
            if (!mapCardLevel.ContainsKey(usercardid))
            {
                Debug.LogError("usercardid " + usercardid);
                continue;
            }
            //2014,1026新增了判断,需要从服务器端获取,是否升阶 和等级变化
            UserCardData value = GameRuntimeData.FindUserCard(usercardid);//给英雄
            CardLevelView cardlevelview = CardLevelView.Attach(hero);
            int maxExp;
            var itemcardlevel = mapCardLevel[usercardid];
            maxExp = itemcardlevel.Exp;
            // Every hero card is shown gaining the same battle exp; level and exp come from the
            // server-side map, not from the local card.
            int getHeroExp = BattleManager.share.getReward.exp;
            int level = mapCardLevel[usercardid].Level;
            cardlevelview.Init(value, level: level, exp: maxExp, exp_getvalue: getHeroExp);
            // Each hero widget must contain a but_player child, which is given the card's icon.
            GameObject obj = hero.transform.Find("but_player").gameObject;
            Icons.Get(obj).Init(new RewardInfo(value));
        }
    }

    public override void OnUpdate()
    {
        // Until delay has run out, neither the buttons nor the exp slider react.
        delay -= Time.deltaTime;
        if (delay > 0) return;
        if (!isEnabledLeave)
        {
            // The buttons are wired on the first frame the Animator is no longer in ANIM_WIN. This
            // relies on the widget having an Animator; without one this block is skipped on every
            // frame.
            Animator anim = ui.widget_chuangguanwin_1.GetComponent<Animator>();
            if (anim != null)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName(ANIM_WIN))
                {
                    GenericHelper.NGUIOnClickSound(btn_leave, OnButOK);
                    GenericHelper.NGUIOnClickSound(btn_maincity, OnButMaincity);

                    Guide();

                    // Next and Replay may have been removed in OnEnter, so they are wired only if
                    // still present.
                    if (btn_next)                    
                        GenericHelper.NGUIOnClickSound(btn_next, OnButNext);

                    if (btn_replay)
                        GenericHelper.NGUIOnClickSound(btn_replay, OnButReplay);

                    isEnabledLeave = true;
                }
            }
        }
        if (curexp < totalexp)
        {
            // Each frame adds deltaTime / 0.5 of totalexp, so the bar fills in about half a
            // second. For example, with totalexp 400 and deltaTime 0.02, the step is 16 and the
            // bar is full after 25 frames. The value is then clamped to totalexp. If totalexp is
            // 0, the block never runs.
            float step = Time.deltaTime / 0.5f * totalexp;
            curexp += step;
            if (curexp >= totalexp)
            {
                curexp = totalexp;
            }
            if (uislider_exp != null)
            {
                uislider_exp.value = curexp / next_exp;
            }
        }
    }

    public override void OnLeave()
    {
        // Finishing the current guide first keeps a tutorial step from staying on a screen that is
        // going away.
        GuideManager.Share.FinishCurrentGuide();
        base.OnLeave();
        // Exit calls OnLeave directly, so this can run more than once; the null check keeps the 3D
        // root from being destroyed twice.
        if (root3d != null)
        {
            GameObject.Destroy(root3d);
            root3d = null;
        }
        ui = null;
    }

    bool CanEixt()
    {
        // True only while the screen has not finished, its UI is still loaded and the win widget
        // has an Animator.
        if (done) return false;
        if (ui == null) return false;

        Animator anim = ui.widget_chuangguanwin_1.GetComponent<Animator>();
        if (anim == null) return false;

        return true;
    }

    void ToFinish()
    {
        if (done) return;
        if (ui == null) return;
        done = true;

        // During the friend guides the level-up popup is skipped and Exit runs at once.
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_Friend_ToMain) ||
            GuideManager.Share.IsCurrentGuide(GuideType.Guide_Friend_ClickFriend))
        {
            Exit();
        }
        else
        {
            UserLevelInfo info = BattleManager.share.userLevelInfo;
            // If the user's level rose during the battle, the level-up popup shows first and Exit
            // runs from its callback. The listed guides are finished right away because the popup
            // comes before the next screen.
            if (GameRuntimeData.userinfo.level > info.oldLevel)
            {
                PlayerLevelUp.Create(info.oldLevel, info.oldActionPoint, (str) =>
                {
                    Exit();
                });

                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_1122_Rune) ||
                    GuideManager.Share.IsCurrentGuide(GuideType.Guide_passing3_getequip) ||
                    GuideManager.Share.IsCurrentGuide(GuideType.Guide_equipcompose_GetEquip) ||
                    GuideManager.Share.IsCurrentGuide(GuideType.Guide_composehero_stone))
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
            }
            else
            {
                Exit();
            }
        }
    }

    void OnButOK(GameObject go)
    {
        ToFinish();
    }

    //startbattle for play pass
    void OnButReplay(GameObject go)
    {
        Card2pb.StoryStage info = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
        Card2pb.ZhiXian zhixian = GameRuntimeData.FindUserZhiXian(info.chapter_id, info.stage_id);
        int can_times = 0;
        // Stages with is_challenge 1, 9 or 10 have a limited number of attempts: remaining =
        // challenge_time minus the times recorded in the user's ZhiXian entry, or minus 0 if there
        // is none. For example, challenge_time 3 with 3 recorded times gives 0, so a tip is shown
        // and no battle starts.
        if (info.is_challenge == 1 || info.is_challenge == 9 || info.is_challenge == 10)
        {
            if (zhixian != null)
            {
                can_times = zhixian.times;
            }
            int total_times = info.challenge_time;
            int last_times = total_times - can_times;
            if (last_times <= 0)
            {
                FloatTextBox.Create(MLString.Text00145);
                return;
            }
        }
        // Without enough action points, the buy prompt opens and the replay is dropped; the no-op
        // callback does not retry.
        if (GameRuntimeData.userinfo.action_point < info.cost)
        {
            if (cre == null) cre = () => {};
            TopbarPanel.BuyActionPoint(cre, MLString.Text00118, true);
            return;
        }
        UserLevelInfo userlevelinfo = BattleManager.share.userLevelInfo;
        // A pending level-up popup is shown before Replay, which then runs from the popup's
        // callback.
        if (GameRuntimeData.userinfo.level > userlevelinfo.oldLevel)
        {
            PlayerLevelUp.Create(userlevelinfo.oldLevel, userlevelinfo.oldActionPoint, (str) => { Replay(); });
        }
        else
        {
            Replay();

        }
    }

    //go nextstage
    void OnButNext(GameObject go)
    {
        bool isSelected = false;

        // If a main-stage position hint is set, Next targets that stage, as long as the user meets
        // its chapter's lock level.
        StageInfo stageinfo = UserRuntimeData.Share.UnlockMainStageInfoForPosition;
        if (stageinfo != null)
        {
            StageInfo loadstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(stageinfo.StoryStage.id);
            if (loadstageinfo != null)
            {
                ChapterInfo chapterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(loadstageinfo.ChapterInfo.StoryChapter.id);
                if (GameRuntimeData.userinfo.level < chapterinfo.StoryChapter.locklevel)
                {
                    string str = string.Format(MLString.chapter_unlock, chapterinfo.StoryChapter.name, chapterinfo.StoryChapter.locklevel);
                    TopbarPanel.PopupTip(string.Empty, str);
                }
                else
                {
                    GameRuntimeData.CurrentChuangguanChooseStageInfo = loadstageinfo;
                    isSelected = true;
                }
            }
        }
        else
        {
            // Otherwise the current chapter is scanned for a main stage whose lock_storyid equals
            // lockid. A matching stage with battle_type 100 is not chosen; its id becomes the new
            // lockid, so a later entry in the array can match it. The first other match is chosen,
            // or a lock-level tip is shown, and the scan stops.
            StageInfo loadstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
            if (loadstageinfo != null)
            {
                bool goSamePage = false;
                int lockid = loadstageinfo.StoryStage.id;
                Card2pb.StoryStage[] stageinfos = GameInfoDatabase.FindStoriesWithChapterId(loadstageinfo.ChapterInfo.StoryChapter.id);
                foreach (var info in stageinfos)
                {
                    if (info.lock_storyid == lockid)
                    {
                        StageInfo next = GameRuntimeData.StoryInfo.GetStageInfo(info.id);
                        if (next.IsMain)
                        {
                            if (next.StoryStage.battle_type == 100)
                            {
                                lockid = next.StoryStage.id;
                            }
                            else
                            {
                                goSamePage = true;
                                ChapterInfo chapterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(next.ChapterInfo.StoryChapter.id);
                                if (GameRuntimeData.userinfo.level < chapterinfo.StoryChapter.locklevel)
                                {
                                    string str = string.Format(MLString.chapter_unlock, chapterinfo.StoryChapter.name, chapterinfo.StoryChapter.locklevel);
                                    TopbarPanel.PopupTip(string.Empty, str);
                                }
                                else
                                {
                                    GameRuntimeData.CurrentChuangguanChooseStageInfo = next;
                                    isSelected = true;
                                }
                                break;
                            }                            
                        }
                    }
                }
                // If nothing in the current chapter follows, the chapter with the next id is
                // scanned. Its first main stage whose battle_type is not 100 is picked, and that
                // chapter is remembered for the stage select screen.
                if(!goSamePage)
                {
                    int nextChapterId = loadstageinfo.ChapterInfo.StoryChapter.id + 1;
                    stageinfos = GameInfoDatabase.FindStoriesWithChapterId(nextChapterId);
                    if(stageinfos != null)
                    {
                        foreach (var info in stageinfos)
                        {
                            StageInfo next = GameRuntimeData.StoryInfo.GetStageInfo(info.id);
                            if (next.IsMain)
                            {
                                if (next.StoryStage.battle_type == 100)
                                {
                                    lockid = next.StoryStage.id;
                                }
                                else
                                {
                                    ChapterInfo chapterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(next.ChapterInfo.StoryChapter.id);
                                    if (GameRuntimeData.userinfo.level < chapterinfo.StoryChapter.locklevel)
                                    {
                                        string str = string.Format(MLString.chapter_unlock, chapterinfo.StoryChapter.name, chapterinfo.StoryChapter.locklevel);
                                        TopbarPanel.PopupTip(string.Empty, str);
                                    }
                                    else
                                    {
                                        GameRuntimeData.CurrentChuangguanChooseStageInfo = next;
                                        isSelected = true;
                                        WidgetStateLevelSelect.LastSelectChapter = nextChapterId;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        // ToFinish runs whether or not a stage was picked; toNextStage is raised only when one
        // was.
        if (isSelected)
        {
            StateStageSelect.toNextStage = true;
        }

        ToFinish();
    }

    void OnButMaincity(GameObject go)
    {
        quit2maincity = true;
        ToFinish();
    }

    //重新打一次当前剧情关卡
    private void Replay()
    {
        StageInfo stageinfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
        // is_challenge 10 goes straight to battle. is_challenge 9 with a challenge_time below 1
        // leaves the screen instead of replaying.
        if (stageinfo.StoryStage.is_challenge == 10)
        {
        }
        else if (stageinfo.StoryStage.is_challenge == 9 && stageinfo.StoryStage.challenge_time < 1)
        {
            Exit();
            return;
        }
        GameRuntimeData.currentStage = stageinfo.StoryStage.id;
        GotoBattle();
    }

    protected virtual void GotoBattle()
    {
        // NoteBattleInfo reads currentStage, so it has to run before the request.
        // currentInstanceStageId is reset after the request has been sent.
        NoteBattleInfo();
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
        LoadingUI ui = LoadingUI.Create();
        // The loading UI and this screen's root are registered with WWWCleaner for handling if the
        // request fails.
        WWWCleaner.Get.AddErrorDestroyObject(ui.gameObject);
        WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);
        RequestBattle(info);
        GameRuntimeData.currentInstanceStageId = -1;
    }

    protected void NoteBattleInfo()
    {
        StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
        UserRuntimeData.Share.LastBattleStageInfo = info;
        // StagePassCheck is true when the stage had not been passed before this battle.
        UserRuntimeData.Share.StagePassCheck = !info.IsPass;
        StageType eType = (StageType)info.StoryStage.battle_type;
        // For any battle type other than Null, the position hints are cleared. If this stage was
        // the hero-unlock hint, only that hint goes; otherwise both the hero and main hints are
        // cleared.
        if(eType != StageType.Null )
        {
            if(info == UserRuntimeData.Share.UnlockHeroStageInfoForPosition)
            {
                UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
            }
            else
            {
                UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
                UserRuntimeData.Share.UnlockMainStageInfoForPosition = null;
            }
        }

    }

    //战报解析！？
    protected void RequestBattle(StageInfo info)
    {
        BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
        request.enemy_id = GameRuntimeData.currentStage;
        //测试
        GameRuntimeData.currentFriend = 0;
        //进入战斗信息请求！		
        string url = WWWURL.getBattleCardsProperty;
        // The request type is "story" unless the battle type is RewardMission, in which case it is
        // "bounty_task".
        request.type = "story";
        if (BattleStatus.battleType == BattleType.RewardMission)
        {
            request.type = "bounty_task";
        }

        crf = ((Card2pb.BattleCardsPropertyResponse response) =>
        {
            // On a null response the error is logged and the handler stops, so the loading UI is
            // left to the request helper and the screen does not change.
            if (response == null)
            {
                Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
                return;
            }
            // The response passes through BattleManager.JsonResponse and is stored in
            // BattleStatus.battleInfo before the state switch that starts the battle.
            response = BattleManager.share.JsonResponse(response);
            BattleStatus.battleInfo = response;
            StateManager.share.ToBattleManager();
        });
        WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(url, request, crf, true, true, 100.0f);
    }

    void Exit()
    {
        // When CheckGuide returns true it has already quit the battle to the main menu, so nothing
        // else runs here.
        if (CheckGuide()) return;
        OnLeave();
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
        // The main city request is handled after the default quit, and the flag is cleared so it
        // applies only once.
        if(quit2maincity)
        {
            quit2maincity = false;
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
        }
    }

    static bool CheckGuide()
    {
        // With guides disabled in the config, the normal exit path is taken.
        if (Config.Get().NoGuide)
        {
            return false;
        }
        GuideType currentGuide = GuideManager.Share.GetCurrentGuide();
        // The checks run in order, and the first one that applies quits to the main menu and
        // returns true. The 1105 and 1201 branches can instead just mark a guide group finished
        // and fall through to the next checks.
        if(GameRuntimeData.currentStage == 1123 && GuideManager.Share.IsGroupFinish(GuideType.Guide_Gear) == false)
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        if(GameRuntimeData.currentStage == 1105 && GuideManager.Share.IsGroupFinish(GuideType.Guide_7Day_Click) == false)
        {
            //弹开7日选择页面
            if (GuideManager.Share.ReadyFor7Days())
            {
                StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
                return true;
            }
            else
            {
                GuideManager.Share.FinishGuideGroup(GuideType.Guide_7Day_Click);
            }
        }
        if(GameRuntimeData.currentStage == 1201 && GuideManager.Share.IsGroupFinish(GuideType.Guide_Friend_ToMain) == false)
        {
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_Friend_ToMain);
        }
        bool unlock;
        string reason;
        // Each adventure check first asks UnlockHelper whether that mode is open; only then does
        // GuideManager.CheckGuide decide whether its guide is due.
        UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out unlock, out reason);
        if (unlock && GuideManager.Share.CheckGuide(GuideType.Guide_Ranking_ClickHuoDong))
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        if (GameRuntimeData.currentStage == UnlockHelper.GetUnlockStageForUnion() && GuideManager.Share.IsGroupFinish(GuideType.Guide_clickunion) == false)
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        UnlockHelper.AdventureUnlock(AdventureType.AdvPray, out unlock, out reason);
        if (unlock && GuideManager.Share.CheckGuide(GuideType.Guide_HuoDong_ClickHuoDong))
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        if(GuideManager.Share.ReadyForInlay() && GuideManager.Share.CheckGuide(GuideType.Guide_Inlay_ClickEquip))
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out unlock, out reason);
        if (unlock && GuideManager.Share.CheckGuide(GuideType.Guide_Trial_ClickHuoDong))
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }
        UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out unlock, out reason);
        if (unlock && GuideManager.Share.CheckGuide(GuideType.Guide_Crusade_ClickHuoDong))
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
            return true;
        }

        return false;
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (ui == null) return;
        // btn_next may have been destroyed and set to null in OnEnter, so it is checked for null
        // first.
        if (btn_next != null && btn_next.activeSelf)
        {
            OnButOK(null);
        }
        else
        {
            base.OnBackKey(leftAction, rightAction);
        }
    }

    public static VictoryShowPvE share
    {
        get { return mShare; }
    }

    protected void CreateUI()
    {
        // CreateUIRoot fills uiroot, which the next line reads; ui is cleared again in OnLeave.
        CreateUIRoot("uiroot_win_pve_2d");
        ui = uiroot.GetComponent<uiroot_win_pve_2d>();
    }
    #endregion
}
