/*
 * Drives the score-ring PVP lobby screen. On enter it builds its UI root and child screens, fills
 * labels from the runtime user info and config, and wires the buttons to handlers. Each frame it
 * runs the active child state, recomputes stamina and its recovery countdown from a countdown
 * timer, and refreshes the season-window countdown that sets m_isStart. It also steps the
 * hold-to-repeat counter of the potion panel while that panel is open. Matching asks the server
 * for an opponent, stores it in BattleStatus, and after a one-second effect switches to the
 * StateScoreRing2 child. A reward-hero panel loads a 3D model in a coroutine and lists the card's
 * four skills.
 */
using UnityEngine;
using Card2pb;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene state whose child screens are switched with ChangeState; the static share reference lets
/// response callbacks and other screens reach the live instance.
/// </summary>
public class StateScoreRing : SceneState
{
    public BattleType mBattleType;                          // 对战类型
    bool IsRobotArenaResult = false;
    bool IsPVPArenaResult = false;
    private float cdTime = 0;                               // 判断点击键冷却时间
    private DeltaTimer matchTimer;                          // 匹配计时器
    private CountdownTimer afterMatchTimer;                 // 匹配后计时器
    public bool m_isStart = false;

    /// <summary>
    /// Set to 1 by a successful match request. _OnUpdate only counts it down while it is positive
    /// and the effect exists. Once it drops below zero it fires the switch once and then stays
    /// negative until the next match.
    /// </summary>
    private float mShow2Scorering2Time = 0f;                // 用于隐藏本界面，触发跳转到2界面
    private GameObject mShow2Scorering2Fx = null;           // 用于跳转到2界面的特效
    /// <summary>
    /// Static, so it outlives any one instance of this state. Init clears it when it routes to the
    /// team screen.
    /// </summary>
    public static bool toPrepareFromPage2 = false;          // 用于跳转到2界面之前
    public int mCurVigor = 0;                               // 当前体力
    private CBuyItemBox mBuyVigor;                           // 购买体力
    public const int minvigor = 3;                          // 最小额度
    private int dotNum = 0;
    private int frameCount = 0;
    private bool isIncreasePress = false;
    private bool isReducePress = false;
    private float pressDelay = 0f;
    /// <summary>
    /// Holds sellNum as it was when the current press began. UpdateUsePanel copies it only while
    /// neither button is held, so sellNum - lastsellNum counts the steps made during this press and
    /// speeds up the repeat.
    /// </summary>
    private int lastsellNum = 0;
    /// <summary>
    /// Number of potions chosen in the use panel. The handlers keep it at least 1 and stop raising
    /// it at mItem.number, and Init resets it to 1.
    /// </summary>
    private int sellNum = 1;
    /// <summary>
    /// Backs active_refresh_colling. _OnUpdate treats its Seconds as one more than the seconds left
    /// until stamina is full.
    /// </summary>
    private readonly CountdownTimer active_refresh_colling_countdown_timer = new CountdownTimer();
    public int active_refresh_colling { get { return active_refresh_colling_countdown_timer.Seconds; } set { active_refresh_colling_countdown_timer.Seconds = value; } }

    private Card2pb.UserItem mItem = new Card2pb.UserItem();
    private RewardInfo ReawrdInfoHero = null;
    private RewardInfo RewardInfoItem = null;
    private CommonTip mTip = null;
    private GameObject heropanel = null;
    private GameObject pivot;
    private GameObject model;
    private bool IsFinishAni = false;

    private bool IsModelLoad = false;
    private string speakName;
    private Animation m_animation;
    /// <summary>
    /// Not reset when the hero panel closes, so reopening the panel highlights the slot that was
    /// picked last time.
    /// </summary>
    private int curskill = 1;        //当前选中的技能
    private bool isHitModel = false;
    private bool m_isRotateModel = false;
    private float m_anitimer = 3f;

    /// <summary>
    /// Set in OnEnter and exposed through share; response callbacks write the stamina countdown
    /// through share.
    /// </summary>
    protected static StateScoreRing mShare;
    protected StateScoreRing2 mStateScoreRing2;
    protected ArenaMatchingRank mArenaMatchingRank;
    protected StateTeam mStateTeam;
    protected StateScoreDanRank mStateScoreDanRank;
    protected StateScoreRankList mStateScoreRankList;
    protected StateScoreDailyRank mStateScoreDailyRank;
    protected uiroot_scorering ui;
    /// <summary>
    /// Static; holds the last random voice index, from 0 to 2, picked by UpdateTouchPlayer.
    /// </summary>
    private static int voiceID = -1;

    public StateScoreRing()
    {
    }

    /// <summary>
    /// Order matters here. CreateUI assigns ui and AddStates creates the child screens that Show
    /// and Hide use; only then can Init fill labels and send requests.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        AddStates();
        Init();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Clearing ui makes _OnUpdate return at once, so the per-frame label updates stop after
        // leaving.
        ui = null;
        // The tip is created lazily by ShowTip and owned by this state, so it is destroyed here
        // rather than just hidden.
        if (mTip)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
        _Onleave();
    }

    public override void OnUpdate()
    {
        // The active child screen, if any, runs its update before this screen's own per-frame
        // work.
        if (current)
        {
            current.OnUpdate();
        }
        _OnUpdate();
    }

    /// <summary>
    /// Leaves no child screen active; AddStates calls this right after creating the children.
    /// </summary>
    void ToState()
    {
        ToNull();
    }
    /// <summary>
    /// Resets per-visit values, fills the labels from GameRuntimeData and config, places the reward
    /// box and rank buttons, and wires the clicks. It then requests the stamina cooling refresh and
    /// handles two return routes. OnEnter calls it after CreateUI and AddStates, and Show calls it
    /// again on every call.
    /// </summary>
    private void Init()
    {
        this.mBattleType = BattleType.ScoreRing;           // 积分竞技场
        this.sellNum = 1;
        this.cdTime = 0f;
        this.matchTimer = new DeltaTimer();
        this.afterMatchTimer = new CountdownTimer();
        InitmItem();

        ui.pgo_preparemark.SetActive(false);
        ui.label_time.text = string.Empty;

        // The notice text is split on '-' and the first five characters of each half are dropped
        // before the halves are rejoined. The text needs at least one '-' and five characters per
        // half, or the indexer or Substring throws.
        string allweekdesc = TStateChatNoticeNew.onNoticeChange(GameRuntimeData.userinfo.season_desc);
        string[] alldesc = allweekdesc.Split('-');
        string oneweekdesc = alldesc[0].Substring(5);
        string twoweekdesc = alldesc[1].Substring(5);
        ui.label_titlenotice.text = oneweekdesc + "-" + twoweekdesc;
        ui.label_season.text = string.Format(MLString.ScoreRingSeason, GameRuntimeData.userinfo.scorepvp_season);
        ui.label_seasondesc.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.pvpscore_desc);
        ui.label_todayscore_value.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_integral.ToString();
        // A rank of 0 is shown as the no-rank text instead of a number; the week rank below
        // follows the same rule.
        ui.label_todayscorerank_value.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_rank != 0 ? GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_rank.ToString() : MLString.zanwupaiming;
        ui.label_totalscore_value.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_week_integral.ToString();
        ui.label_totalscorerank_value.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_week_rank != 0 ? GameRuntimeData.GameUserInfo.userInfo.scorepvp_week_rank.ToString() : MLString.zanwupaiming;
        ui.label_jingli.text = GameRuntimeData.GameUserInfo.userInfo.vigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor.ToString();
        ui.mltext_shangdian.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ShangDian");

        string strTitle = string.Empty;
        string iconTitle = string.Empty;
        // Scans the whole dan table, so if several rows share the user's level the last matching
        // row supplies the title and icon.
        foreach (var item in GameInfoDatabase.info.pvpScore)
        {
            if (item.level == GameRuntimeData.userinfo.pvp_dan)
            {
                strTitle = item.desc();
                iconTitle = item.icon;
            }
        }
        ui.label_utitle.text = strTitle;
        ui.texture_utitle.mainTexture = ResManager.LoadTexture(iconTitle);
        ui.label_lianshengcishu.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_winning_streak.ToString();

        // On a rank day the reward box takes the upper anchor and the rank button moves to the
        // lower one. Otherwise the box is hidden and the rank button takes the upper anchor.
        // Reparenting and then zeroing localPosition snaps each button onto its anchor.
        ui.btn_rewardbox.gameObject.SetActive(IsRankDayToday());
        ui.btn_rewardbox.transform.parent = ui.pgo_upanchor.transform;
        ui.btn_rewardbox.transform.localPosition = Vector3.zero;
        ui.btn_rank.transform.parent = !IsRankDayToday() ? ui.pgo_upanchor.transform : ui.pgo_downanchor.transform;
        ui.btn_rank.transform.localPosition = Vector3.zero;

        InitRewarHeroPanel();

        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);

        GenericHelper.NGUIOnClickSound(ui.btn_match.gameObject, OnBtnMatch);
        GenericHelper.NGUIOnClickSound(ui.btn_modify.gameObject, OnBtnModity);
        GenericHelper.NGUIOnClickSound(ui.btn_title.gameObject, OnBtnTitle);
        GenericHelper.NGUIOnClickSound(ui.btn_player_info.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnRank);
        GenericHelper.NGUIOnClickSound(ui.btn_rewardbox.gameObject, OnBtnRewardbox);
        GenericHelper.NGUIOnClickSound(ui.btn_buyvigor.gameObject, OnBtnBuyvigor);
        GenericHelper.NGUIOnClickSound(ui.btn_reward.gameObject, OnBtnClickReward);            ///     赛季奖励
        GenericHelper.NGUIOnClickSound(ui.btn_markreward.gameObject, OnBtnMarkReward);
        GenericHelper.NGUIOnClickSound(ui.btn_victory.gameObject, OnBtnVictoryReward);          //     连胜
        GenericHelper.NGUIOnClickSound(ui.btn__reward_hero_info.gameObject, OnBtnShowHeroIntroduce);         // 赛季英雄事件

        // 刷新体力冷却时间
        var request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.updateVogarCoolingTime
            , response =>
            {
                // On reply, stamina and cooling come from the user info. The extra second added to
                // a positive cooling is undone by the cd - 1 in _OnUpdate, so the countdown starts
                // from the server value. For example, a cooling of 600 gives Seconds 601 and shows
                // 600 seconds when vigor_cd is 600.
                if (response != null)
                {
                    mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
                    share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;
                    if (GameRuntimeData.GameUserInfo.userInfo.vigor_colling > 0)
                    {
                        share.active_refresh_colling += 1;
                    }
                    // A true status only adds a welcome tip; the stamina update above happens
                    // either way.
                    if (response.status)
                    {
                        MessageBoxMgr.instance.PopTip("", MLString.TextWelcomeYongshi);
                    }
                }
            });

        // Coming back with this flag set goes straight to the team screen, and the flag is cleared
        // so this fires only once.
        if (toPrepareFromPage2)
        {
            toPrepareFromPage2 = false;
            StateMainMenu.share.ToTeam(GroupType.group_scoreorworldboss,FromWhere.from_scorerace);
        }
        else if(BattleStatus.back2scorering2)
        {
            // Returning from a battle: the flag is cleared, this screen is hidden and a new
            // opponent is fetched with the same request as OnBtnMatch. The reply opens the loading
            // door and switches to StateScoreRing2 without the one-second effect.
            MusicPlayer2D.share.PlayOnHome();
            BattleStatus.back2scorering2 = false;
            this.Hide();

            var request2 = new RandPvpScoreRequest() { type = 1 };
            request = WWWRequestHelper.SendRequest2<RandPvpScoreRequest, RandPvpScoreResponse>(WWWURL.randPvpScorePlayer, request2, response =>
            {
                BattleStatus.ScoreRingEnemy = response;
                if (LoadingUI_Door.Instance != null)
                {
                    LoadingUI_Door.Instance.DoorOpen();
                }
                this.ToScoreRing2();
            });
        }
    }

    /// <summary>
    /// Static check usable without an instance. It returns true only when the adventure is
    /// unlocked, server time lies within the season window (bounds included), battle_type is
    /// non-empty and vigor covers the cost of battle_type[0]. The first failed step returns false.
    /// </summary>
    public static bool IsHintScoreRingBattle()
    {
        // 入口是否开启
        bool canBattle = false;
        bool isUnlocked;
        string unlockInfo;
        // 赛区未开启
        UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out isUnlocked, out unlockInfo);
        if (!isUnlocked)
            return canBattle;

        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DateTime starttime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.scorepvp_start_time);
        DateTime endtime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.scorepvp_end_time);
        if (now < starttime || now > endtime)
            // 非积分赛时间段
            return canBattle;

        // A missing or empty battle_type list counts as not battleable rather than as free to
        // play.
        if (GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type != null && GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type.Count > 0)
        {
            if (GameRuntimeData.GameUserInfo.userInfo.vigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[0].vigor)
                // 体力不足
                return canBattle;
        }
        else
        {
            return canBattle;
        }

        canBattle = true;
        return canBattle;
    }

    /// <summary>
    /// 每帧处理
    /// </summary>
    private void _OnUpdate()
    {
        // ui is null after OnLeave, so this guard stops all label work from then on.
        if (ui == null) return;

        if (this.mShow2Scorering2Fx != null && this.mShow2Scorering2Time > 0f)
        {
            this.mShow2Scorering2Time -= Time.deltaTime;
            if (this.mShow2Scorering2Time < 0f)
            {
                this.Show(false);
                this.ToScoreRing2();
            }
        }

        #region  体力
        // cd is the number of seconds until stamina is full, plus one. The number of missing
        // points rounds (cd - 1) / vigor_cd up, and vigor_cd must be non-zero. With vigor_cd 600,
        // cd 1201 gives 2 remainder 0, so stamina is max - 2; cd 1202 gives 2 remainder 1, so max
        // - 3. When cd is 0, mCurVigor keeps the last value set from the server.
        int cd = active_refresh_colling;
        if (cd > 0)
        {
            var count = (cd - 1) / GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd; //已经完成回复的额度
            var w = (cd - 1) % GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd;
            if (w > 0)
                count++;
            mCurVigor = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor - count;

        }
        // sec is the time to the next point: the remainder of cn, with a remainder of zero shown
        // as a full vigor_cd. With vigor_cd 600, cn 1200 gives 600 and cn 1199 gives 599. When cd
        // is 0 or 1, sec stays 0.
        int sec = 0;
        var cn = cd - 1;
        if (cn < 0) cn = 0;
        if (cn > 0)
        {
            sec = cn % GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd; //获取到秒表显示值
            if (sec == 0)
            {
                sec = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd;
            }
        }

        #endregion

        ///  体力回复倒计时
        TimeSpan time = new TimeSpan(0, 0, sec);
        // TimeSpan splits sec into hours, minutes and seconds; for example, 3725 seconds becomes
        // 1, 2 and 5.
        ui.label_jinglirecover.text = string.Format(MLString.vigorcolling,time.Hours,time.Minutes,time.Seconds);
        ui.label_jingli.text = mCurVigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor.ToString();
        // The recovery countdown is visible only while stamina is below the maximum.
        ui.label_jinglirecover.gameObject.SetActive(mCurVigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor);


        // UpdateBXUI also sets m_isStart, which the match, rank and reward-box buttons read.
        UpdateBXUI();
        // The hold-to-repeat stepping runs only while the use panel is open.
        if (ui.pgo_use_box.activeSelf)
        {
            UpdateUsePanel();
        }
    }

    /// <summary>
    /// The match effect sits under the shared ngui_2d_root, not under this screen's UI root, so it
    /// is destroyed here explicitly.
    /// </summary>
    private void _Onleave()
    {
        if (this.mShow2Scorering2Fx != null)
        {
            GameObject.DestroyObject(this.mShow2Scorering2Fx);
            this.mShow2Scorering2Fx = null;
        }
    }
    private void OnBtnBack(GameObject go)
    {
        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
    }

    /// <summary>
    /// Re-runs Init even when hiding, so the labels, handlers and both return routes are processed
    /// again, and then reloads the displayed stamina.
    /// </summary>
    public void Show(bool show)
    {
        mUIRoot.SetActive(show);
        Init();
        this.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
        if (toPrepareFromPage2)
        {
            mStateTeam.groupType = GroupType.group_scoreorworldboss;
            ToTeam();
        }
    }

    /// <summary>
    /// Unlike Show it skips Init, so only the stamina is refreshed. With toPrepareFromPage2 set, it
    /// opens the team child for the score group.
    /// </summary>
    public void Hide()
    {
        mUIRoot.SetActive(false);
        this.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
        if (toPrepareFromPage2)
        {
            mStateTeam.groupType = GroupType.group_scoreorworldboss;
            ToTeam();
        }
    }

    /// <summary>
    /// Pre-match mask; Init hides it again on the next visit.
    /// </summary>
    public void ShowPrepareMask()
    {
        ui.pgo_preparemark.SetActive(true);
    }

    /// <summary>
    ///     本周排行
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickReward(GameObject go)
    {
        // Each rank button sets the static rank type before switching screens, so
        // StateScoreRankList reads from that field which list to show.
        StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.ScoreWeekRewardRank;
        ToScoreRankList();
    }

    /// <summary>
    /// Starts matching only inside the season window and with at least one stamina point. Otherwise
    /// it shows a notice, the potion panel or a purchase offer.
    /// </summary>
    private void OnBtnMatch(GameObject go)
    {
        // Outside the season window (m_isStart comes from UpdateBXUI), a notice panel is shown and
        // both of its buttons just close it.
        if (!m_isStart)
        {
            ui.label_effect1.text = MLString.TextBenZhouJiFenSaiShangWeiKaiQi;
            ui.pgo_disable_panel.SetActive(true);

            GameObject popOKButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_ok");
            GenericHelper.NGUIOnClickSound(popOKButton, OnDisablePanelButok);

            GameObject canceButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_canel");
            GenericHelper.NGUIOnClickSound(canceButton, OnDisablePanelButok);

            return;
        }
        // mItem is reloaded from the inventory first, since potions may have been used or bought
        // since the last check.
        InitmItem();
        // Below one point, owned potions open the use panel. Without potions, a dialog offers to
        // buy; confirming opens a purchase box for item 200047 whose callback reloads stamina
        // through UpdateAtkTimes.
        if (mCurVigor < 1)
        {
            if (mItem != null && mItem.number > 0)
            {
                InitUseBox();
            }
            else
            {
                MessageBoxMgr.instance.PopDialog(MLString.TextGoumaiYaoshui, MLString.Text_GouMai, () => {
                    mBuyVigor = new CBuyItemBox();
                    mBuyVigor.Init(this, mUIRoot, 200047, 1, 10, share.UpdateAtkTimes);
                    mBuyVigor.Open();
                });
            }

            return;
        }

        var request = new RandPvpScoreRequest() { type = 1 };
        // The reply is stored as the enemy for StateScoreRing2. The switch itself waits for the
        // one-second timer in _OnUpdate while the transition effect plays.
        WWWRequestHelper.SendRequest2<RandPvpScoreRequest, RandPvpScoreResponse>(WWWURL.randPvpScorePlayer, request, response =>
        {
            BattleStatus.ScoreRingEnemy = response;

            mShow2Scorering2Time = 1f;
            // The effect is created once and reused; turning it off and then on puts it through
            // activation again on each match.
            if (this.mShow2Scorering2Fx == null)
            {
                GameObject obj = ResManager.LoadFXRes("uiroot_scorering_change");
                this.mShow2Scorering2Fx = NGUITools.AddChild(StateManager.share.ngui_2d_root, obj);
            }
            this.mShow2Scorering2Fx.SetActive(false);
            this.mShow2Scorering2Fx.SetActive(true);


        });
    }

    private void OnDisablePanelButok(GameObject go)
    {
        ui.pgo_disable_panel.SetActive(false);
    }

    /// <summary>
    /// Shows the mask and asks the main menu to open its team screen for the score race.
    /// </summary>
    private void OnBtnModity(GameObject go)
    {
        ui.pgo_preparemark.SetActive(true);
        StateMainMenu.share.ToTeam(GroupType.group_scoreorworldboss,FromWhere.from_scorerace);
    }

    private void OnBtnTitle(GameObject go)
    {
        ToScoreDanRank();
    }

    /// <summary>
    ///     小队排行
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnMarkReward(GameObject go)
    {
        StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.ScoreRank;

        ToScoreRankList();
    }

    private void OnBtnVictoryReward(GameObject go)
    {
        StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.VictoryRank;

        ToScoreRankList();
    }

    private void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.mltext_score_help);
    }

    /// <summary>
    /// Same closed-season guard as OnBtnMatch; inside the season it shows the weekly score list.
    /// </summary>
    private void OnBtnRank(GameObject go)
    {
        if (!m_isStart)
        {
            ui.label_effect1.text = MLString.TextBenZhouJiFenSaiShangWeiKaiQi;
            ui.pgo_disable_panel.SetActive(true);

            GameObject popOKButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_ok");
            GenericHelper.NGUIOnClickSound(popOKButton, OnDisablePanelButok);

            GameObject canceButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_canel");
            GenericHelper.NGUIOnClickSound(canceButton, OnDisablePanelButok);

            return;
        }
        StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.ScoreWeekRank;
        ToScoreRankList();
    }

    /// <summary>
    ///     宝箱按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnRewardbox(GameObject go)
    {
        // Same closed-season guard; inside the season it opens the daily rank child.
        if (!m_isStart)
        {
            ui.label_effect1.text = MLString.TextBenZhouJiFenSaiShangWeiKaiQi;
            ui.pgo_disable_panel.SetActive(true);

            GameObject popOKButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_ok");
            GenericHelper.NGUIOnClickSound(popOKButton, OnDisablePanelButok);

            GameObject canceButton = GenericHelper.FindChildByName(ui.pgo_disable_panel, "but_canel");
            GenericHelper.NGUIOnClickSound(canceButton, OnDisablePanelButok);

            return;
        }
        ToScoreDailyRank();
    }

    /// <summary>
    /// Unlike OnBtnMatch there is no stamina check here. Owned potions open the use panel;
    /// otherwise the purchase box opens directly, without the confirm dialog.
    /// </summary>
    private void OnBtnBuyvigor(GameObject go)
    {
        InitmItem();
        if (mItem != null && mItem.number > 0)
        {
            InitUseBox();
        }
        else
        {
            mBuyVigor = new CBuyItemBox();
            mBuyVigor.Init(this, mUIRoot, 200047, 1, 10, share.UpdateAtkTimes);
            mBuyVigor.Open();
        }

    }

    #region - 使用药水页面 -
    /// <summary>
    /// Shows the chosen count over the owned count, clamping a negative stock to 0 in that label
    /// only; item_number shows mItem.number as is. It needs mItem to be non-null and the use box to
    /// hold both labels.
    /// </summary>
    private void UpdateUI()
    {
        UILabel sell_num = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "label_sell_num");
        var item_number = mItem.number;
        if(mItem.number < 0)
        {
            item_number = 0;
        }

        sell_num.text = sellNum + "/" + item_number;

        UILabel number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "item_number");
        number.text = mItem.number.ToString();
    }

    /// <summary>
    /// mItem becomes null when the inventory holds no item 200047, so callers check for null before
    /// reading number.
    /// </summary>
    private void InitmItem()
    {
        UserItem item = GameRuntimeData.FindUserItem(200047);
        if (item != null)
        {
            this.mItem = item;
        }
        else
        {
            mItem = null;
        }
    }

    /// <summary>
    /// Hold-to-repeat: while a button is held, the count steps once each time pressDelay passes the
    /// threshold. The threshold is 0.3 s minus 0.03 s per step already taken in this press, floored
    /// at 0.01 s: after 5 steps it is 0.15 s, and from 10 steps on it is 0.01 s. Increases stop at
    /// mItem.number and decreases stop at 1.
    /// </summary>
    private void UpdateUsePanel()
    {
        if (this.isIncreasePress)
        {
            this.pressDelay += Time.deltaTime;
            float th = Mathf.Max(0.3f - 0.03f * (this.sellNum - this.lastsellNum), 0.01f);
            if (this.pressDelay > th)
            {
                this.pressDelay = 0f;
                if (this.sellNum < this.mItem.number)
                {
                    this.sellNum += 1;
                }
                this.UpdateUI();
            }
            return;
        }
        if (this.isReducePress)
        {
            this.pressDelay += Time.deltaTime;
            float th2 = Mathf.Max(0.3f - 0.03f * (this.lastsellNum - this.sellNum), 0.01f);
            if (this.pressDelay > th2)
            {
                this.pressDelay = 0f;
                if (this.sellNum > 1)
                {
                    this.sellNum -= 1;
                }
                this.UpdateUI();
            }
            return;
        }
        // Reached only when no button is held, so lastsellNum records the starting count for the
        // next press.
        this.lastsellNum = this.sellNum;
    }

    /// <summary>
    /// A press steps once at once, so a tap changes the count by exactly one; a release only resets
    /// pressDelay. The held flag stored last drives UpdateUsePanel.
    /// </summary>
    private void OnIncreaseBtnPress(GameObject go, bool state)
    {
        if (state)
        {
            if (this.sellNum < this.mItem.number)
            {
                this.sellNum =this.sellNum + 1;
            }
            this.UpdateUI();
        }
        else
        {
            this.pressDelay = 0f;
        }
        this.isIncreasePress = state;
    }

    /// <summary>
    /// Mirror of the increase handler, with a floor of 1 instead of the stock cap.
    /// </summary>
    private void OnReduceBtnPress(GameObject go, bool state)
    {
        if (state)
        {
            if (this.sellNum > 1)
            {
                this.sellNum--;
            }
            this.UpdateUI();
        }
        else
        {
            this.pressDelay = 0f;
        }
        this.isReducePress = state;
    }

    /// <summary>
    /// Jumps straight to the whole owned stock.
    /// </summary>
    private void OnMaxBtn(GameObject go)
    {
        this.sellNum = this.mItem.number;
        this.UpdateUI();
    }

    /// <summary>
    /// Opens the use panel only when mItem exists, binds the panel's buttons, and fills the name
    /// and icon from the item database. Name and icon are searched under the whole UI root, and
    /// both are set only when the name label is found.
    /// </summary>
    private void InitUseBox()
    {
        if (this.mItem == null)
            return;

        ui.pgo_use_box.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_max.gameObject, OnMaxBtn);
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_cancel_use.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_use_confirm.gameObject, OnBtnConfirmUseItem);
        // onPress is assigned, not added, so reopening the panel does not stack press handlers.
        UIEventListener.Get(ui.btn_increase.gameObject).onPress = OnIncreaseBtnPress;
        UIEventListener.Get(ui.btn_reduce.gameObject).onPress = OnReduceBtnPress;

        GameObject goIcon = GenericHelper.FindChildByName(mUIRoot, "icon");
        Icons icon = Icons.Get(goIcon);
        UILabel itemName = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "item_name");

        if (itemName != null)
        {
            Card2pb.Item prop = GameInfoDatabase.FindItem(this.mItem.item_id);
            itemName.text = prop.name();
            RewardInfo rewardInfo = new RewardInfo(prop);
            icon.Init(rewardInfo);
        }

        UpdateUI();

    }

    private void OnBtnClosePanel(GameObject go)
    {
        ui.pgo_use_box.SetActive(false);
    }

    private void OnBtnConfirmUseItem(GameObject go)
    {
        this.OnUseBtn(this.mItem, this.sellNum);
        Debug.Log("sellNum="+sellNum);

    }

    /// <summary>
    /// Caps useNum at the stock and builds uselist as a one-element array whose fields come from
    /// StateBackpack.requestStringProp. On success it refreshes the panel labels, stamina and
    /// cooling countdown (plus one second, as in Init), and closes the panel once mItem.number is 0
    /// or less. A false status changes nothing.
    /// </summary>
    private void OnUseBtn(Card2pb.UserItem item, int useNum)
    {
        if (useNum >= item.number)
        {
            useNum = item.number;
        }

        UseItemRequest request = new UseItemRequest();
        string str = string.Empty;
        str += "["; // begin of uselist
        str += "{";//begin one elem
        str += StateBackpack.requestStringProp("item_id", item.item_id.ToString());
        str += ",";
        str += StateBackpack.requestStringProp("item_num", useNum.ToString());
        str += "}";
        str += "]";
        request.uselist = str;
        WWWRequestHelper.SendRequest2<Card2pb.UseItemRequest, Card2pb.UseItemResponse>(WWWURL.UseItem, request, response =>
        {
            if (response.status)
            {
                UpdateUI();
                ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.vigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor);
                mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
                share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;
                if (GameRuntimeData.GameUserInfo.userInfo.vigor_colling > 0)
                {
                    share.active_refresh_colling += 1;
                }
                if (mItem.number <= 0)
                {
                    ui.pgo_use_box.SetActive(false);
                }
            }
        });

    }

    /// <summary>
    /// Callback for the purchase box: reloads the displayed stamina from the user info.
    /// </summary>
    public void UpdateAtkTimes()
    {
        this.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
    }
    #endregion

    /// <summary>
    /// A press shows the item tip and a release hides it; this is bound only when the season reward
    /// is an item that is not a card.
    /// </summary>
    private void Ontips(GameObject go, bool ispressed)
    {
        if (ispressed)
        {
            ShowTip(RewardInfoItem);
        }
        else
        {
            HideTip();
        }
    }

    /// <summary>
    /// Inside the season window (bounds included) it shows the time to the end and sets m_isStart.
    /// Before the window it shows the time to the start; after it, the time to the same start one
    /// day later, and m_isStart is false. Times print as the TimeSpan's hours, minutes and seconds:
    /// end 22:00:00 at 20:30:15 gives 01:29:45. The three lock sprites show whenever m_isStart is
    /// false.
    /// </summary>
    private void UpdateBXUI()
    {
        if (mUIRoot == null)
            return;

        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DateTime starttime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.scorepvp_start_time);
        DateTime endtime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.scorepvp_end_time);
        TimeSpan ts = new TimeSpan();
        if (now >= starttime && now <= endtime)
        {
            ts = endtime - now;
            ui.label_bx1_title.text = MLString.matchboxlefttitle;
            ui.label_bx1_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            m_isStart = true;
        }
        else
        {
            if (now < starttime)
            {
                ts = starttime - now;
            }
            else
            {
                //已过结束时间，计算到次日开始时间
                DateTime tomostart = starttime.AddDays(1);
                ts = tomostart - now;
            }
            ui.label_bx1_title.text = MLString.Text00417;
            ui.label_bx1_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            m_isStart = false;
            if (ui.label_arenamsg_countdown != null)
                ui.label_arenamsg_countdown.text = string.Format(MLString.arenanextstart, ui.label_bx1_time.text);
        }

        ui.sprite_lockinbattle.gameObject.SetActive(!m_isStart);
        ui.sprite_lockinrank.gameObject.SetActive(!m_isStart);
        ui.sprite_lockrankdaily.gameObject.SetActive(!m_isStart);
    }

    /// <summary>
    /// Parses an H:M:S string into a DateTime on the server's current date; for example, "20:30:00"
    /// gives today at 20:30. Fewer than three parts or parts that are not numbers throw from the
    /// indexer or from int.Parse.
    /// </summary>
    private static DateTime ParseTime(string formattime)
    {
        int hour, min, secon;
        var formats = formattime.Split(':');
        hour = int.Parse(formats[0]);
        min = int.Parse(formats[1]);
        secon = int.Parse(formats[2]);
        var nowdate = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DateTime starttime = new DateTime(nowdate.Year, nowdate.Month, nowdate.Day, hour, min, secon);
        return starttime;
    }

    /// <summary>
    /// Shows the first season reward of type 5. If its reward_id is itself a card, that card's icon
    /// is shown. Otherwise the first entry of the reward package decides: a card switches to the
    /// hero picture and shows that card, and anything else shows the item icon with its quantity
    /// and a press tooltip. ReawrdInfoHero, set only for cards, is what the hero-introduce button
    /// opens.
    /// </summary>
    private void InitRewarHeroPanel()
    {
        GameObject goPicHero = GenericHelper.FindChildByName(ui.btn__reward_hero_info.gameObject, "pic_hero", true);
        GameObject goPicItem = GenericHelper.FindChildByName(ui.btn__reward_hero_info.gameObject, "pic_item", true);
        // Defaults to the item picture; only the card-in-package branch swaps in the hero picture.
        goPicHero.SetActive(false);
        goPicItem.SetActive(true);

        Card2pb.RewardPvpScoreArena[] pvpscoreArenaArray = GameInfoDatabase.FindRewardPvpScoresByType(5);

        if (pvpscoreArenaArray.Length > 0)
        {
            Card2pb.RewardPvpScoreArena pvpscoreArena = pvpscoreArenaArray[0];

            //获取随机奖励包
            List<Card2pb.RandRewardDetail> list = GameInfoDatabase.FindReward(pvpscoreArena.reward_id);

            //赛季奖励为直接显示道具信息
            Card2pb.Card card = new Card2pb.Card();

            card = GameInfoDatabase.FindCard(pvpscoreArena.reward_id);
            if (card != null)
            {
                ReawrdInfoHero = new RewardInfo(card);
                ReawrdInfoHero.RimName = "jnk";
                ui.btn__reward_hero_info.gameObject.SetActive(true);
                Icons icon = Icons.Get(ui.pgo_rewardicon);
                icon.Init(ReawrdInfoHero);
                icon.EnableCollider();

            }
            else if (list != null && list.Count > 0)
            {
                RewardInfoItem = new RewardInfo(list[0]);
                if (list[0].type == (int)RewardType.Card)
                {
                    goPicHero.SetActive(true);
                    goPicItem.SetActive(false);
                    card = GameInfoDatabase.FindCard(list[0].object_id);
                    if (card != null)
                    {
                        ReawrdInfoHero = new RewardInfo(card);
                        ReawrdInfoHero.RimName = "jnk";
                        ui.btn__reward_hero_info.gameObject.SetActive(true);
                        Icons icon = Icons.Get(ui.pgo_rewardicon);
                        icon.Init(ReawrdInfoHero);
                        icon.EnableCollider();
                    }
                }
                else
                {
                    Icons icon = Icons.Get(ui.pgo_rewardicon);
                    icon.Init(list[0]);
                    icon.TipText = list[0].object_num.ToString();
                    icon.EnableCollider();
                    UIEventListener.Get(ui.btn__reward_hero_info.gameObject).onPress = Ontips;
                
                }
            }
        }

    }

    /// <summary>
    /// Creates the tip once and reuses it afterwards; a null reward does nothing.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    private void OnBtnShowHeroIntroduce(GameObject go)
    {
        if (ReawrdInfoHero != null)
        {
            OnShowRewardCardInfo(ReawrdInfoHero);
        }
    }

    /// <summary>
    /// Builds the panel once under the UI root and reuses it until OnHeroPanelClose destroys it.
    /// The model loads in setHero while the labels are filled at once. Each of the four skill slots
    /// is tagged with its index and the reward so OnSkill can read them back. All highlights are
    /// cleared, then the slot equal to curskill is highlighted and described.
    /// </summary>
    public void OnShowRewardCardInfo(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }
        if (this.heropanel == null)
        {
            var main2dprefab = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            this.heropanel = NGUITools.AddChild(mUIRoot, main2dprefab);
        }
        heropanel.SetActive(true);

        // The card must exist: its grade, vocation and skills are read below without a null check.
        Card2pb.Card card = GameInfoDatabase.FindCard(rewardInfo.ObjectID);
        StartCoroutine(setHero(card));

        GameObject btnclose = GenericHelper.FindChildByName(heropanel, "btn_close");
        GenericHelper.NGUIOnClickSound(btnclose, OnHeroPanelClose);
        UILabel labelname = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
        labelname.text = rewardInfo.ObjectName;
        UISprite sname = GenericHelper.FindChildWidgetByName<UISprite>(labelname.gameObject, "Sprite");
        // The star sprite name comes from the grade; for example, grade 3 gives "star3".
        sname.spriteName = "star" + card.grade;
        UILabel labelturn = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
        labelturn.text = card.vocation_des().Replace('\n',' ') ;
        UILabel labeldesc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
        labeldesc.text = rewardInfo.ObjectDesc;
        for (int i = 1; i <= 4; ++i)
        {
            string skillindex = "Skill" + i;
            // A slot missing from the prefab is skipped, so the panel may fill fewer than four.
            GameObject goskillIndex = GenericHelper.FindChildByName(heropanel, skillindex, false);
            if (goskillIndex == null)
                continue;

            GameObject goSkillHighlight = GenericHelper.FindChildByName(goskillIndex, "highlight1");
            if (goSkillHighlight != null)
                goSkillHighlight.SetActive(false);

            UISprite skillIcon = GenericHelper.FindChildWidgetByName<UISprite>(goskillIndex, "skill");
            if (null == skillIcon)
            {
                Debug.LogError("ui_widget_hero_introduce.prefab can not find skill time");
                continue;
            }
            skillIcon.spriteName = "bg_1";
            TmpSkillItemOfrewardinfo skillItem = TmpSkillItemOfrewardinfo.GetItem(skillIcon.gameObject);
            skillItem.index = i;
            skillItem.reward = rewardInfo;
            GenericHelper.NGUIOnClickSound(skillIcon.gameObject, OnSkill);

            UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(goskillIndex, "icon");
            GameObject locker = GenericHelper.FindChildByName(goskillIndex, "lock");
            locker.SetActive(false);
            int id = 0;
            switch (i)
            {
                case 1:
                    id = card.skill_id_1;
                    break;
                case 2:
                    id = card.skill_id_2;
                    break;
                case 3:
                    id = card.skill_id_3;
                    break;
                case 4:
                    id = card.skill_id_4;
                    break;
            }
            // A skill id with no data hides the icon; the lock stays hidden in both cases.
            var dataInfo = SkillConfigInfo.Share().GetSkillDataInfo(id);
            if (dataInfo == null)
            {
                icon.enabled = false;
                locker.SetActive(false);
            }
            else
            {
                icon.enabled = true;
                icon.mainTexture = ResManager.LoadTexture(dataInfo.icon);
            }

            if (i == curskill)
            {
                UpdateCurSkill(i, rewardInfo);
            }
        }
    }

    /// <summary>
    /// Clears the highlight of the previously selected slot, then takes the index and reward from
    /// the tapped icon's tag and highlights that slot through UpdateCurSkill.
    /// </summary>
    private void OnSkill(GameObject go)
    {
        string skillindex = "Skill" + curskill;
        GameObject goskillIndex = GenericHelper.FindChildByName(heropanel, skillindex, false);
        if (goskillIndex == null)
            return;

        GameObject goSkillHighlight = GenericHelper.FindChildByName(goskillIndex, "highlight1");
        if (goSkillHighlight != null)
            goSkillHighlight.SetActive(false);

        TmpSkillItemOfrewardinfo skillItem = TmpSkillItemOfrewardinfo.GetItem(go);
        curskill = skillItem.index;
        RewardInfo rewardInfo = skillItem.reward;
        UpdateCurSkill(curskill, rewardInfo);
    }

    /// <summary>
    /// Resolves the skill id for slot index 1 to 4; any other index leaves the id at 0. It fills
    /// the skill name and description, or empties them when there is no data, and then highlights
    /// the slot.
    /// </summary>
    private void UpdateCurSkill(int index, RewardInfo reward)
    {
        string skillindex = "Skill" + index;
        GameObject goskillIndex = GenericHelper.FindChildByName(heropanel, skillindex, false);
        if (goskillIndex == null)
            return;

        Card2pb.Card card = GameInfoDatabase.FindCard(reward.ObjectID);
        int id = 0;
        switch (index)
        {
            case 1:
                id = card.skill_id_1;
                break;
            case 2:
                id = card.skill_id_2;
                break;
            case 3:
                id = card.skill_id_3;
                break;
            case 4:
                id = card.skill_id_4;
                break;
        }
        var dataInfo = SkillConfigInfo.Share().GetSkillDataInfo(id);
        UILabel labelname = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
        labelname.text = dataInfo != null ? dataInfo.name : string.Empty;
        UILabel labeldesc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
        string desc = dataInfo != null ? SkillDescCache.Share().GetDesc(dataInfo, 0, true) : string.Empty;
        labeldesc.text = desc;
        GameObject goSkillHighlight = GenericHelper.FindChildByName(goskillIndex, "highlight1");
        if (goSkillHighlight != null)
            goSkillHighlight.SetActive(true);
    }

    /// <summary>
    /// Destroys the model and the panel; the next open rebuilds both from the prefab.
    /// </summary>
    private void OnHeroPanelClose(GameObject go)
    {
        HideModel();
        Destroy(heropanel);
        heropanel = null;
    }

    /// <summary>
    /// Replaces any previous model, requests the model bundle, and polls at each frame end until
    /// the asset manager reports everything loaded. IsAllLoad covers every pending load, so other
    /// loads can delay this one. Only then is the model built and its Animation cached.
    /// </summary>
    IEnumerator setHero(Card2pb.Card card)
    {
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
        Card2pb.Card config = card;
        pivot = GenericHelper.FindChildByName(heropanel, "pivot3d");
        string modelStr = config.model;
        speakName = config.model;
        AssetBundleManager.Get().Load(modelStr);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        model = setConstellationModel(config, modelStr);
        m_animation = model.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
        IsFinishAni = true;
    }

    /// <summary>
    /// Spawns the model at the pivot, turned 180° around Y, and reparents it to the pivot at the
    /// local origin with a uniform scale taken from its x scale. It is put on the ngui layer. A
    /// 1×2×1 box centred one unit up gives raycasts something to hit. run_smoke is hidden and Bip01
    /// is toggled off and on.
    /// </summary>
    private GameObject setConstellationModel(Card2pb.Card config, string modelStr)
    {
        model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0f, 180f, 0f));
        float scalePlayer;
        scalePlayer = model.transform.localScale.x;
        model.transform.parent = pivot.transform;
        model.transform.localPosition = new Vector3();
        model.transform.localScale = new Vector3(scalePlayer, scalePlayer, scalePlayer);
        GenericHelper.SetLayer(model, "ngui");
        model.name = "player_model";
        BoxCollider box = model.AddComponent<BoxCollider>();
        box.size = new Vector3(1f, 2f, 1f);
        box.center = new Vector3(0f, 1f, 0f);
        GameObject runSmoke = GenericHelper.FindChildByName(model, "run_smoke", false);
        if (runSmoke != null)
            runSmoke.SetActive(false);
        GameObject bip = GenericHelper.FindChildByName(model, "Bip01", false);
        if (bip != null)
        {
            bip.SetActive(false);
            bip.SetActive(true);
        }
        return model;
    }

    /// <summary>
    /// Plays a fixed showcase sequence once: idle, then attack, skill_1, skill_2, skill_3 and run,
    /// each followed by 5 s of idle, waiting out each clip's length. IsFinishAni is false while it
    /// runs.
    /// </summary>
    IEnumerator UpdateModelDefaultAnimation()
    {
        IsFinishAni = false;
        if (model != null)
        {
            Animation ani = model.GetComponent<Animation>();
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(ani["idle"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
            if (ani != null)
                ani.CrossFade("attack");
            yield return new WaitForSeconds(ani["attack"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
            if (ani != null)
                ani.CrossFade("skill_1");
            yield return new WaitForSeconds(ani["skill_1"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
            if (ani != null)
                ani.CrossFade("skill_2");
            yield return new WaitForSeconds(ani["skill_2"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
            if (ani != null)
                ani.CrossFade("skill_3");
            yield return new WaitForSeconds(ani["skill_3"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
            if (ani != null)
                ani.CrossFade("run");
            yield return new WaitForSeconds(ani["run"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5f);
        }
        IsFinishAni = true;
    }

    /// <summary>
    /// Waits ds seconds and marks the animation finished. It then returns to idle unless the state,
    /// model or cached Animation is gone.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);
        IsFinishAni = true;
        if (this == null || model == null || m_animation == null)
            yield break;

        m_animation.CrossFade("idle");
    }

    /// <summary>
    /// Reads the first touch. On begin it raycasts from the 3D UI camera at Input.mousePosition
    /// against the player layer, up to 2000 units. While that hit holds, horizontal drag rotates
    /// the model around Y by -deltaX degrees. On release after such a drag, it plays a random clip
    /// from the table, schedules the return to idle after the clip's length and plays a random
    /// voice from 0 to 2.
    /// </summary>
    private void UpdateTouchPlayer()
    {
        bool touchBegan = false;
        bool touchEnded = false;
        float deltaX = 0f;
        Camera camera = StateManager.share.ngui_3d_camera;
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                touchBegan = true;
            }
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                touchEnded = true;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                deltaX = Input.touches[0].deltaPosition.x;
            }
        }

        if (touchBegan)
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 2000f, (int)GenericHelper.GetLayerMask("player")))
            {
                isHitModel = true;
            }
        }
        else if (touchEnded)
        {
            isHitModel = false;
            if (m_isRotateModel)
            {
                m_isRotateModel = false;
                if (model == null)
                    return;

                Animation ani = model.GetComponent<Animation>();
                // Random.value can be exactly 1, which would give 9, so the index is clamped to 8;
                // for example, 0.5 gives 4, which is "attack".
                int index = (int)(9f * UnityEngine.Random.value);
                if (index >= 9)
                    index = 8;
                string[] aniNames = new string[] { "idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A" };
                float length = ani[aniNames[index]].length;
                ani[aniNames[index]].time = 0f;
                ani.CrossFade(aniNames[index]);
                m_anitimer = length;
                // Stops every coroutine on this state before scheduling the new idle return, so
                // only the latest clip's timer runs.
                StopAllCoroutines();
                StartCoroutine(PlayModelDefaultAnimation(length));
                voiceID = UnityEngine.Random.Range(0, 3);
                SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
            }
        }

        if (isHitModel)
        {
            if (model != null)
            {
                model.transform.Rotate(new Vector3(0f, -deltaX, 0f));
            }
            m_isRotateModel = true;
        }
    }

    private void HideModel()
    {
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
    }

    /// <summary>
    /// True when the server's day of the week, as DayOfWeek's number (Sunday is 0, Saturday is 6),
    /// appears in pvp_day. For example, a Monday matches an entry of 1, and an empty list gives
    /// false.
    /// </summary>
    public static bool IsRankDayToday()
    {
        bool isRankDay = false;
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DayOfWeek today = now.DayOfWeek;
        foreach (int day in GameInfoDatabase.gameinfoConfig.pvpScoreConfig.pvp_day)
        {
            if ((int)today == day)
            {
                isRankDay = true;
            }
        }
        return isRankDay;
    }

    public static StateScoreRing share
    {
        get { return mShare; }
    }

    /// <summary>
    /// All child switches call ChangeState with the same arguments; only the target differs.
    /// </summary>
    public void ToScoreRing2()
    {
        ChangeState(mStateScoreRing2, true, null, false);
    }

    public void ToArenaMatchingRank()
    {
        ChangeState(mArenaMatchingRank, true, null, false);
    }

    public void ToTeam()
    {
        ChangeState(mStateTeam, true, null, false);
    }

    public void ToScoreDanRank()
    {
        ChangeState(mStateScoreDanRank, true, null, false);
    }

    public void ToScoreRankList()
    {
        ChangeState(mStateScoreRankList, true, null, false);
    }

    public void ToScoreDailyRank()
    {
        ChangeState(mStateScoreDailyRank, true, null, false);
    }

    /// <summary>
    /// Leaves no child screen active.
    /// </summary>
    public void ToNull()
    {
        ChangeState(null, true, null, false);
    }

    /// <summary>
    /// Creates the child screens once per enter; only ArenaMatchingRank gets this UI root as its
    /// parent. ToState then clears the current child, so the lobby starts with no child active.
    /// </summary>
    protected void AddStates()
    {
        mStateScoreRing2 = this.AddChild<StateScoreRing2>(null);
        mArenaMatchingRank = this.AddChild<ArenaMatchingRank>(mUIRoot);
        mStateTeam = this.AddChild<StateTeam>(null);
        mStateScoreDanRank = this.AddChild<StateScoreDanRank>(null);
        mStateScoreRankList = this.AddChild<StateScoreRankList>(null);
        mStateScoreDailyRank = this.AddChild<StateScoreDailyRank>(null);
        ToState();
    }

    /// <summary>
    /// Must run before Init, which dereferences ui; the component is read from the root that
    /// CreateUIRoot just made.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("uiroot_scorering");
        ui = uiroot.GetComponent<uiroot_scorering>();
    }
}
