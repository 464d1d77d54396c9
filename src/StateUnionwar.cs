/*
 * Runs the guild-war screen as a scene state that owns five child states and switches between them
 * with ChangeState. OnEnter publishes the instance through share, creates the children, loads the
 * UI prefab, and then InitUI. InitUI wires the buttons and either routes straight to a child state
 * from cached data or first asks the server for a battle update. Each frame, OnUpdate forwards to
 * the active child, may pop the end-of-battle result once, polls the server on a fixed interval,
 * and redraws the countdown and challenge-count labels from two CountdownTimers. A ranking panel
 * switches on ranktype between a per-battle guild list built from cloned rows and a weekly kill
 * list drawn by a wrap-content widget.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Card2pb;
using Pathfinding;

public class StateUnionwar : SceneState
{
    /// <summary>
    /// Seconds until the next free challenge recovers. goto_other_state_func sets it to
    /// recover_time minus (elapsed mod recover_time) and copies it into fiveTimer.
    /// </summary>
    private int recoversec;
    /// <summary>
    /// Seconds left in the battle, shown in label_time_count. It is set only while the elapsed time
    /// is still below keep_time.
    /// </summary>
    CountdownTimer endTimer = new CountdownTimer();
    /// <summary>
    /// Countdown to the next recovered challenge. Each poll resyncs it from the server's
    /// free_times_recover_time, and OnUpdate restarts it at recover_time when it reaches zero.
    /// </summary>
    CountdownTimer fiveTimer = new CountdownTimer();
    /// <summary>
    /// Accumulates frame time between server polls and is reset to zero each time a poll is sent.
    /// </summary>
    private float timedelay = 0.0f;
    /// <summary>
    /// Row clones that InitRankList adds under scroll_Grid; they are destroyed at the start of the
    /// next rebuild so that rows from old lists do not pile up.
    /// </summary>
    List<GameObject> rankitemlist = new List<GameObject>();
    private List<StateUnionwarRanklist> ranklist = new List<StateUnionwarRanklist>();
    /// <summary>
    /// 1 selects the per-battle guild list (GetRankList), 0 selects the weekly kill list
    /// (GetUnionRankRequest); UpdateItemUI swaps panels on this value.
    /// </summary>
    private int ranktype = 1;

    /// <summary>
    /// Remaining challenges, drawn into label_challangetimes. Below 5 the recovery countdown is
    /// shown, and at 0 the buy button appears.
    /// </summary>
    public int leavetime = 0;
    private int mcurrenttime = 0;

    public bool isbacktobattlepanel = false;

    /// <summary>
    /// Records whether StateUnionWarBattle's root was active when a rank child state was opened.
    /// </summary>
    public bool IsGoBackToBattlePanel = false;

    /// <summary>
    /// Set by ToPrivateChat so the next OnChat opens channel None instead of Union; OnChat clears
    /// it again.
    /// </summary>
    private bool isPrivate = false;
    /// <summary>
    /// One-shot flag: ShowBattleResult pops the result dialog only while this is true and clears it
    /// afterwards.
    /// </summary>
    private bool isShowBattleResult = false;

    /// <summary>
    /// Weekly leaderboard users; OnInitializeItem indexes into this list for every visible wrap
    /// row.
    /// </summary>
    private List<LeadBoardUser> mleadboarduserlist = new List<LeadBoardUser>();

    /// <summary>
    /// True while the help popup is open; OnBackKey does not leave the screen while it is set.
    /// </summary>
    public bool isPopUp = false;

    protected static StateUnionwar mShare;
    protected StateUnionWarBattleRank mStateUnionWarBattleRank;
    protected StateUnionWarBossRank mStateUnionWarBossRank;
    protected StateUnionBattleMain mStateUnionBattleMain;
    protected StateBattlePrepare mStateBattlePrepare;
    protected StateUnionWarPrepare mStateUnionWarPrepare;
    protected ui_union_war ui;

    public StateUnionwar() { }

    /// <summary>
    /// share is set first because InitUI's callbacks route through share. AddStates must run before
    /// InitUI, which may switch to a child state, and CreateUI must run before InitUI, which reads
    /// ui.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        AddStates();
        CreateUI();
        InitUI();
    }

    /// <summary>
    /// Undoes InitUI's side effects (lobby shown again, 3D camera hidden), clears the active child,
    /// and nulls ui so a poll response arriving later returns early.
    /// </summary>
    public override void OnLeave()
    {
        StateUnionLobby.share.Show();
        
        if (StateManager.share.ngui_3d_camera != null)
        {
            StateManager.share.ngui_3d_camera.gameObject.SetActive(false);
        }

        base.OnLeave();

        ToState();

        ui = null;
    }

    /// <summary>
    /// Leaves leavetime unchanged when there is no battle or scene. Otherwise game_time is server
    /// time minus start time in raw seconds: before the start leavetime is 0, after it leavetime is
    /// personal.times clamped at 0 (times -2 gives 0, times 3 gives 3).
    /// </summary>
    void UpdateLeaveTimes()
    {
        if(GameRuntimeData.GameUserInfo.userSociatyBattle == null)
        {
            return;
        }

        if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene == null)
        {
            return;
        }

        DateTime battleStartTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userSociatyBattle.scene.startTime);
        DateTime nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userInfo.now_server_time);

        int battleStartTime2 = GameRuntimeData.GameUserInfo.userSociatyBattle.scene.startTime;
        int nowTime2 = GameRuntimeData.GameUserInfo.userInfo.now_server_time;
        int game_time = nowTime2 - battleStartTime2;

        TimeSpan timespan = nowTime - battleStartTime;
        int game_time2 = timespan.Hours * 3600 + timespan.Minutes * 60 + timespan.Seconds;

        leavetime = game_time > 0
            ? GameRuntimeData.GameUserInfo.userSociatyBattle.personal.times > 0
                ? GameRuntimeData.GameUserInfo.userSociatyBattle.personal.times
                : 0
            : 0;
    }

    /// <summary>
    /// Expects userSociatyBattle and its scene to be non-null. The result is elapsed seconds mod
    /// recover_time (elapsed 1000, recover 300 gives 100); a recover_time of 0 makes the integer %
    /// throw DivideByZeroException.
    /// </summary>
    void UpdatefiveMinTimes()
    {
        DateTime battleStartTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userSociatyBattle.scene.startTime);
        DateTime nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userInfo.now_server_time);

        TimeSpan timespan = nowTime - battleStartTime;

        recoversec = (int)timespan.TotalSeconds % GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.recover_time;
    }

    public override void OnUpdate()
    {
        if(current)
        {
            // The active child state gets its update before this state's own work.
            current.OnUpdate();
        }

        // Called every frame, but the dialog appears at most once per arming of
        // isShowBattleResult.
        ShowBattleResult();

        timedelay += Time.deltaTime;
        // Polls the battle-update endpoint whenever the accumulated time passes
        // update_http_offset_time.
        if (timedelay > GameRuntimeData.userinfo.update_http_offset_time)
        {
            timedelay = 0.0f;
            
            var request = new SociatyBattleUpdateRequest();
            request.time = 0;
            var wwwrequest = WWWRequestHelper.SendRequest2<SociatyBattleUpdateRequest, PublicResponse>(WWWURL.SociatyBattleUpdate, request,
                delegate (PublicResponse response)
                {
                    // The response can arrive after OnLeave has nulled ui, so the callback stops
                    // here.
                    if (ui == null)
                    {
                        return;
                    }
                    UpdateMainPanel();
                    var userbattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
                    var scene = userbattle.scene;
                    if(scene != null)
                    {
                        // Scene states 0 and 2 hide the battle countdown and challenge-count
                        // labels; every other state shows them.
                        if(scene.battleState == 2 || scene.battleState == 0)
                        {
                            HideButton();
                        }
                        else
                        {
                            ShowButton();
                        }
                    }

                    // Resyncs the recovery countdown with the server's value after every poll.
                    fiveTimer.Seconds = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.free_times_recover_time;

                },
                false,
                false,
                100.0f);
        }

        // leavetime is recomputed every frame from cached battle data, so the labels below use the
        // current count.
        UpdateLeaveTimes();

        int game_time = endTimer.Seconds;
        ui.label_time_count.alpha = 1.0f;
        TimeSpan timetCount = new TimeSpan(0, 0, game_time);
        // The hh:mm:ss format shows the hours component only (0-23). For example, 3725 seconds
        // becomes 01:02:05.
        ui.label_time_count.text = string.Format("{0:hh\\:mm\\:ss}", timetCount);

        if (fiveTimer.Seconds == 0)
        {
            // Restarts the recovery countdown at recover_time so the label does not stay at
            // 00:00:00 until the next poll.
            fiveTimer.Seconds = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.recover_time;
        }

        TimeSpan time = new TimeSpan(0, 0, fiveTimer.Seconds);
        // From 5 remaining challenges upward the recovery countdown is hidden.
        if (leavetime >= 5)
        {
            ui.label_plusnotice.gameObject.SetActive(false);
        }
        else
        {
            ui.label_plusnotice.gameObject.SetActive(true);
        }

        ui.label_plusnotice.text = string.Format("{0:hh\\:mm\\:ss}", time);

        if (GameRuntimeData.GameUserInfo.userSociatyBattle != null)
        {
            // The buy button shows only when no challenges are left. The check is skipped while
            // there is no battle data.
            if (leavetime == 0)
            {
                ui.btn_addtimes.gameObject.SetActive(true);
            }
            else
            {
                ui.btn_addtimes.gameObject.SetActive(false);
            }
        }
        
        UpdateMainPanel();
    }

    /// <summary>
    /// Shows the battle-rank and boss-rank buttons and hides the general rank button; the event
    /// button stays hidden here and in HideBattleBut.
    /// </summary>
    public void ShowBattleBut()
    {
        ui.btn_event.gameObject.SetActive(false);
        ui.btn_newrank.gameObject.SetActive(true);
        ui.btn_bossrank.gameObject.SetActive(true);
        ui.btn_rank.gameObject.SetActive(false);
    }

    public void HideBattleBut()
    {
        ui.btn_event.gameObject.SetActive(false);
        ui.btn_newrank.gameObject.SetActive(false);
        ui.btn_bossrank.gameObject.SetActive(false);
        ui.btn_rank.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets the ready flag, sets the default button layout, hides the lobby, and binds the click
    /// handlers. It then routes to a child state and starts the timers, either directly from cached
    /// data or after a battle-update response.
    /// </summary>
    private void InitUI()
    {
        var userSociatyBattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        if (userSociatyBattle != null)
        {
            // Clears the readiness marker each time the screen is entered.
            userSociatyBattle.ready_for_sociaty_battle = 0;
        }

        // Same layout as HideBattleBut: only the general rank button is visible at first.
        ui.btn_event.gameObject.SetActive(false);
        ui.btn_newrank.gameObject.SetActive(false);
        ui.btn_bossrank.gameObject.SetActive(false);
        ui.btn_rank.gameObject.SetActive(true);

        StateUnionLobby.share.Hide();

        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.btn_guard.gameObject, OnBtnGotoBattlePrepare);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnRankList);
        GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnBtnBack);
        GenericHelper.NGUIOnClickSound(ui.btn_close_ranklist.gameObject, OnBtnCloseRankList);
        GenericHelper.NGUIOnClickSound(ui.btn_newrank.gameObject, OnBtnGotoNewRankList);
        GenericHelper.NGUIOnClickSound(ui.btn_event.gameObject, OnBtnGotoEvent);
        GenericHelper.NGUIOnClickSound(ui.btn_bossrank.gameObject, OnBtnGotoBossRank);

        if (StateManager.share.ngui_3d_camera != null)
        {
            StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
        }

        GenericHelper.NGUIOnClickSound(ui.btn_addtimes.gameObject, OnBtnBuyTimes);
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnChat);

        var request = new SociatyBattleUpdateRequest();
        request.time = 0;
        // Arms the result popup and refreshes the challenge count from the current battle data.
        Action main_panel_func = () =>
        {
            SetShowBattleResult();
            UpdateMainPanel();
            UpdateLeaveTimes();
        };

        // Picks the child state: battle main only when coming from the enemy list while the scene
        // state is 1, and war prepare otherwise. When an opponent exists it also sets the timers;
        // for example, keep_time 3600 and elapsed 1000 give endTimer 2600, and recover_time 300
        // gives recoversec 300 - 100 = 200.
        Action goto_other_state_func = () =>
        {
            // Reads scene without a null check, so it expects battle data with a scene whenever
            // isshowenemylist is true.
            if (GameRuntimeData.isshowenemylist && GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 1)
            {
                share.ToUnionBattleMain();
            }
            else
            {
                share.ToUnionWarPrepare();
            }

            // With no opponent, endTimer and fiveTimer keep their previous values.
            if (IsOpponentNull())
            {
                return;
            }
            var scene = GameRuntimeData.GameUserInfo.userSociatyBattle.scene;
            if (scene != null)
            {
                DateTime battleStartTime = MyTime.ConvertUnixTimeToDateTime(scene.startTime);
                DateTime nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userInfo.now_server_time);
                TimeSpan timespan = nowTime - battleStartTime;
                // Once keep_time has passed, endTimer is left untouched.
                if ((int)timespan.TotalSeconds < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.keep_time)
                {
                    endTimer.Seconds = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.keep_time - (int)timespan.TotalSeconds;
                }

                // The remainder lies between 0 and recover_time - 1, so the result lies between 1
                // and recover_time; at exactly a multiple (elapsed 900, recover 300) it is 300.
                recoversec = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.recover_time - (int)(((float)timespan.TotalSeconds) % GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.recover_time);
            }

            fiveTimer.Seconds = recoversec;

            if (recoversec == 0)
            {
                recoversec = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.recover_time;
            }

            // The labels start hidden; the next poll response shows them again unless the scene
            // state is 0 or 2.
            HideButton();
        };

        // Coming back from the enemy list, the cached data is used with no request. The popup is
        // armed only when the scene state is not 1.
        if (GameRuntimeData.isshowenemylist)
        {
            if(GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState != 1)
            {
                main_panel_func();
            }
            goto_other_state_func();
        }
        else
        {
            var wwwrequest = WWWRequestHelper.SendRequest2<SociatyBattleUpdateRequest, PublicResponse>(WWWURL.SociatyBattleUpdate, request,
            delegate (PublicResponse response)
            {
                main_panel_func();

                // State 1 needs the opponent's full info, so it is fetched first when it is
                // missing or its status is 0.
                if(userSociatyBattle.scene.battleState == 1)
                {
                    if(GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo == null || GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.status == 0)
                    {
                        var wwwrequest3 = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.SociatyBattleOppnentinfo,
                        delegate (PublicResponse r)
                        {
                            goto_other_state_func();
                        },
                        true,
                        true,
                        100.0f);
                    }
                    else
                    {
                        goto_other_state_func();
                    }
                }
                else
                {
                    goto_other_state_func();
                }
            },
            true,
            true,
            100.0f);
        }

        // The flag is cleared once the direct path has used it; a response callback that runs
        // after this line reads it as false and routes to war prepare.
        GameRuntimeData.isshowenemylist = false;
    }

    /// <summary>
    /// Returns true when the battle data, the own guild, or the opponent id (0) is missing, and
    /// false otherwise.
    /// </summary>
    bool IsOpponentNull()
    {
        var opponent = false;

        if(GameRuntimeData.GameUserInfo.userSociatyBattle == null)
        {
            return true;
        }

        if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty == null)
        {
            return true;
        }

        if(GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.opponent == 0)
        {
            return true;
        }

        return opponent;
    }

    void OnBtnBack(GameObject go)
    {
        // Hands control back by clearing the lobby's current child.
        StateUnionLobby.share.ToNull();
    }


    void OnBtnHelp(GameObject go)
    {
        isPopUp = true;

        // isPopUp stays true until the help popup's close callback clears it, which keeps the back
        // key from leaving.
        WidgetStateHelp.Create(this, MLString.mltext_GHZSM1MZ,
                i =>
                {
                    isPopUp = false;
                });
    }

    /// <summary>
    /// A pending private chat opens channel None once, and any other click opens the guild channel.
    /// </summary>
    void OnChat(GameObject go)
    {
        if(isPrivate)
        {
            isPrivate = false;
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
        }
        else
        {
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
        }
    }

    void OnBtnGotoBattlePrepare(GameObject go)
    {
        ui.btn_closeenemylist_panel.gameObject.SetActive(false);

        // The battle type must be set on the prepare state before switching to it.
        mStateBattlePrepare.mBattleType = BattleType.UnionWar;
        ToBattlePrepare();
    }

    /// <summary>
    /// Opens the ranking panel on the last-battle tab and requests its data. The two tab handlers
    /// are bound again each time the panel opens.
    /// </summary>
    void OnBtnRankList(GameObject go)
    {
        ranktype = 1;

        GetRankList();

        ui.pgo_ranklist.gameObject.SetActive(true);

        var my_union_info = GenericHelper.FindChildByName(ui.pgo_ranklist, "info_my_union", true);

        ui.pgo_scrollview_thisweek.SetActive(true);
        ui.pgo_reward_scroll_view_lastweek.SetActive(false);
        ui.pgo_last_battle_title.SetActive(true);

        var checkmark1 = GenericHelper.FindChildByName(ui.btn_last_battle.gameObject, "checkmark", true);
        var checkmark2 = GenericHelper.FindChildByName(ui.btn_this_week.gameObject, "checkmark", true);

        checkmark2.SetActive(false);
        checkmark1.SetActive(true);

        ui.widget_scoreweekrankselfitem.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.btn_this_week.gameObject, OnBtnThisWeek);
        GenericHelper.NGUIOnClickSound(ui.btn_last_battle.gameObject, OnBtnLastTime);
    }

    void OnBtnGotoNewRankList(GameObject go)
    {
        // Remembers whether the battle panel was visible before the rank child state takes over.
        IsGoBackToBattlePanel = StateUnionWarBattle.share != null && StateUnionWarBattle.share.uiroot != null 
                                && StateUnionWarBattle.share.uiroot.activeSelf;
        ToUnionWarBattleRank();
    }

    void OnBtnGotoBossRank(GameObject go)
    {
        IsGoBackToBattlePanel = StateUnionWarBattle.share != null && StateUnionWarBattle.share.uiroot != null
                                && StateUnionWarBattle.share.uiroot.activeSelf;
        ToUnionWarBossRank();
    }

    void OnBtnGotoEvent(GameObject go)
    {
    }

    void OnBtnCloseRankList(GameObject go)
    {
        ui.pgo_ranklist.gameObject.SetActive(false);
    }

    public void ToWorldChat(string message)
    {
        // Simulates a click so OnChat opens the chat panel before the message is passed on.
        ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        ChatPanelNew.Share.ToWorldChat(message);
    }

    public void ToPrivateChat(string name, long userId)
    {
        // Must be set before the simulated click so OnChat picks channel None.
        isPrivate = true;
        ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        ChatPanelNew.Share.ToPrivateChat(name, userId);
    }

    void UpdateMainPanel()
    {
        ui.label_challangetimes.text = leavetime.ToString();
    }

    void ToState()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Arms the popup only when battle data and a scene exist and the scene state is not 2.
    /// Entering the screen after the result state has been reached therefore shows no dialog.
    /// </summary>
    public void SetShowBattleResult()
    {
        isShowBattleResult = false;
        var userbattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        if (userbattle == null)
        {
            return;
        }
        var scene = userbattle.scene;
        if (scene == null)
        {
            return;
        }

        if (scene.battleState == 2)
        {
            isShowBattleResult = false;
            return;
        }

        isShowBattleResult = true;
    }

    /// <summary>
    /// While the scene state is below 2 the flag is re-armed every frame. When the state reaches 2
    /// or more, one dialog pops: winner 0 gives the tip, a winner equal to the own guild id gives
    /// the victory dialog, and any other winner gives the defeat dialog; each one passes
    /// ToMainStage as its callback.
    /// </summary>
    void ShowBattleResult()
    {
        var userbattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        if (userbattle == null)
        {
            return;
        }
        var scene = userbattle.scene;
        if (scene == null)
        {
            return;
        }

        if(scene.battleState < 2)
        {
            isShowBattleResult = true;
            return;
        }

        if(!isShowBattleResult)
        {
            return;
        }

        var windunion = scene.winner;

        if(windunion == 0)
        {
            MessageBoxMgr.instance.PopTip(
                string.Empty,
                MLString.GongHuiZhanShuangBai,
                StateMainMenu.share.ToMainStage);
        }
        else if(windunion == GameRuntimeData.GameUserInfo.userSociaty.id)
        {
            MessageBoxMgr.instance.PopDialog(
                MLString.GongHuiZhanShengLi,
                MLString.GongHuiZhanShengLi_LingJiang, MLString.Text_QuXiao, MLString.Text_QueDing, null, StateMainMenu.share.ToMainStage);
        }
        else
        {
            MessageBoxMgr.instance.PopDialog(
                MLString.GongHuiZhanShiBai,
                MLString.GongHuiZhanShiBai_LingJiang, MLString.Text_QuXiao, MLString.Text_QueDing, null, StateMainMenu.share.ToMainStage);
        }

        // Clearing the flag keeps the dialog from reopening on the next frame.
        isShowBattleResult = false;
    }

    public void OnBtnBuyTimes(GameObject go)
    {
        // UpdateAfterBuy is passed to the purchase box as its callback, so the labels are
        // refreshed after a purchase.
        CBuyItemBox buyBox = new CBuyItemBox();
        buyBox.Init(this, mUIRoot, 200020, 1, 5, UpdateAfterBuy);
        buyBox.Open();
    }

    void UpdateAfterBuy()
    {
        UpdateMainPanel();

        // Reads scene without checking userbattle, so battle data must exist when a purchase
        // completes.
        var userbattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        var scene = userbattle.scene;
        if (scene != null)
        {
            if (scene.battleState == 2 || scene.battleState == 0)
            {
                HideButton();
            }
            else
            {
                ShowButton();
            }
        }
    }

    /// <summary>
    /// Hides the battle countdown label and the challenge-count label.
    /// </summary>
    void HideButton()
    {
        ui.label_time_count.gameObject.SetActive(false);
        ui.label_challangetimes.gameObject.SetActive(false);
    }

    void ShowButton()
    {
        ui.label_time_count.gameObject.SetActive(true);
        ui.label_challangetimes.gameObject.SetActive(true);
    }

    /// <summary>
    /// Switches to the weekly kill list. The panel swap waits for the leaderboard response, which
    /// calls UpdateItemUI.
    /// </summary>
    void OnBtnThisWeek(GameObject go)
    {
        ranktype = 0;

        GetUnionRankRequest(LeadBoardKind.UnionWarKill);

        var checkmark1 = GenericHelper.FindChildByName(ui.btn_last_battle.gameObject, "checkmark", true);
        var checkmark2 = GenericHelper.FindChildByName(ui.btn_this_week.gameObject, "checkmark", true);

        checkmark2.SetActive(true);
        checkmark1.SetActive(false);
    }

    /// <summary>
    /// Switches back to the per-battle list. The panel swap happens at once, while the rows fill in
    /// when the response arrives.
    /// </summary>
    void OnBtnLastTime(GameObject go)
    {
        ranktype = 1;

        GetRankList();

        var checkmark1 = GenericHelper.FindChildByName(ui.btn_last_battle.gameObject, "checkmark", true);
        var checkmark2 = GenericHelper.FindChildByName(ui.btn_this_week.gameObject, "checkmark", true);

        checkmark2.SetActive(false);
        checkmark1.SetActive(true);

        UpdateItemUI();
    }

    /// <summary>
    /// Shows the panels for ranktype 0 or 1; any other value leaves them as they are.
    /// </summary>
    void UpdateItemUI()
    {
        var my_union_info = GenericHelper.FindChildByName(ui.pgo_ranklist, "info_my_union", true);

        if (ranktype == 0)
        {
            ui.pgo_scrollview_thisweek.SetActive(false);
            ui.pgo_reward_scroll_view_lastweek.SetActive(true);
            ui.pgo_last_battle_title.SetActive(false);
            my_union_info.SetActive(false);

            ui.widget_scoreweekrankselfitem.gameObject.SetActive(true);
        }
        else if (ranktype == 1)
        {
            ui.pgo_scrollview_thisweek.SetActive(true);
            ui.pgo_reward_scroll_view_lastweek.SetActive(false);
            ui.pgo_last_battle_title.SetActive(true);
            my_union_info.SetActive(true);

            ui.widget_scoreweekrankselfitem.gameObject.SetActive(false);
        }
    }

    // 公会排行榜
    void GetRankList()
    {
        // The per-battle guild list is always requested with is_week = 1.
        SociatyBattleRankRequest request = new SociatyBattleRankRequest();
        request.is_week = 1;

        var title = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_ranklist, "Label_mark_thisweek", true);
        if (title != null)
        {
            title.text = MLString.UnionWarWinTime;
            if (ranktype == 0)
            {
                title.text = MLString.UnionWarWinTime;
            }
            else if (ranktype == 1)
            {
                title.text = MLString.UnionWarWinTime;
            }
        }

        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<SociatyBattleRankRequest, SociatyBattleRankResponse>(WWWURL.SociatyBattleLeadBoard, request,
        delegate (SociatyBattleRankResponse response)
            {
                // A failed response leaves the current rows and own-guild row as they were.
                if (response.status)
                {
                    InitRankList(response.info);
                    InitMyRank(response.self);
                }
            },
            true,
            true,
            100.0f);
    }

    // 上周
    void GetLastWeekRank()
    {
    }

    /// <summary>
    /// A null guild name hides the own-guild row; otherwise the row is shown and filled by a
    /// StateUnionwarRanklist component added to it.
    /// </summary>
    void InitMyRank(SociatyBattleRankSociatyInfo info)
    {
        var my_union_info = GenericHelper.FindChildByName(ui.pgo_ranklist, "info_my_union", true);
        if (info.name == null)
        {
            my_union_info.SetActive(false);
            return;
        }
        my_union_info.SetActive(true);

        var scene = my_union_info.AddComponent<StateUnionwarRanklist>();
        scene.InitItem(info);
    }

    void InitRankList(List<SociatyBattleRankSociatyInfo> list)
    {
        var rank_item = GenericHelper.FindChildByName(ui.pgo_ranklist, "info_union_item", true);
        // The template row stays hidden and is only used as the source for clones.
        rank_item.SetActive(false);

        var scroll_grid = GenericHelper.FindChildByName(ui.pgo_ranklist, "scroll_Grid", true);
        if (scroll_grid == null)
            return;

        // When the grid or the list is missing, the method returns before the old rows are
        // destroyed.
        if (list == null)
        {
            return;
        }

        foreach (var item in rankitemlist)
        {
            // Rows destroyed by an earlier rebuild still sit in rankitemlist; Unity reports them
            // as null, so they are skipped.
            if (item != null)
            {
                GameObject.Destroy(item);
            }
        }

        foreach (var item in list)
        {
            GameObject go = NGUITools.AddChild(scroll_grid, rank_item);
            go.SetActive(true);
            rankitemlist.Add(go);
            var scene = go.AddComponent<StateUnionwarRanklist>();
            scene.InitItem(item);

            // Tells the UITable to lay out the new rows again.
            scroll_grid.GetComponent<UITable>().repositionNow = true;
        }

        var title = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_ranklist, "Label_mark_thisweek", true);
        if (title != null)
        {
            title.text = MLString.UnionWarWinTime;
            if (ranktype == 0)
            {
                title.text = MLString.UnionWarWinTime;
            }
            else if (ranktype == 1)
            {
                title.text = MLString.UnionWarWinTime;
            }
        }
    }

    //====// 本周直接读取
    void GetUnionRankRequest(LeadBoardKind kind)
    {
        LeadBoardRequest request = new LeadBoardRequest();
        request.kind = (int)kind;
        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<LeadBoardRequest, LeadBoardResponse>(WWWURL.getRankinglist, request,
           delegate (LeadBoardResponse response)
           {
               // Stores the users before InitRankItem binds the wrap rows to them.
               mleadboarduserlist = response.users;
               InitRankItem(response);
               UpdateItemUI();
           },
           true,
           true,
           100.0f);
    }

    /// <summary>
    /// The wrap widget's indices run from -(n-1) to 0, so negation maps them onto list positions 0
    /// to n-1 (n = 3, realIndex -2 gives entry 2). Out-of-range rows are hidden.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionKillRankItem kill = go.GetComponent<UnionKillRankItem>();
        if (kill == null)
        {
            kill = go.AddComponent<UnionKillRankItem>();
        }

        realIndex = -realIndex;
        int mleadboarduserlistcount = mleadboarduserlist.Count;
        if (realIndex < 0 || realIndex >= mleadboarduserlistcount)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }

        kill.InitItem(mleadboarduserlist[realIndex]);
    }

    void InitRankItem(LeadBoardResponse response)
    {
        // A missing response or user list hides the weekly list entirely.
        if (response == null || response.users == null)
        {
            ui.wrap_weeklist_item.gameObject.SetActive(false);
            return;
        }
        //记录信息 用于打开详细信息
        mleadboarduserlist = response.users;

        //初始化列表
        ui.wrap_weeklist_item.onInitializeItem = OnInitializeItem;
        // The negative index range makes the list scroll in the direction that OnInitializeItem's
        // negation expects.
        ui.wrap_weeklist_item.minIndex = -mleadboarduserlist.Count + 1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);

        // Resets the scroll view so rows from a previous list are redrawn.
        ui.wrap_weeklist_item.ResetScrollView();

        //初始化自己的信息
        var self_go = ui.widget_scoreweekrankselfitem;
        var scoreRankItem = self_go.AddComponent<UnionKillRankItem>();
        // Without the player's own entry, the self row stays hidden.
        if (response.own != null)
        {
            scoreRankItem.InitItem(response.own);
            self_go.SetActive(true);
        }
        else
        {
            self_go.SetActive(false);
        }
    }

    /// <summary>
    /// Rank and prepare child states handle the back key themselves. On the war-prepare child, back
    /// first closes an open ranking panel and otherwise leaves unless a popup is open. On the
    /// battle-main child, its own popup is closed first.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (mCurrent != null)
        {
            if(mCurrent.GetType() == typeof(StateBattlePrepare) 
                || mCurrent.GetType() == typeof(StateUnionWarBossRank)
                || mCurrent.GetType() == typeof(StateUnionWarBattleRank))
            {
                mCurrent.OnBackKey(leftAction, rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateUnionWarPrepare))
            {
                if(ui.pgo_ranklist.gameObject.activeSelf)
                {
                    OnBtnCloseRankList(null);
                }
                else if(!isPopUp)
                {
                    OnBtnBack(null);
                }
            }
            else if (mCurrent.GetType() == typeof(StateUnionBattleMain))
            {
                var union_battle = mCurrent as StateUnionBattleMain;

                if( union_battle.isPopUp)
                {
                    union_battle.OnBackKey(leftAction, rightAction);
                }
                else if (!isPopUp)
                {
                    OnBtnBack(null);
                }
            }
            else
            {
                Debug.Log("mCurrent:" + mCurrent.name);
            }
        }
    }

    /// <summary>
    /// Returns the instance stored by the most recent OnEnter.
    /// </summary>
    public static StateUnionwar share
    {
        get
        {
            return mShare;
        }
    }

    public void ToUnionWarBattleRank()
    {
        ChangeState(mStateUnionWarBattleRank);
    }

    public void ToUnionWarBossRank()
    {
        ChangeState(mStateUnionWarBossRank);
    }

    public void ToUnionBattleMain()
    {
        ChangeState(mStateUnionBattleMain);
    }

    public void ToBattlePrepare()
    {
        ChangeState(mStateBattlePrepare);
    }

    public void ToUnionWarPrepare()
    {
        ChangeState(mStateUnionWarPrepare);
    }

    /// <summary>
    /// Clears the active child state without leaving this state.
    /// </summary>
    public void ToNull()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Creates the five children each time the screen is entered, then clears the current child so
    /// that none is active until InitUI chooses one.
    /// </summary>
    protected void AddStates()
    {
        mStateUnionWarBattleRank = this.AddChild<StateUnionWarBattleRank>();
        mStateUnionWarBossRank = this.AddChild<StateUnionWarBossRank>();
        mStateUnionBattleMain = this.AddChild<StateUnionBattleMain>();
        mStateBattlePrepare = this.AddChild<StateBattlePrepare>();
        mStateUnionWarPrepare = this.AddChild<StateUnionWarPrepare>();

        ToState();
    }

    /// <summary>
    /// Loads the prefab and reads its ui_union_war component, which all the other UI code here
    /// dereferences.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_union_war");

        ui = uiroot.GetComponent<ui_union_war>();
    }
}
