/*
 * Runs the lobby for real-time three-slot team battles. It fetches the server's team list and lets
 * the player create, join, leave or fill a team, including inviting a friend whose card data is
 * fetched over HTTP. Once a match starts, it hands the match to the battle manager. Team requests
 * and the Team_Update and Team_Match pushes go over the socket client, which OnEnter registers and
 * OnLeave removes; card and formation data go through WWW requests. OnUpdate reads mState and the
 * one-shot flags isMatching, ClickStart and HasMatched every frame and starts the coroutines that
 * show both teams' models before switching to battle. UpdateTeamInfo repaints the team panel from
 * myTeam after each response that changes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using GameProto;
using UnityNet;
using UnityEngine;
using Color = UnityEngine.Color;

/// <summary>
/// Reached through the static share property; mShare is set in OnEnter and cleared in OnLeave, so
/// share is null while this scene is not active.
/// </summary>
public class StateRealTime : SceneState
{
    enum PvpMode
    {
        None,
        single,    //1v1
        team3v3,   //3v3
        team5v5,   //5v5
    }

    /// <summary>
    /// The five filter buttons map to these values; OnBtnHeroType uses the value to pick one of the
    /// five cached hero lists, which GetSelctCardList fills from vocation_id 1 to 4 in the order
    /// meat, physical, magic, supply.
    /// </summary>
    enum SelectHeroType
    {
        none = 0, //未选择
        all = 1, //全部英雄
        meat = 2, //肉盾英雄
        physical = 3, //物理英雄
        magic = 4, //法术英雄
        supply = 5, //辅助英雄
    }

    /// <summary>
    /// Init means a list request is pending, QueryTeamList makes the next OnUpdate fetch the list
    /// again, ShowTeamList and Team pick which panel UpdateTeamInfo shows, SyncData waits for
    /// battle data, and Battle is set just before switching scenes.
    /// </summary>
    enum State
    {
        Init,
        QueryTeamList,
        ShowTeamList,
        Team,
        SyncData,
        Battle,
    }

    PvpMode mPvpMode = PvpMode.None;

    SelectHeroType mSelectHeroType = SelectHeroType.all;

    /// <summary>
    /// Sprite names that RewawrdTypeCondition swaps between the two reward tabs: label_02 marks the
    /// selected tab, label_01 the other one.
    /// </summary>
    string label_02 = "label_02";
    string label_01 = "label_01";

    List<GameObject> mCardItemList = new List<GameObject>();
    List<GameObject> mTeamItemList = new List<GameObject>();
    List<GameObject> mFriendItemList = new List<GameObject>(); 
    List<GameObject> mRewardItemList = new List<GameObject>();
    List<Card2pb.PvpStage> mRewardList = new List<PvpStage>();

    /// <summary>
    /// World positions of the players1 to players4 anchors, captured once in OnEnter.
    /// ShowMyTeamModel moves each anchor back to its stored spot before tweening, so every match
    /// starts from the same place. Only the first three entries are read, because a team has at
    /// most three slots.
    /// </summary>
    Vector3[] MyTeamPos = new Vector3[4];

    GameObject root3d;
    Camera camera3d;

    /// <summary>
    /// -1 means no countdown. OnTeamUpdate copies the team's Countdown here and resets it to -1
    /// when the countdown is 0, when the team is gone, or when matching starts; OnTeamMatch also
    /// resets it.
    /// </summary>
    float CountDownTime = -1;

    /// <summary>
    /// One-shot flag set when matching starts, in OnTeamUpdate or StartBattle. The next OnUpdate
    /// clears it, hides the lobby panels and starts ShowMyTeamModel.
    /// </summary>
    bool isMatching = false;

	/// <summary>
	/// Set at the end of ShowEnemyTeamModel; the next OnUpdate clears it, sets mState to Battle and
	/// switches to the battle manager.
	/// </summary>
	bool HasMatched = false;

	/// <summary>
	/// Marks that the battle start was confirmed. In the SyncData state, OnUpdate waits for this
	/// flag and for TeamSyncDataHandler.IsSync before it clears the flag and shows the enemy team.
	/// </summary>
	bool ClickStart = false;

	/// <summary>
	/// Effect objects under root3d. Both are hidden on enter; ShowEnemyTeamModel turns on
	/// FxHeroMiddle2 once the enemy bundles finish loading.
	/// </summary>
	GameObject FxHeroMiddle;
	GameObject FxHeroMiddle2;

    /// <summary>
    /// Set to null whenever a fresh list is requested or the match connection is lost. The
    /// friend-invite check against other teams is skipped while it is null.
    /// </summary>
    List<Team> mTeamList = new List<Team>();
    Team myTeam = null;

    UIScrollView scrollview;
    private UIScrollView teamscrollview;
    private UIScrollView friendscrollview;
    private UIScrollView rewardscrollview;

    /// <summary>
    /// Slot (1 to 3) last tapped on the team panel; the hero filter buttons pass it on to
    /// OnBtnHeroType.
    /// </summary>
    int mTeamAddPos = 0;
    /// <summary>
    /// Minimum level for a team this player creates. TeamLevelSet keeps it in 0..80, and CreateTeam
    /// sends it as MinLevel.
    /// </summary>
    int EnterTeamLimit = 0;

    /// <summary>
    /// Slot of the local player, set by UpdateTeamInfo: 1 is Leader, 2 is Member1, 3 is Member2. It
    /// stays 0 until the player is found in a team.
    /// </summary>
    int mTeamPosition = 0;
    /// <summary>
    /// Team position sent with Team_Invite. Only the leader's invite buttons set it, to the slot
    /// number minus one.
    /// </summary>
    int mInvitePosition = 0;

    /// <summary>
    /// Hero card shown in the lineup panel and the user card the player picked there; the confirm
    /// button sends mReplaceUcd for the player's own slot.
    /// </summary>
    Card mReplaceHero = null;
    UserCardData mReplaceUcd = null;

    /// <summary>
    /// Hero lists behind the filter buttons, rebuilt by GetSelctCardList each time the lineup panel
    /// opens; the four filtered lists are subsets of allherolist.
    /// </summary>
    List<UserCardData> allherolist = new List<UserCardData>();
    List<UserCardData> meatherolist = new List<UserCardData>();
    List<UserCardData> physicherolist = new List<UserCardData>();
    List<UserCardData> magicherolist = new List<UserCardData>();
    List<UserCardData> supplyherolist = new List<UserCardData>();

    /// <summary>
    /// Spawned team and enemy models, plus the bundle names they came from. ClearTeamSource and
    /// ShowMyTeamModel unload those bundles by name after destroying the objects.
    /// </summary>
    List<GameObject> MyTeamModelList = new List<GameObject>();
    List<string> myTeamModelNames = new List<string>();
    List<GameObject> EnemyModelList = new List<GameObject>();
    List<string> enemyModelNames = new List<string>();

    /// <summary>
    /// 1-based index of the highlighted skill slot in the lineup panel. It is kept when the player
    /// switches heroes, so the same slot stays selected.
    /// </summary>
    int curskill = 1;

    RealChatScroll chatscroll = null;

    State mState;

    HeroModel mHeroModel;
    HeroModel mHeroModel2;
    HeroModel mHeroModel3;
    GameObject mUIRoot3D;
    GameObject mUIRoot3D2;
    GameObject mUIRoot3D3;

    GameObject mTeamItem;
    TStateNetworkWaiting waiting;
    protected MatchStore mMatchStore;

    public bool isPopUp;

    protected static StateRealTime mShare;
    protected uiroot_realtime3v3 ui;

    public static StateRealTime share
    {
        get { return mShare; }
    }

    /// <summary>
    /// Order matters here. ClearTeamSource drops models left from an earlier visit, CreateUI must
    /// run before any ui lookup, and root3d must exist before its anchors and camera are read.
    /// GetTeamList runs last, because its callback paints panels that need the handlers and labels
    /// set up above.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        popErrorDialog = false;
		HasMatched = false;
        CountDownTime = -1;

        ClearTeamSource();

        CreateUI();

        mTeamItem = GenericHelper.FindChildByName(ui.gameObject, "TeamItem", true);
        var grid_rank_scroll = GenericHelper.FindChildByName(ui.gameObject, "ScrollViewLineSet", true);
        scrollview = grid_rank_scroll.GetComponent<UIScrollView>();

        var grid_team_scroll = GenericHelper.FindChildByName(ui.gameObject, "ScrollView_Team", true);
        teamscrollview = grid_team_scroll.GetComponent<UIScrollView>();

        var grid_friend_scroll = GenericHelper.FindChildByName(ui.gameObject, "FriendScrollView", true);
        friendscrollview = grid_friend_scroll.GetComponent<UIScrollView>();

        var grid_reward_scroll = GenericHelper.FindChildByName(ui.gameObject, "Scroll_View_Reward", true);
        rewardscrollview = grid_reward_scroll.GetComponent<UIScrollView>();

        ui.label_join_level_limit.text = EnterTeamLimit.ToString();

        // The 3D stage is parented under the shared 3D NGUI root at the world origin. Team and
        // enemy models are attached below it, so destroying it in OnLeave also removes them.
        GameObject root3dpb = ResManager.LoadNGUIRes("ui_new/ui_arena_matching_3d");
        root3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, root3dpb);
        root3d.transform.position = Vector3.zero;

        // Copies anchor positions by index: players3, for example, is stored in MyTeamPos[2]. A
        // missing anchor falls back to the origin.
        for (int i = 1; i <= 4; i++)
        {
            GameObject posobj = GenericHelper.FindChildByName(root3d, "players" + i, false);
            if (posobj != null)
            {
                var pos = posobj.transform.position;
                MyTeamPos[i-1] = new Vector3(pos.x, pos.y, pos.z);
            }
            else
            {
                MyTeamPos[i-1] = new Vector3(0,0,0);
            }
        }

        GameObject cam3dpb = GenericHelper.FindChildByName(root3d, "Camera3D", true);
        camera3d = cam3dpb.GetComponent<Camera>();
        camera3d.transform.eulerAngles = new Vector3(18, 180, 0);
        camera3d.gameObject.SetActive(true);

        FxHeroMiddle = GenericHelper.FindChildByName(root3d, "fx_transmit_loop", false);
        FxHeroMiddle2 = GenericHelper.FindChildByName(root3d, "fx_transmit_once1", false);
        FxHeroMiddle.SetActive(false);
        FxHeroMiddle2.SetActive(false);

        // A plain loading screen is created only when no door loading screen is up;
        // ShowMyTeamModel clears it once the team models appear.
        if (LoadingUI_Door.Instance == null)
        {
            LoadingUI.Create(false);
        }

        // Each press moves the join level limit by one, clamped to 0..80 by TeamLevelSet.
        GenericHelper.NGUIOnClickSound(ui.btn_addlevel.gameObject, (go)=> {
            TeamLevelSet(true);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_sublevel.gameObject, (go) => {
            TeamLevelSet(false);
        });
		GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_home_back.gameObject, OnBtnBack);
        GenericHelper.NGUIOnClickSound(ui.btn_real_help.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.btn_team_create.gameObject, OnBtnHomeLimit);
        GenericHelper.NGUIOnClickSound(ui.btn_team_refresh.gameObject, (go) => {
            GetTeamList();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_setcancel.gameObject, OnBtnHomeLimit);
        GenericHelper.NGUIOnClickSound(ui.btn_setok.gameObject, TeamHomeLimitConfirm);
        GenericHelper.NGUIOnClickSound(ui.btn_leave_team.gameObject, (go) => {
            OnBtnLeaveTeam();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_start_battle.gameObject, OnBtnTeamStartBattle);
        GenericHelper.NGUIOnClickSound(ui.btn_selectback.gameObject, OnBtnHeroSelectBack);
        GenericHelper.NGUIOnClickSound(ui.btn_myline_back.gameObject, (go) => {
            OnBtnLineSelectBack();
        });
        // Confirms the picked hero for the local player's own slot; ReplaceTeamHero returns early
        // when no hero was picked.
        GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, (go) => {
            ReplaceTeamHero(mReplaceUcd, mTeamPosition);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_friend_back.gameObject, (go) => {
            OnBtnFriendBack();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_real_reward.gameObject, OnBtnRealReward);
        GenericHelper.NGUIOnClickSound(ui.btn_team_reward.gameObject, OnBtnRealReward);
        GenericHelper.NGUIOnClickSound(ui.btn_info_close.gameObject, OnBtnRealReward);
        GenericHelper.NGUIOnClickSound(ui.btn_rank_reward.gameObject, (go) => {
            OnBtnRewardType(1);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_battle_reward.gameObject, (go) => {
            OnBtnRewardType(2);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_share.gameObject, (go) => {
            OnBtnShare();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnBtnChat);
        GenericHelper.NGUIOnClickSound(ui.btn_team_store.gameObject, OnBtnStore);
        // The shop is a child state created once per visit and entered through ChangeState;
        // OnBackKey forwards the back key to it while it is current.
        mMatchStore = AddChild<MatchStore>(null);

        // Only slots 2 and 3 have invite buttons and call with invite set to true. Tapping a
        // slot's hero pivot passes false, which opens the lineup only for the player's own slot.
        GenericHelper.NGUIOnClickSound(ui.btn_invite2.gameObject, (go) =>
        {
            OnBtnSelectTeamHero(2, true);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_invite3.gameObject, (go) =>
        {
            OnBtnSelectTeamHero(3, true);
        });
        GenericHelper.NGUIOnClickSound(ui.pgo_pivot.gameObject, (go) =>
        {
            OnBtnSelectTeamHero(1);
        });
        GenericHelper.NGUIOnClickSound(ui.pgo_pivot2.gameObject, (go) =>
        {
            OnBtnSelectTeamHero(2);
        });
        GenericHelper.NGUIOnClickSound(ui.pgo_pivot3.gameObject, (go) =>
        {
            OnBtnSelectTeamHero(3);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_hero_all.gameObject, (go) =>
        {
            OnBtnHeroType(SelectHeroType.all, mTeamAddPos);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_hero_meat.gameObject, (go) =>
        {
            OnBtnHeroType(SelectHeroType.meat, mTeamAddPos);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_hero_physic.gameObject, (go) =>
        {
            OnBtnHeroType(SelectHeroType.physical, mTeamAddPos);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_hero_magic.gameObject, (go) =>
        {
            OnBtnHeroType(SelectHeroType.magic, mTeamAddPos);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_hero_supply.gameObject, (go) =>
        {
            OnBtnHeroType(SelectHeroType.supply, mTeamAddPos);
        });

        // These three registrations are paired with the removals in OnLeave.
        ClientManager.Get.AddLostEvent(OnConnectionLost);
        ClientManager.Get.AddCallback("Team_Update", OnTeamUpdate);
        ClientManager.Get.AddCallback("Team_Match", OnTeamMatch);

        ui.label_player_replace1.text = MLString.RealTimeRepalceClick;
        ui.label_player_replace2.text = MLString.RealTimeRepalceClick;
        ui.label_player_replace3.text = MLString.RealTimeRepalceClick;
        ui.label_home_title.text = MLString.RealTimeTeamHomeTitle;
        ui.label_teamhome_name.text = MLString.RealTimeTeamHome;
        ui.label_teamhome_leader.text = MLString.RealTimeTeamLeader;
        ui.label_teamhome_member.text = MLString.RealTimeTeamMember;
        ui.label_team_reward.text = MLString.Text_JiangLi;
        ui.label_noteamtip.text = MLString.RealTimeNoTeamTip;
        ui.label_team_battle_time.text = string.Empty;
        ui.label_share.text = MLString.RealTimeTeamShareName;
        ui.label_rank_reward.text = MLString.RealTime_Degree;
        ui.label_battle_reward.text = MLString.RealTime_Bettle;
        ui.label_real_reward.text = MLString.Text_JiangLi;
        
        ui.label_wait_player1.text = MLString.RealWaitPlayer;
        ui.label_wait_player2.text = MLString.RealWaitPlayer;
        ui.label_wait_player3.text = MLString.RealWaitPlayer;

        ui.label_hero_all.text = MLString.TextLineAll;
        ui.label_hero_meat.text = MLString.TextLineMeat;
        ui.label_hero_physic.text = MLString.TextLinePhysic;
        ui.label_hero_magic.text = MLString.TextLineMagic;
        ui.label_hero_supply.text = MLString.TextLineSupply;
        ui.label_confirm.text = MLString.Text_QueDing;
        ui.label_hero_type.text = MLString.TextLineAll;
        ui.label_team_store.text = MLString.RealTimeShop;
        ui.label_team_refresh.text = MLString.Refresh_All;
        ui.label_team_create.text = MLString.RealTimeCreateTeam;
        ui.label_join.text = MLString.RealTimeJoinTeam;
        // The chat scroll is ticked every frame from OnUpdate.
        chatscroll = RealChatScroll.Attach(ui.pgo_chat_info, 3);
        chatscroll.SetChatPanel(ChatPanelNew.Share);

        // Clears team state before the first request; GetTeamList resets the same fields again.
        mState = State.Init;
        mTeamList = null;
        myTeam = null;

        GetTeamList();                

        WidgetStateAdventureMenu.SetActive(false);
    }

    /// <summary>
    /// Server push carrying the whole current team. A null team means the player no longer has one,
    /// and the lobby reloads the list.
    /// </summary>
    void OnTeamUpdate(NetPacket packet)
    {
        Debug.Log("OnTeamUpdate");
        // A packet that can't be parsed is ignored, and the current team stays as it was.
        TeamResponse response = ClientManager.ParseStream<TeamResponse>(packet);
        if (response == null)
        {
            return;
        }

        myTeam = response.Team;
        if (myTeam == null)
        {
            CountDownTime = -1;
            GetTeamList();
            return;
        }

        // When StartBattle is 1, the team has entered matching. The code marks the start as
        // confirmed, clears the countdown and sets isMatching so the next frame shows the team
        // models. A waiting dialog opens if none is up, and stale sync data is cleared before the
        // match response arrives.
        if (myTeam.StartBattle == 1)
        {
            ClickStart = true;
            CountDownTime = -1;
            isMatching = true;
            if(waiting == null)
                waiting = TStateNetworkWaiting.Create("Matching...");
            TeamSyncDataHandler.Clear();
        }
        else if (myTeam.StartBattle == 0)
        {
            // A team Countdown of 10 becomes CountDownTime 10, while 0 maps to -1, meaning no
            // countdown.
            if (myTeam.Countdown == 0)
                CountDownTime = -1;
            else
                CountDownTime = myTeam.Countdown;
        }

        UpdateTeamInfo();
    }

    /// <summary>
    /// Second half of matching. On success, it stores the room and side in BattleStatus, starts
    /// team sync with both teams, and requests this player's battle card data; after that, OnUpdate
    /// waits for the sync to finish.
    /// </summary>
    void OnTeamMatch(NetPacket packet)
    {
        MatchResponse response = ClientManager.ParseStream<MatchResponse>(packet);
        if (response == null)
        {
            return;
        }

        // On a lost match connection, the lobby resets to Init and drops the waiting dialog. If
        // the popErrorDialog guard is already set, it stops there.
        if (response.LostConnection)
        {
            mState = State.Init;
            mTeamList = null;
            myTeam = null;
            if(waiting != null)
            {
                waiting.DestroyMe();
                waiting = null;
            }
            if (popErrorDialog) return;//1v1 和 3v3 共用同一提示

            popErrorDialog = true;
            // The tip's callback clears the guard and reloads the team list, so only one tip shows
            // until the player dismisses it.
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00051, () =>
            {
                popErrorDialog = false;
                GetTeamList();
            });

            return;
        }

        CountDownTime = -1;

        // From here OnUpdate checks each frame for TeamSyncDataHandler.IsSync and ClickStart
        // before revealing the enemy team.
        mState = State.SyncData;
        
        TeamSyncDataHandler.Init(myTeam, response.EnemyTeam);
        BattleStatus.isRealtime = true;
        BattleStatus.RoomID = response.RoomID;
        BattleStatus.TeamNo = response.TeamNo;	// 我方是1队还是2队   1代表1队   2代表2队

        Debug.Log("OnTeamMatch: TeamNo = " + response.TeamNo);
        // The player's own card properties are fetched over HTTP; GetUserCardInfoCallback runs the
        // response through BattleManager.share.JsonResponse and passes it to OnPvp.
        BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
        request.type = "18";//real3v3
        request.enemy_id = 1;
        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, request, GetUserCardInfoCallback);
    }

    void GetUserCardInfoCallback(BattleCardsPropertyResponse response)
    {
        response = BattleManager.share.JsonResponse(response);
        OnPvp(response);
    }

    /// <summary>
    /// Feeds the card data response into TeamSyncDataHandler. A null response is logged and ends
    /// here, with the state left at SyncData.
    /// </summary>
    void OnPvp(BattleCardsPropertyResponse response)
    {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }

        GameRuntimeData.currentStage = 9999;
        BattleStatus.battleType = BattleType.RealTime3v3;
        TeamSyncDataHandler.Sync(response);
        // Only the captain syncs data for other slots: the enemy when it is a robot, and a pending
        // invited friend.
        if(TeamSyncDataHandler.IsCaptain(GameRuntimeData.userinfo.id))
        {
            if(TeamSyncDataHandler.EnemyIsRobot())
            {
                GameRuntimeData.currentPVP = response.enemy_id;

                TeamSyncDataHandler.SyncEnemy(response);
            }

            if (friendData != null)
            {
                TeamSyncDataHandler.SyncFriend(friendData.SyncData);
            }
        }

        // Story enemy and buff lists stay null when the response has no storyProperty and are
        // passed on as null.
        List<EnemyProperty> storyEnemys = null;
        List<EnemyProperty> storyBuffs = null;
        if (response.storyProperty != null)
        {
            storyEnemys = response.storyProperty.rewardEnemyProperty;//新增key 如果为null，需要在BattleLogic手动检车来兼容老版服务端
            storyBuffs = response.storyProperty.randomBuffEnemyProperty;
        }
        TeamSyncDataHandler.UpdateData(GameRuntimeData.userinfo.id, GameRuntimeData.userinfo.nickname, response.myProperty, storyEnemys, storyBuffs);
        // The pending friend is dropped once its sync data has been used, so a later match doesn't
        // reuse it.
        if (friendData != null)
        {
            friendData = null;
        }
    }

    /// <summary>
    /// Full lobby reload. It shows a waiting dialog, resets state to Init with no team, and asks
    /// the server for the team list; GetListCallback finishes the work.
    /// </summary>
    void GetTeamList()
    {
        waiting = TStateNetworkWaiting.Create("Connecting...");

        mState = State.Init;
        mTeamList = null;
        myTeam = null;

        TeamGetListRequest request = new TeamGetListRequest();
        ClientManager.Get.SendStream2<TeamGetListRequest, List<Team>>("Team_GetList", request, GetListCallback);
    }

    /// <summary>
    /// Rebuilds the team list rows, finds the team that contains the local player, chooses Team or
    /// ShowTeamList, and repaints.
    /// </summary>
    void GetListCallback(List<Team> teamList)
    {
        if(waiting != null)
        {
            waiting.DestroyMe();
            waiting = null;
        }
        mTeamList = teamList;

        // Old rows are destroyed first, so each reload shows only the latest list.
        if (mTeamItemList.Count > 0)
        {
            foreach(GameObject go in  mTeamItemList)
            {
                if (go != null)
                {
                    Destroy(go.gameObject);
                }
            }
            mTeamItemList.Clear();
        }

        // A null or empty list shows the no-team tip, and nothing is built.
        if (mTeamList == null || mTeamList.Count <= 0)
        {
            mState = State.ShowTeamList;
            ui.label_noteamtip.gameObject.SetActive(true);
        }
        else
        {
            ui.label_noteamtip.gameObject.SetActive(false);
                    
            foreach (Team team in teamList)
            {
                // Only teams of type 1, the type CreateTeam sends, are listed or checked for
                // membership.
                if (team.TeamType != 1)
                    continue;

                // When more than one listed team contains the player, the last one in the list
                // becomes myTeam.
                if (IsMember(team.Leader) || IsMember(team.Member1) || IsMember(team.Member2))
                {
                    myTeam = team;
                }
                
                GameObject temobj = NGUITools.AddChild(ui.grid_team.gameObject, mTeamItem);
                RealTimeTeamItem.Attach(temobj).InitItem(team, OnClickJoin);
                mTeamItemList.Add(temobj);
            }
            ui.grid_team.repositionNow = true;
        }

        // Having a team switches the panel to the team view; otherwise the team list stays.
        if (myTeam == null)
        {
            mState = State.ShowTeamList;           
        }
        else
        {
            mState = State.Team;
        }

        UpdateTeamInfo();
    }

    /// <summary>
    /// Checks whether a slot holds the local player. Friend slots never count, even when their
    /// UserID equals the player's id.
    /// </summary>
    bool IsMember(Member member)
    {
        if (member == null)
            return false;

        if (member.IsFriend)
            return false;

        return member.UserID == GameRuntimeData.userinfo.id;
    }

    /// <summary>
    /// Refreshes mTeamList in the background without a waiting dialog, state change or repaint. The
    /// reply arrives asynchronously, so callers go on with the old list.
    /// </summary>
    void RefreshTeamList()
    {
        TeamGetListRequest request = new TeamGetListRequest();
        ClientManager.Get.SendStream2<TeamGetListRequest, List<Team>>("Team_GetList", request, (List<Team> list) =>
        {
            mTeamList = list;
        });
    }

    /// <summary>
    /// Coroutine that shows the local team walking in once matching starts. It drops previous
    /// models and bundles, loads the bundles for each filled slot, waits until all loads finish,
    /// places each model on its anchor running, tweens the anchors forward for one second, then
    /// switches every model to idle.
    /// </summary>
    private IEnumerator ShowMyTeamModel()
    {
        foreach (GameObject go in MyTeamModelList)
        {
            if (go != null)
            {
                Destroy(go);
            }
        }
        MyTeamModelList.Clear();
        foreach(string modelName in myTeamModelNames)
        {
            AssetBundleManager.Get().UnloadAllLoadedObjects(modelName, true);
        }
        myTeamModelNames.Clear();

        // Cards are collected in slot order, skipping empty slots. If Member1 is empty and Member2
        // is filled, Member2's card lands on the second anchor.
        List<Card> cardlist = new List<Card>();
        if (myTeam != null)
        {
            if(myTeam.Leader != null)
            {
                Card scard = GameInfoDatabase.FindCard(myTeam.Leader.CardID);
                cardlist.Add(scard);
            }
            if (myTeam.Member1 != null)
            {
                Card scard = GameInfoDatabase.FindCard(myTeam.Member1.CardID);
                cardlist.Add(scard);
            }
            if (myTeam.Member2 != null)
            {
                Card scard = GameInfoDatabase.FindCard(myTeam.Member2.CardID);
                cardlist.Add(scard);
            }
        }

        if (cardlist.Count > 0)
        {
            foreach (Card card in cardlist)
            {
                AssetBundleManager.Get().Load(card.model, null);
            }
        }

        // Polls once per frame until the asset bundle manager reports every pending load done,
        // including loads started elsewhere.
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
            
        List<GameObject> modelList = new List<GameObject>();
        List<GameObject> positionList = new List<GameObject>();
        Animation m_animation = null;

        // Card i uses anchor players(i+1), reset to MyTeamPos[i], and tweens to the target object
        // player(i+1); the second card, for example, moves players2 to player2. A missing anchor
        // or target skips that card.
        for(int i = 0; i < cardlist.Count; i++)
        {
            int cardIndex = i+1;
            Card myTeamCard = cardlist[i];
            GameObject modelobj = GenericHelper.FindChildByName(root3d, "players" + (cardIndex), false);
            if (modelobj == null)
                continue;
            Vector3 modelpos = MyTeamPos[i];
            modelobj.transform.position = new Vector3(modelpos.x, modelpos.y, modelpos.z);
            GameObject positionobj = GenericHelper.FindChildByName(root3d, "player" + cardIndex, false);
            if (positionobj == null)
                continue;

            string modelname = myTeamCard.model;
            // The model is created without unloading its bundle, so its name is recorded for the
            // unload in ClearTeamSource or on the next run of this coroutine.
            GameObject model = BasePlayer.CreateAnimatedModelWithoutUnLoadBundle(modelname, Vector3.zero, Vector3.zero);
            if(model == null)
            {
                continue;
            }

            myTeamModelNames.Add(modelname);
            GameObject gContainer = GenericHelper.FindChildByName(modelobj, "player_g1", true);
            gContainer.SetActive(true);

            m_animation = model.gameObject.GetComponent<Animation>();
            model.transform.parent = modelobj.transform;
            model.transform.localPosition = Vector3.zero;
            model.transform.localEulerAngles = Vector3.zero;
            MyTeamModelList.Add(model);
            GameObject runSmoke = GenericHelper.FindChildByName(model, "run_smoke", false);
            if (runSmoke != null)
            {
                runSmoke.SetActive(false);
            }

            GenericHelper.SetLayer(model, "player");
            m_animation.CrossFade("run");

            modelList.Add(modelobj);
            positionList.Add(positionobj);
        }

        // Tweens start only after all models are created, so the team moves together.
        int count = modelList.Count;
        for(int i = 0; i < count; i++)
        {
            MoveMyTeam(modelList[i], positionList[i]);
        }

        // The 3D camera is switched on and the loading screen cleared only once the models are in
        // place.
        camera3d.gameObject.SetActive(true);
        LoadingUI.Clear();
        // The one-second wait matches the one-second tween, so each model switches to idle when it
        // arrives.
        yield return new WaitForSeconds(1);
        foreach (GameObject go in MyTeamModelList)
        {
            if (go != null)
            {
                m_animation = go.GetComponent<Animation>();
                m_animation.CrossFade("idle");
            }
        }
    }

    /// <summary>
    /// Coroutine that shows the enemy team. It loads each card's bundle, plays the transmit
    /// effects, creates a hidden model on each enemy anchor, reveals them all after a second, and
    /// after one more second sets HasMatched so OnUpdate enters battle.
    /// </summary>
    private IEnumerator ShowEnemyTeamModel(List<Card> cardlist)
    {
        List<Card> enemycardlist = cardlist;
        if (enemycardlist != null && enemycardlist.Count > 0)
        {
            foreach (Card ucard in enemycardlist)
            {
                Card scard = GameInfoDatabase.FindCard(ucard.id);
                if (scard == null)
                {
                    continue;
                }
                AssetBundleManager.Get().Load(scard.model, null);
            }
        }

        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }

        // The transmit effect turns on as soon as all enemy bundles are loaded, half a second
        // before the models are created.
        if (FxHeroMiddle2)
        {
            FxHeroMiddle2.SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (FxHeroMiddle2)
        {
            FxHeroMiddle.SetActive(false);
        }

        // Card i goes to anchor enemy(i+1). Null cards and missing anchors are skipped, but later
        // cards keep their own index, so each enemy stays in its list position.
        for (int i = 0; i < enemycardlist.Count; i++)
        {
            int cardIndex = i+1;
            Card emyurCard = enemycardlist[i];
            if (emyurCard == null)
                continue;
            GameObject posobj = GenericHelper.FindChildByName(root3d, "enemy" + (cardIndex), false);
            if (posobj == null)
                continue;
            GameObject containerObj = GenericHelper.FindChildByName(posobj, "fx_transmit_once2", true);
            if (containerObj)
            {
                containerObj.SetActive(true);
            }

            // Enemy models are created from the passed card's model name, not the database card
            // looked up above for loading.
            GameObject model = BasePlayer.CreateAnimatedModel(emyurCard.model, emyurCard.model, string.Empty,
                                                              Vector3.zero, Vector3.zero, null);
            if (model == null)
            {
                continue;
            }

            EnemyModelList.Add(model);
            enemyModelNames.Add(emyurCard.model);

            model.transform.parent = posobj.transform;
            model.transform.localPosition = Vector3.zero;
            model.transform.localEulerAngles = Vector3.zero;

            GenericHelper.SetLayer(model, "player");

            // Models are created hidden and shown together after the wait below.
            model.SetActive(false);
        }

        yield return new WaitForSeconds(1);

        foreach (GameObject go in EnemyModelList)
        {
            if (go != null)
            {
                go.SetActive(true);
            }
        }

        yield return new WaitForSeconds(1);

        // After loading, HasMatched is set about 2.5 seconds later: 0.5 for the effect, then 1
        // before the reveal and 1 after it.
        HasMatched = true;
    }

    /// <summary>
    /// Destroys every spawned team and enemy model and unloads their bundles by recorded name,
    /// leaving all four lists empty.
    /// </summary>
    void ClearTeamSource()
    {
        foreach (GameObject go in MyTeamModelList)
        {
            if (go != null)
            {
                Destroy(go);
            }
        }
        MyTeamModelList.Clear();
        foreach (string modelName in myTeamModelNames)
        {
            AssetBundleManager.Get().UnloadAllLoadedObjects(modelName, true);
        }
        myTeamModelNames.Clear();

        foreach (GameObject go in EnemyModelList)
        {
            if (go != null)
            {
                Destroy(go);
            }
        }
        EnemyModelList.Clear();

        foreach (string modelName in enemyModelNames)
        {
            AssetBundleManager.Get().UnloadAllLoadedObjects(modelName, true);
        }
        enemyModelNames.Clear();
    }

    /// <summary>
    /// Moves the anchor in world space to the target's position over one second at a constant
    /// speed.
    /// </summary>
    void MoveMyTeam(GameObject go, GameObject endposition)
    {
        iTween.MoveTo(go, iTween.Hash("position", endposition.transform.position, "islocal", false, "time", 1f, "EaseType", iTween.EaseType.linear));
    }

    /// <summary>
    /// Join handler for a team row. A team with any empty slot can be joined if the player meets
    /// its minimum level; a full team only shows the join-condition tip.
    /// </summary>
    public void OnClickJoin(GameProto.Team team)
    {
		if (team == null)
		{
			return;
		}
		if (team.Leader == null || team.Member1 == null || team.Member2 == null)
		{
        if (GameRuntimeData.userinfo.level < team.MinLevel)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeMemberLevelLack);
            return;
        }

        Join(team.ID);
		}
		else
		{
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeJoinConditionTip);
            return;
		}


    }

    /// <summary>
    /// Leaves to the main stage menu, hides its hero, reopens the PVP mode widget when the main
    /// menu exists, and clears any door loading screen.
    /// </summary>
    void OnBtnBack(GameObject go)
    {
        WidgetStateAdventureMenu.SetActive(true);

		StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
		if (StateMainStage.share != null)
			StateMainStage.share.HideHero();

        WidgetStateAdventureMenu.SetActive(true);
		if (StateMainMenu.share != null)
			WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, null);

		if (LoadingUI_Door.Instance != null)
			LoadingUI_Door.Clear();
	}

    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.mltext_1SSDZWSS);
    }

    void OnBtnStore(GameObject go)
    {
		// Tells the shop to return to the match lobby before switching to it.
		mMatchStore.setfrom(StateBaseShop.ShopBackState.StateMatch);
		ChangeState(mMatchStore);
    }

    /// <summary>
    /// Steps the join level limit by one and clamps it: at 80, add leaves 80; at 0, subtract leaves
    /// 0; at 5, subtract gives 4. The label is refreshed in every case.
    /// </summary>
    void TeamLevelSet(bool isadd = false)
    {
        if(isadd)
        {
            if (EnterTeamLimit >= 80)
                EnterTeamLimit = 80;
            else
                EnterTeamLimit += 1;
        }
        else
        {
            if (EnterTeamLimit <= 0)
                EnterTeamLimit = 0;
            else
                EnterTeamLimit -= 1;
        }
		ui.label_join_level_limit.text = EnterTeamLimit.ToString();
    }

    /// <summary>
    /// Both the create button and the confirm button of the level panel create a team at once with
    /// the current limit.
    /// </summary>
    void TeamHomeLimitConfirm(GameObject go)
    {
        CreateTeam();
    }

    void OnBtnHomeLimit(GameObject go)
    {
        CreateTeam();
    }

    /// <summary>
    /// Resets the friend list scroll and toggles the friend invite panel, so the same call opens or
    /// closes it.
    /// </summary>
    void OnBtnFriendBack()
    {
        
        friendscrollview.ResetPosition();
        if (ui.pgo_friend_invite.activeSelf)
        {
            ui.pgo_friend_invite.SetActive(false);
        }
        else
        {
            ui.pgo_friend_invite.SetActive(true);
        }
    }

    void OnBtnHomeBack(GameObject go)
    {
        if (ui.pgo_team_home.activeSelf)
        {
            ui.pgo_team_home.SetActive(false);
        }
        else
        {
            ui.pgo_team_home.SetActive(true);
        }
    }

    /// <summary>
    /// Posts the team share message with the team's Seq and the player's nickname to the system
    /// chat. The success float text shows only when chat_pause is not 1.
    /// </summary>
    void OnBtnShare()
    {
        string content = string.Format(MLString.RealTimeShareContent, myTeam.Seq, GameRuntimeData.userinfo.nickname);
        ChatPanelNew.Share.ToSystemChat(content);

        if (GameRuntimeData.userinfo.chat_pause != 1)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.friendsharesuccess);
        }
    }

    /// <summary>
    /// Opens the chat panel: on the no-channel view after a private-chat request, otherwise on the
    /// system channel.
    /// </summary>
    void OnBtnChat(GameObject go)
    {
        if (isPrivate)
        {
            isPrivate = false;
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
        }
        else
        {
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.System);
        }
    }

    /// <summary>
    /// Set by ToPrivateChat just before it simulates a chat button click, and cleared by OnBtnChat.
    /// </summary>
    private bool isPrivate = false;

    /// <summary>
    /// 好友界面点击私聊按钮，触发聊天界面使用
    /// </summary>
    public void ToPrivateChat(string name, long userId)
    {
        // isPrivate must be set before the simulated click so OnBtnChat opens the panel the
        // private way. ToPrivateChat then switches the panel to the named user.
        isPrivate = true;
        ui.btn_chat.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        ChatPanelNew.Share.ToPrivateChat(name, userId);
    }

    /// <summary>
    /// Toggles the reward info panel; opening it always starts on the rank reward tab.
    /// </summary>
    void OnBtnRealReward(GameObject go)
    {
        if (ui.pgo_info.activeSelf)
        {
            ui.pgo_info.SetActive(false);
        }
        else
        {
            OnBtnRewardType(1);
            RewawrdTypeCondition(1);
            ui.pgo_info.SetActive(true);
        }
    }

    /// <summary>
    /// Type 1 shows rank rewards and type 2 shows today's battle rewards; any other value only
    /// changes the tab sprites and shows the notice background.
    /// </summary>
    void OnBtnRewardType(int type)
    {
        RewawrdTypeCondition(type);
        rewardscrollview.ResetPosition();
        if (type == 1)
        {
            ui.label_info_title.text = MLString.RealTime_Degree;
            ui.label_notice.text = MLString.RealTime_RewardTitle;
            RankReward();

        }
        if(type == 2)
        {
            ui.label_info_title.text = MLString.RealTime_Bettle;
            ui.label_notice.text = MLString.RealTime_BattleRewardTitle;
            BattleReward();
        }
        ui.sprite_noticebg.gameObject.SetActive(true);
    }

    /// <summary>
    /// The tab matching type gets the selected sprite; both tabs get label_01 for any other value.
    /// </summary>
    void RewawrdTypeCondition(int type)
    {
        ui.btn_rank_reward.GetComponent<UISprite>().spriteName = type == 1 ? label_02 : label_01;
        ui.btn_battle_reward.GetComponent<UISprite>().spriteName = type == 2 ? label_02 : label_01;
    }

    /// <summary>
    /// Fills the player info card: name, head, level, VIP, guild, fight power, online rank, first
    /// 3v3 lineup hero, dan icon, and current and next stage with the points still needed.
    /// </summary>
    void MyRealTimeInfo()
    {
        ui.label_info_playername.text = GameRuntimeData.userinfo.nickname;
        ui.texture_info_icon.mainTexture = ResManager.LoadTexture(GameRuntimeData.userinfo.head);
        ui.label_info_level.text = GameRuntimeData.userinfo.level.ToString();
        ui.label_info_vip.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
        if (GameRuntimeData.GameUserInfo.userSociaty != null)
        {
            ui.label_info_union.text = string.Format(MLString.RealTime_Union, GameRuntimeData.GameUserInfo.userSociaty.name);
        }
        else
        {
            ui.label_info_union.text = string.Format(MLString.RealTime_Union, MLString.Text00091);
        }

        ui.label_info_power.text = string.Format(MLString.RealTime_Power, CaculateFightpoint());
		if (GameRuntimeData.userinfo.pvponlineRank <= 0)
			ui.label_info_rank.text = string.Format(MLString.RealTime_Rank, MLString.noranktext);
		else
			ui.label_info_rank.text = string.Format(MLString.RealTime_Rank, GameRuntimeData.userinfo.pvponlineRank);
        
        // Only the first lineup entry is shown, as an icon built from the matching PVP user card.
        List<Lineup> lineup = GameRuntimeData.userinfo.pvponline3v3line;
        if (lineup != null && lineup.Count > 0)
        {
            UserCard es_card = GameRuntimeData.userinfo.pvp_user_card.Find(x => x.id == lineup[0].id);
            UserCardData ucd = new UserCardData();
            ucd.CopyFrom(es_card);
            GameObject cardobj = GenericHelper.FindChildByName(ui.pgo_line_hero, "item_info_icon", true);
            Icons icons = Icons.Get(cardobj);
            if (ucd != null)
            {
                RewardInfo rewardinfo = new RewardInfo(ucd);
                icons.Init(rewardinfo);
            }
        }

        int cur_score = GameRuntimeData.userinfo.pvp_integral;

        var pvpstage = GameInfoDatabase.info.pvpStage;

        // The dan index is capped at the stage count: with 10 stages, an index of 12 becomes 10,
        // and the texture loaded is pvp_dan_10.
        int stageindex = GameRuntimeData.userinfo.Get3v3Dan();
        if (stageindex > pvpstage.Count)
        {
            stageindex = pvpstage.Count;
        }
        string stagename = "pvp_dan_" + stageindex;
        ui.texture_degree.mainTexture = ResManager.LoadTexture(stagename);


        // The current stage is the one whose points range contains the score. The next stage is
        // the one whose id is one higher, and stays null when there is no current stage.
        Card2pb.PvpStage curstage = pvpstage.Find(e => e.min_points <= cur_score && e.max_points >= cur_score);
        Card2pb.PvpStage nextstage = pvpstage.Find(e => curstage != null && e.id == curstage.id+1);
        if (curstage != null)
        {
            ui.label_cur_degree.text = string.Format(MLString.RealTime_CurDegree, curstage.name());
        }
        else
        {
            ui.label_cur_degree.text = string.Format(MLString.RealTime_CurDegree, MLString.Text00091);
        }
        ui.label_cur_score.text = string.Format(MLString.RealTime_CurScore, cur_score);
        if (nextstage != null)
        {
            // With a score of 1200 and a next stage starting at 1500, the label shows that stage's
            // name and 300 points to go.
            ui.label_next_score.text = string.Format(MLString.RealTime_NextScore, nextstage.name(), nextstage.min_points - cur_score);
        }
        else
        {
            ui.label_next_score.text = string.Format(MLString.RealTime_NextScore, MLString.Text00091, MLString.Text00091);
        }

        ui.label_score_num.text = string.Empty;
        ui.label_degree_num.text = string.Empty;
        ui.label_next_num.text = string.Empty;

        ui.pgo_player_info.SetActive(true);
    }

    /// <summary>
    /// Shows the rank reward list. The database's pvpStage list is assigned by reference and sorted
    /// in place by descending id, so the shared list keeps that order afterwards.
    /// </summary>
    void RankReward()
    {
        if (mRewardList != null)
        {
            mRewardList = null;
        }

        ui.pgo_battlerewardlist.SetActive(false);
        ui.pgo_rewardranklist.SetActive(true);

        mRewardList = GameInfoDatabase.info.pvpStage;
        mRewardList.Sort((x, y) => y.id.CompareTo(x.id));

        InitRewardRankItem();

    }

    /// <summary>
    /// Rebuilds the battle reward grid from today's entry in the pvp_reward config, showing each
    /// reward with its count and a press-and-hold tip.
    /// </summary>
    void BattleReward()
    {
        if (mRewardList != null)
        {
            mRewardList = null;
        }

        ui.pgo_rewardranklist.SetActive(false);
        ui.pgo_battlerewardlist.SetActive(true);

        if (mRewardItemList.Count > 0)
        {
            foreach (GameObject go in mRewardItemList)
            {
                if (go != null)
                {
                    Destroy(go.gameObject);
                }
            }
            mRewardItemList.Clear();
        }

        // 得到今日1、2、。。。、7
        int now_time = GameRuntimeData.userinfo.now_server_time;
        // DayOfWeek counts Sunday as 0, so Sunday is mapped to 7 and the week runs Monday = 1 to
        // Sunday = 7. Wednesday gives 3, which reads pvp_reward[2].
        System.DateTime time = MyTime.ConvertUnixTimeToDateTime(now_time);
        int daycur = (int)time.DayOfWeek;
        // 星期天
        if (daycur == 0 || daycur == 7)
        {
            daycur = 7;
        }

        int rewardid = 0;
        List<int> rewardllist = GameInfoDatabase.gameinfoConfig.pvpConfig.pvp_reward;
        // If the config has fewer entries than today's number, rewardid stays 0 and that id is
        // passed to FindReward.
        if (daycur <= rewardllist.Count)
        {
            rewardid = rewardllist[daycur - 1];
        }

        // Card rewards show no count text; every other type shows its object_num.
        List<RandRewardDetail> randrewardlist = GameInfoDatabase.FindReward(rewardid);
        if (randrewardlist != null && randrewardlist.Count > 0)
        {
            for (int i = 0; i < randrewardlist.Count; i++)
            {
                int temp = i;
                GameObject go = NGUITools.AddChild(ui.grid_battle_reward.gameObject, ui.pgo_battlereward_item);
                go.SetActive(true);

                mRewardItemList.Add(go);
                GameObject icon = GenericHelper.FindChildByName(go, "item_icon", true);
                Icons rewardIcon = Icons.Get(icon);

                if (rewardIcon != null)
                {
                    rewardIcon.Init(randrewardlist[temp]);
                    if (randrewardlist[temp].type != (int)RewardType.Card)
                    {
                        rewardIcon.TipText = randrewardlist[temp].object_num.ToString();
                    }
                    rewardIcon.EnableCollider();
                    RewardInfo rewardInfo = new RewardInfo(randrewardlist[temp]);

                    // Holding a reward shows the shared tip, and releasing hides it.
                    UIEventListener.Get(go).onPress = (obj, state) =>
                    {
                        if (state)
                        {
                            ShowTip(rewardInfo);
                        }
                        else
                        {
                            HideTip();
                        }
                    };
                }
            }
            ui.grid_battle_reward.repositionNow = true;
        }
    }

    /// <summary>
    /// Sets up the wrap content for the rank list. The list runs over indices -(Count-1) to 0,
    /// because OnInitializeRewardItem negates the index before using it.
    /// </summary>
    void InitRewardRankItem()
    {
        if (mRewardList == null)
        {
            return;
        }
        if (mRewardList.Count == 0)
        {
            return;
        }

        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;

        // With 5 stages, minIndex is -4 and maxIndex 0, so the rows map to list entries 0 to 4.
        ui.wrap_rewardlist_item.minIndex = -mRewardList.Count+1;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);

        ui.wrap_rewardlist_item.ResetScrollView();
    }

    /// <summary>
    /// Called by the wrap content for each recycled row. It adds the row component if missing and
    /// hides rows whose index falls outside the list.
    /// </summary>
    void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
    {
        RealTimeRankRewardItem item = go.GetComponent<RealTimeRankRewardItem>();
        if (item == null)
        {
            item = go.AddComponent<RealTimeRankRewardItem>();
        }

        // Wrap indices 0, -1, -2 become list indices 0, 1, 2. Each row is labelled with its
        // 1-based position, so the highest-id stage from RankReward is row 1.
        realIndex = -realIndex;
        int mailcnt = mRewardList.Count;

        if (realIndex < 0 || realIndex >= mailcnt)
        {
            go.SetActive(false);
            return;
        }

        go.SetActive(true);
        item.InitItem(mRewardList[realIndex], realIndex + 1);
    }

    /// <summary>
    /// Sums fight points over 3v3 lineup entries at position 1 only, taking each matching PVP user
    /// card's servant fight point when GameRuntimeData.IsServant says so for that position. With no
    /// entry at position 1 the result is 0.
    /// </summary>
    int CaculateFightpoint()
    {
        int fightpoint = 0;

        foreach (Card2pb.Lineup es in GameRuntimeData.userinfo.pvponline3v3line)
        {
            if (es.position == 1)
            {
                UserCardData ucd = new UserCardData();
                foreach (Card2pb.UserCard es_card in GameRuntimeData.userinfo.pvp_user_card)
                {
                    if (es_card.id == es.id)
                    {
                        ucd.CopyFrom(es_card);
                        if (ucd != null)
                        {
                            if (GameRuntimeData.IsServant(es.position))
                            {
                                fightpoint += ucd.ServantFightPoint;
                            }
                            else
                            {
                                fightpoint += ucd.FightPoint;
                            }
                        }
                    }
                }
            }
        }

        return fightpoint;
    }

    /// <summary>
    /// Requests the friend list over HTTP; OnGetFriendList builds the invite panel from the reply.
    /// </summary>
    void GetFriendList()
    {
        WWWRequestHelper.SendRequest2<getFriendListResponse>(WWWURL.game_url + @"Friend/getFriendList", OnGetFriendList);
    }

    /// <summary>
    /// With no friends it only shows a tip. Otherwise it rebuilds one invite row per friend, with
    /// name, level, head and invite count, and opens the invite panel.
    /// </summary>
    void OnGetFriendList(getFriendListResponse response)
    {
        if (response == null || response.friendlist == null || response.friendlist.Count == 0)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendLackTip);
        }
        else
        {
            if (mFriendItemList.Count > 0)
            {
                foreach (GameObject go in mFriendItemList)
                {
                    if (go != null)
                    {
                        Destroy(go.gameObject);
                    }
                }
                mFriendItemList.Clear();
            }

            List<FriendInfo> friendlist = response.friendlist;
            ui.label_friend_num.text = string.Format(MLString.RealTimeFriendNum, friendlist.Count);

            for (int i = 0; i < friendlist.Count; i++)
            {
                int temp = i;
                GameObject temobj = NGUITools.AddChild(ui.grid_friendselect.gameObject, ui.pgo_friend_item);
                temobj.SetActive(true);

                Transform btnfriend = temobj.transform.Find("btn_friend");
                btnfriend.Find("Label_friend_name").GetComponent<UILabel>().text = friendlist[temp].name;
                btnfriend.Find("Label_friend_level").GetComponent<UILabel>().text = friendlist[temp].level.ToString();
                btnfriend.Find("texture_friend_icon").GetComponent<UITexture>().mainTexture = ResManager.LoadTexture(friendlist[temp].head);
                btnfriend.transform.Find("Label_invite_times").GetComponent<UILabel>().text = string.Format(MLString.FriendInvitedTimes, friendlist[temp].invite_time, GameInfoDatabase.gameinfoConfig.pvpConfig.invitetime);
                GameObject btnFriendScale = btnfriend.gameObject;
                GenericHelper.NGUIOnClickSound(btnFriendScale, (go) => { });
                // Invite click handler. It rejects friends with no invites left, friends already
                // in this team, and friends in any listed team, then stores the friend as pending
                // and requests the friend's card data.
                GenericHelper.NGUIOnClickSound(temobj, (go) =>
                {
                    FriendInfo friendinfo = response.friendlist[temp];

                    // A friend whose invite_time has reached the configured invitetime can't be
                    // invited again.
                    if (friendinfo.invite_time >= GameInfoDatabase.gameinfoConfig.pvpConfig.invitetime)
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.InviteTimesOut);
                        return;
                    }

                    if ((myTeam.Member1 != null && friendinfo.friend_id == myTeam.Member1.UserID) || (myTeam.Member2 != null && friendinfo.friend_id == myTeam.Member2.UserID))
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist);
                        return;
                    }

                    //根据id判断是否已在队中
                    if(mTeamList != null && mTeamList.Count > 0)
                    {
                        // This check uses the last fetched mTeamList and is skipped when the list
                        // is null or empty.
                        foreach (Team teamitem in mTeamList)
                        {
                            if (teamitem.Leader != null && teamitem.Leader.UserID == friendinfo.friend_id)
                            {
                                MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2);
                                return;
                            }
                            if (teamitem.Member1 != null && teamitem.Member1.UserID == friendinfo.friend_id)
                            {
                                MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2);
                                return;
                            }
                            if (teamitem.Member2 != null && teamitem.Member2.UserID == friendinfo.friend_id)
                            {
                                MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2);
                                return;
                            }
                        }
                    }

                    // The pending friend is marked IsFriend, so IsMember and isRealMember don't
                    // treat the slot as a real player.
                    Member friend = new Member();
                    friend.IsFriend = true;
                    friend.UserID = friendinfo.friend_id;
                    friend.UserName = friendinfo.name;
                    friend.UserLevel = friendinfo.level;
                    friend.UserIcon = friendinfo.head;

                    friendData = new FriendData();
                    friendData.FriendInfo = friendinfo;
                    friendData.Member = friend;
         
                    //type为18代表3v3
                    BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
					// The friend's battle card data is fetched with the friend's id as enemy_id;
					// GetFriendInfoCallback completes the invite.
					request.type = "18";
                    request.enemy_id = friendinfo.friend_id;
                    WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, request, GetFriendInfoCallback);
                    // The invite panel is open here, so toggling it closes it.
                    OnBtnFriendBack();
                });

                mFriendItemList.Add(temobj);
            }
            ui.grid_friendselect.repositionNow = true;
            ui.pgo_friend_invite.SetActive(true);
        }

    }

    /// <summary>
    /// Finishes a friend invite. It needs a response, a pending friend, and a player property at
    /// position 1, whose card becomes the friend's CardID. Any missing piece quietly drops the
    /// invite.
    /// </summary>
    void GetFriendInfoCallback(BattleCardsPropertyResponse response)
    {
        response = BattleManager.share.JsonResponse(response);
        if (response == null)
        {
            return;
        }

		if (friendData == null || friendData.Member == null)
        {
            return;
        }

        if (response.playerProperty == null)
        {
            return;
        }

		// The property at position 1 supplies the card the friend shows in the team slot.
		var property = response.playerProperty.Find(x => x.position == 1);
        if (property == null)
        {
            return;
        }

        // The sync data built here is kept until OnPvp, where the captain pushes it into
        // TeamSyncDataHandler.
        friendData.SyncData = TeamSyncDataHandler.MakeFriendData(friendData.Member, response);
        friendData.Member.AreaID = response.enemy_area;
        friendData.Member.CardID = property.card_id;
        Invite();
    }

    /// <summary>
    /// Sends the pending friend to the server at mInvitePosition and repaints from the returned
    /// team.
    /// </summary>
    void Invite()
    {
        if (friendData == null || friendData.Member == null)
        {
            return;
        }

        TeamInviteRequest request = new TeamInviteRequest();
        request.Friend = friendData.Member;
        request.Position = mInvitePosition;
        ClientManager.Get.SendStream2<TeamInviteRequest, TeamResponse>("Team_Invite", request, delegate (TeamResponse response)
        {
            // As in every team request here, an ErrorCode of 0 or 1 counts as success, and
            // anything above 1 is dropped without a message.
            if (response.ErrorCode > 1)
            {
                return;
            }

            myTeam = response.Team;
            UpdateTeamInfo();
        });
    }

	/// <summary>
	/// mTeamPosition:我所在的队伍位置，mInvitePosition:选择成员位置，invite:邀请按钮
	/// </summary>
    void OnBtnSelectTeamHero(int invitepos, bool invite = false)
    {
        // With invite true on a slot that isn't the player's own, the leader (slot 1) records the
        // slot for Team_Invite and shares the team, so slot 3 gives mInvitePosition 2; other
        // members only share. With invite false, only the player's own slot opens the lineup
        // panel.
        mTeamAddPos = invitepos;
        if (invite)
        {
            if (mTeamPosition != mTeamAddPos)
            {
                if (mTeamPosition == 1)
                {
                    mInvitePosition = invitepos - 1;
                    OnBtnShare();
                }
                else
                {
                    OnBtnShare();
                }
            }
        }
        else
        {
            if (mTeamPosition == mTeamAddPos)
            {
                OnBtnMemberLine(mTeamPosition);
            }
        }
    }

    /// <summary>
    /// Refreshes the list in the background, then decides what to invite. With no team it does
    /// nothing. A leader with both member slots empty, or a team with a friend in a member slot,
    /// only shares the team; otherwise the friend list opens.
    /// </summary>
    void InviteFriend()
    {
        RefreshTeamList();
        if (myTeam != null)
        {
            if (myTeam.Leader != null && myTeam.Member1 == null && myTeam.Member2 == null)
            {
                OnBtnShare();
                return;
            }
            if (myTeam.Leader != null && ((myTeam.Member1 != null && myTeam.Member1.IsFriend) || (myTeam.Member2 != null && myTeam.Member2.IsFriend)))
            {
                this.OnBtnShare();
                return;
            }
        }
        else
        {
            return;
        }

        GetFriendList();
    }

	/// <summary>
	/// True for a filled slot that holds a real player rather than an invited friend.
	/// </summary>
	bool isRealMember(GameProto.Member member)
	{
		if (member == null)
			return false;
		return !member.IsFriend;
	}

    /// <summary>
    /// Only the leader can start. For anyone else, the same button leaves the team, which matches
    /// the label UpdateTeamInfo gives members.
    /// </summary>
    void OnBtnTeamStartBattle(GameObject go)
    {
        if (myTeam != null)
        {
            if (myTeam.Leader.UserID == GameRuntimeData.userinfo.id)
            {
				// Both member slots must be filled and at least one must be a real player. A
				// friend in Member1 and an empty Member2 gives false, so the tip shows unless the
				// config allows a single player to start.
				bool isRealStart = (isRealMember(myTeam.Member1) || isRealMember(myTeam.Member2)) && (myTeam.Member1 != null && myTeam.Member2 != null);
				// bugly ID:5800
				if (Config.Get().RT_OnePlayerStartBattle || isRealStart)
				{
                	StartBattle();
				}
				else
				{
					MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeStartNumLimit);
				}
            }
            else
            {
                OnBtnLeaveTeam();
            }
        }
    }

    /// <summary>
    /// Hides the player home panel and sends Team_Quit; QuitCallback then sets QueryTeamList so the
    /// list is reloaded.
    /// </summary>
    void OnBtnLeaveTeam()
    {
        ui.pgo_player_home.SetActive(false);
        Quit();
    }

    void OnBtnSelectHeroBack(GameObject go)
    {
        ui.pgo_hero_select.SetActive(false);
    }

    /// <summary>
    /// Opens the lineup panel: builds the hero lists, selects the all filter, shows the current
    /// hero's model and details when known, and fills the hero grid.
    /// </summary>
    void OnBtnMemberLine(int invitepos)
    {
        GetSelctCardList();
        OnSelectHeroCondition(SelectHeroType.all);
        if (mReplaceHero != null)
        {
            StartCoroutine(CreateReplaceModel(mReplaceHero));
            UpdateReplaceHeroInfo(mReplaceHero);
        }
        OnBtnHeroType(SelectHeroType.all, invitepos);
        ui.pgo_mylineup.SetActive(true);
    }

    /// <summary>
    /// Hides the hero select panel whichever way it was.
    /// </summary>
    void OnBtnHeroSelectBack(GameObject go)
    {
        if (ui.pgo_hero_select.activeSelf)
        {
            ui.pgo_hero_select.SetActive(false);
        }
        else
        {
            ui.pgo_hero_select.SetActive(false);
        }
    }

    void OnBtnLineSelectBack()
    {
        if (ui.pgo_mylineup.activeSelf)
        {
            ui.pgo_mylineup.SetActive(false);
        }
        else
        {
            ui.pgo_mylineup.SetActive(false);
        }
    }

    /// <summary>
    /// Shared guard that keeps the connection-lost dialog and the match-lost tip from stacking.
    /// </summary>
    private bool popErrorDialog = false;

    /// <summary>
    /// Socket loss handler. It drops the waiting dialog and, unless a dialog is already up, offers
    /// to leave to the main menu or retry.
    /// </summary>
    void OnConnectionLost(NetworkEvent e)
    {
        Debug.Log("StateRealTime:OnConnectionError: " + e);
        if(waiting != null)
        {
            waiting.DestroyMe();
            waiting = null;
        }
        if (popErrorDialog) return;
        
        popErrorDialog = true;
        // The first action goes to the main stage menu. The second clears the guard and reloads
        // the team list.
        MessageBoxMgr.instance.PopDialog(string.Empty, MLString.Text00051, MLString.Text_Likai, MLString.Text00213, () =>
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
        }, () =>
        {
            popErrorDialog = false;
            GetTeamList();
        });
    }

    /// <summary>
    /// Repaints from myTeam and mState. The player info card is always refreshed. In Team state,
    /// each slot shows its member and hero model, or a waiting and invite prompt, and the player's
    /// own slot is recorded. In ShowTeamList state the list panel is shown instead.
    /// </summary>
    void UpdateTeamInfo()
    {
        ui.pgo_home_limit.SetActive(false);
        MyRealTimeInfo();
        if (mState == State.Team)
        {
            if (myTeam.Leader != null)
            {
                Card myteamCard = GameInfoDatabase.FindCard(myTeam.Leader.CardID);
                // Finding the local player here sets mTeamPosition and the current lineup hero;
                // the start button reads as start for the leader and as leave for members.
                if (myTeam.Leader.UserID == GameRuntimeData.userinfo.id)
                {
                    mTeamPosition = 1;
                    mReplaceHero = myteamCard;
                    ui.label_start_battle.text = MLString.Text_KaiZhan;
                }
                ui.texture_player1.mainTexture = ResManager.LoadTexture(myTeam.Leader.UserIcon);
                ui.label_player1.text = myTeam.Leader.UserName;
                ui.label_player_level1.text = myTeam.Leader.UserLevel.ToString();
                if (myteamCard != null)
                {
                    StartCoroutine(CreateSelectModel(myteamCard, 1));
                }
                ui.btn_player1.gameObject.SetActive(true);
            }
            else
            {
                // Empty slot: hide the player button and hero texture and show the waiting label
                // and invite button.
                ui.btn_player1.gameObject.SetActive(false);
                ui.label_wait_player1.gameObject.SetActive(true);
                ui.btn_invite1.gameObject.SetActive(true);
                ui.texture_hero_1.gameObject.SetActive(false);
                ui.label_player_replace1.gameObject.SetActive(false);
            }
            if (myTeam.Member1 != null)
            {
                Card myteamCard = GameInfoDatabase.FindCard(myTeam.Member1.CardID);
                if (myTeam.Member1.UserID == GameRuntimeData.userinfo.id)
                {
                    mTeamPosition = 2;
                    mReplaceHero = myteamCard;
                    ui.label_start_battle.text = MLString.ui_scene_varuhara_taishitu;
                }
                ui.texture_player2.mainTexture = ResManager.LoadTexture(myTeam.Member1.UserIcon);
                ui.label_player2.text = myTeam.Member1.UserName;
                ui.label_player_level2.text = myTeam.Member1.UserLevel.ToString();
                if (myteamCard != null)
                {
                    StartCoroutine(CreateSelectModel(myteamCard, 2));
                }
                ui.btn_player2.gameObject.SetActive(true);
            }
            else
            {
                ui.btn_player2.gameObject.SetActive(false);
                ui.label_wait_player2.gameObject.SetActive(true);
                ui.btn_invite2.gameObject.SetActive(true);
                ui.texture_hero_2.gameObject.SetActive(false);
                ui.label_player_replace2.gameObject.SetActive(false);
            }
            if (myTeam.Member2 != null)
            {
                Card myteamCard = GameInfoDatabase.FindCard(myTeam.Member2.CardID);
                if (myTeam.Member2.UserID == GameRuntimeData.userinfo.id)
                {
                    mTeamPosition = 3;
                    mReplaceHero = myteamCard;
                    ui.label_start_battle.text = MLString.ui_scene_varuhara_taishitu;
                }
                ui.texture_player3.mainTexture = ResManager.LoadTexture(myTeam.Member2.UserIcon);
                ui.label_player3.text = myTeam.Member2.UserName;
                ui.label_player_level3.text = myTeam.Member2.UserLevel.ToString();
                if (myteamCard != null)
                {
                    StartCoroutine(CreateSelectModel(myteamCard, 3));
                }
                ui.btn_player3.gameObject.SetActive(true);
            }
            else
            {
                ui.btn_player3.gameObject.SetActive(false);
                ui.label_wait_player3.gameObject.SetActive(true);
                ui.btn_invite3.gameObject.SetActive(true);
                ui.texture_hero_3.gameObject.SetActive(false);
                ui.label_player_replace3.gameObject.SetActive(false);
            }

            ui.pgo_team_home.SetActive(false);
            ui.pgo_player_home.SetActive(true);
            // Only the player's own slot shows the tap-to-replace hint.
            ui.label_player_replace1.gameObject.SetActive(mTeamPosition == 1);
            ui.label_player_replace2.gameObject.SetActive(mTeamPosition == 2);
            ui.label_player_replace3.gameObject.SetActive(mTeamPosition == 3);
            WidgetStateAdventureMenu.SetActive(false);
        }
        if (mState == State.ShowTeamList)
        {
            ui.pgo_player_home.SetActive(false);
            ui.pgo_team_home.SetActive(true);
        }
    }

	/// <summary>
	/// Leader's start request. isMatching shows the team models on the next frame, even before the
	/// server answers. The tower IDs and computed tower life come from BattleStatus.
	/// </summary>
	void StartBattle()
	{
        isMatching = true;
        if (waiting == null)
            waiting = TStateNetworkWaiting.Create("Matching...");
        TeamSyncDataHandler.Clear();
        TeamStartBattleRequest request = new TeamStartBattleRequest();
        request.Team1TowerID = BattleStatus.Team1TowerID;
        request.Team2TowerID = BattleStatus.Team2TowerID;

        // Tower life is life + life_grow × TowerLevel from the Team1TowerID enemy config; life
        // 10000, growth 500 and level 4 give 12000. Without a config it stays 500000.
        int enemyLife = 500000;
        Enemy config = GameInfoDatabase.FindEnemy(BattleStatus.Team1TowerID);
        if (config != null)
        {
            enemyLife = config.life + config.life_grow * BattleStatus.TowerLevel;
        }

        request.TowerLife = enemyLife;
        ClientManager.Get.SendStream2<TeamStartBattleRequest, TeamResponse>("Team_StartBattle", request, StartBattleCallback);
	}

	/// <summary>
	/// On success, stores the returned team and marks the start confirmed for the SyncData check in
	/// OnUpdate.
	/// </summary>
	void StartBattleCallback(TeamResponse response)
	{
		if (response.ErrorCode > 1)
		{
			return;
		}

		myTeam = response.Team;
		ClickStart = true;
	}

    void Quit()
    {
        TeamQuitRequest request = new TeamQuitRequest();
        ClientManager.Get.SendStream2<TeamQuitRequest, TeamResponse>("Team_Quit", request, QuitCallback);
    }

    /// <summary>
    /// On success, drops the team and sets QueryTeamList so the next OnUpdate reloads the list.
    /// </summary>
    void QuitCallback(TeamResponse response)
    {
        if (response.ErrorCode > 1)
        {
            return;
        }

        myTeam = null;
        mState = State.QueryTeamList;
    }

    /// <summary>
    /// Creates a type-1 team open to levels EnterTeamLimit to 80, with Visibility 0 and the player
    /// as leader. On success, it switches to the team view and posts the share message unless
    /// chat_pause is 1.
    /// </summary>
    void CreateTeam()
    {
        TeamCreateRequest request = new TeamCreateRequest();
        request.MinLevel = EnterTeamLimit;
        request.MaxLevel = 80;
        request.Visibility = 0;
        request.Me = GetMe();
        request.TeamType = 1;
        ClientManager.Get.SendStream2<TeamCreateRequest, TeamResponse>("Team_Create", request, delegate (TeamResponse response)
        {
			if (response.ErrorCode > 1)
            {
                return;
            }
            mState = State.Team;
			myTeam = response.Team;
			UpdateTeamInfo();
            if (GameRuntimeData.userinfo.chat_pause != 1)
            {
                string content = string.Format(MLString.RealTimeShareContent, myTeam.Seq, GameRuntimeData.userinfo.nickname);
                ChatPanelNew.Share.ToSystemChat(content);
            }
        });
    }

    /// <summary>
    /// Re-sends the player's member record so the server shows the current main card, then repaints
    /// from the returned team.
    /// </summary>
    void UpdateMember()
    {
        UpdateMemberRequest request = new UpdateMemberRequest();
        request.Me = GetMe();
        ClientManager.Get.SendStream2<UpdateMemberRequest, TeamResponse>("Team_UpdateMember", request, delegate (TeamResponse response)
        {
            if (response.ErrorCode > 1)
            {
                return;
            }

            myTeam = response.Team;
            UpdateTeamInfo();
        });
    }

    /// <summary>
    /// Joins the given team. Error codes 202, 203 and 204 show the join-condition tip, and other
    /// errors are silent.
    /// </summary>
    void Join(long teamID)
    {
        TeamJoinRequest request = new TeamJoinRequest();
        request.TeamID = teamID;
        request.Me = GetMe();
        ClientManager.Get.SendStream2<TeamJoinRequest, TeamResponse>("Team_Join", request, delegate (TeamResponse response)
        {
            if (response.ErrorCode > 1)
            {
                if (response.ErrorCode == 202 || response.ErrorCode == 203 || response.ErrorCode == 204)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeJoinConditionTip);
                }
                return;
            }
            mState = State.Team;
            myTeam = response.Team;
            UpdateTeamInfo();
        });
    }

    /// <summary>
    /// Member record sent with create, join and update requests. CardID comes from GetMainCardID
    /// and Score is the PVP integral.
    /// </summary>
    Member GetMe()
    {
        Member me = new Member();
        me.AreaID = GameRuntimeData.AreaId;
        me.UserID = GameRuntimeData.userinfo.id;
        me.UserName = GameRuntimeData.userinfo.nickname;
        me.UserLevel = GameRuntimeData.userinfo.level;
        me.UserIcon = GameRuntimeData.userinfo.head;
        me.UnionID = 0;
        me.CardID = GetMainCardID();
        me.Score = GameRuntimeData.userinfo.pvp_integral;
        return me;
    }

    /// <summary>
    /// Finds the hero card the player shows in a team: the first 3v3 lineup entry's card, or, when
    /// that lineup is empty, the first story lineup card. The story case also asks the server to
    /// place that card at position 1 of formation type 2. It returns 0 when both lineups are empty
    /// or the card can't be found.
    /// </summary>
    int GetMainCardID()
    {
        Card2pb.Lineup line = new Card2pb.Lineup();
        Card2pb.UserCard usercard = new Card2pb.UserCard();
        var line3v3 = GameRuntimeData.userinfo.pvponline3v3line;
        if (line3v3 == null || line3v3.Count == 0)
        {
            if (GameRuntimeData.userinfo.storyline == null || GameRuntimeData.userinfo.storyline.Count == 0)
            {
                return 0;
            }

            //可能出现buglay 4599 不是玩家本身的问题
            line = GameRuntimeData.userinfo.storyline[0];

            UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(line.id);
            if (ucd != null)
            {
                usercard = GameRuntimeData.userinfo.pvp_user_card.Find(
                    x => x.card_id == ucd.card_id
                );
                // The formation update's response is ignored; only the card id found locally is
                // returned.
                CardFormationSiteRequest fsrequest = new CardFormationSiteRequest();
                fsrequest.type = 2;
                CardSiteArray csarray = new CardSiteArray();
                csarray.user_card_id = usercard.id;
                csarray.position = 1;
                fsrequest.card_site_array.Add(csarray);
                WWWRequestHelper.SendRequest2<CardFormationSiteRequest, PublicResponse>(WWWURL.formationSite, fsrequest, (response) =>
                {
                });
            }
        }
        else
        {
            // The lineup entry id is a user card id, so the card is matched on UserCard.id here,
            // while the story branch matches on card_id.
            line = GameRuntimeData.userinfo.pvponline3v3line[0];
            usercard = GameRuntimeData.userinfo.pvp_user_card.Find(
                x => x.id == line.id
                );
        }

        if (line == null)
        {
            return 0;
        }
        if (usercard == null)
        {
            return 0;
        }

        return usercard.card_id;
    }

    /// <summary>
    /// Tears down what OnEnter and the team views created: the three slot hero models and their 3D
    /// roots, the 3D stage with any team and enemy models under it, the replacement model, and the
    /// shared tip. It then unregisters the network handlers and resets the flags.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        ui = null;
        mShare = null;
        if (mHeroModel != null)
        {
            mHeroModel.Destroy();
        }
        mHeroModel = null;

        if (mHeroModel2 != null)
        {
            mHeroModel2.Destroy();
        }
        mHeroModel2 = null;

        if (mHeroModel3 != null)
        {
            mHeroModel3.Destroy();
        }
        mHeroModel3 = null;

        if (mUIRoot3D != null)
        {
            Destroy(mUIRoot3D);
            mUIRoot3D = null;
        }
        if (mUIRoot3D2 != null)
        {
            Destroy(mUIRoot3D2);
            mUIRoot3D2 = null;
        }
        if (mUIRoot3D3 != null)
        {
            Destroy(mUIRoot3D3);
            mUIRoot3D3 = null;
        }
        // Destroying root3d also destroys the team and enemy models parented under it; their
        // bundles are unloaded by ClearTeamSource on the next OnEnter.
        if (root3d != null)
        {
            Destroy(root3d);
            root3d = null;
        }
        if (replacemodel != null)
        {
            Destroy(replacemodel);
            replacemodel = null;
        }
        if (mTip != null)
        {
            Destroy(mTip.gameObject);
            mTip = null;
        }
        ClickStart = false;
        ClientManager.Get.RemoveLostEvent(OnConnectionLost);
        ClientManager.Get.RemoveCallback("Team_Update");
        ClientManager.Get.RemoveCallback("Team_Match");
        popErrorDialog = false;
    }

    /// <summary>
    /// Per-frame driver. It ticks the child state and the chat, then acts on the one-shot flags and
    /// the state in a fixed order: matching start, then switch to battle, then the SyncData check,
    /// then a list reload.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
        if (chatscroll != null)
        {
            chatscroll.OnUpdate();
        }
        ui.pgo_chat_info.SetActive(true);

        // Runs once per matching start: closes help and chat, hides the lobby panels, and starts
        // the team walk-in.
        if (isMatching)
        {
            isMatching = false;
            if (WidgetStateHelp.share != null)
                WidgetStateHelp.share.OnLeave();
            ui.pgo_team_home.SetActive(false);
            ui.pgo_player_home.SetActive(false);
            ui.pgo_mylineup.SetActive(false);
            if (ChatPanelNew.Share != null)
                ChatPanelNew.Share.Hide();
            StartCoroutine(ShowMyTeamModel());

        }

        // Switching to battle happens on the frame after ShowEnemyTeamModel finishes.
        if (HasMatched)
        {
            HasMatched = false;
            mState = State.Battle;
            BattleStatus.battleType = BattleType.RealTime3v3;
            StateManager.share.ToBattleManager();
        }

        // Enemy models are shown only after both the sync data and the confirmed start are in, and
        // ClickStart is cleared first so the coroutine starts once.
        if (mState == State.SyncData)
        {
            if (TeamSyncDataHandler.IsSync() && ClickStart)
            {
                ClickStart = false;
                if (waiting != null)
                {
                    waiting.DestroyMe();
                    waiting = null;
                }
                StartCoroutine(ShowEnemyTeamModel(TeamSyncDataHandler.ennemyCardList));
            }
        }

        // GetTeamList moves the state to Init right away, so one QueryTeamList triggers a single
        // reload.
        if (mState == State.QueryTeamList)
        {
            GetTeamList();
        }
    }

    /// <summary>
    /// Leaves any child state, such as the shop, and returns control to this lobby.
    /// </summary>
    public void ToStateMain()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Static so reward rows can call it. It creates the shared tip on first use, then shows it
    /// with the given reward; a null reward does nothing.
    /// </summary>
    public static void ShowTip(RewardInfo rewardInfo)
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

    public static void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Static and shared by every instance; OnLeave destroys it and resets it to null.
    /// </summary>
    static CommonTip mTip;

    /// <summary>
    /// Clears the flag that makes OnBackKey ignore the back key while a popup is up.
    /// </summary>
    public void closePopUp()
    {
        isPopUp = false;
    }

    /// <summary>
    /// The back key goes to the shop when it is the current child state. Otherwise it closes the
    /// reward panel if open, or leaves the lobby when no popup is up. A current child of another
    /// type takes no action.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (mCurrent != null)
        {
            if (mCurrent.GetType() == typeof(MatchStore))
            {
                mCurrent.OnBackKey(leftAction, rightAction);
            }
        }
        else if (ui.pgo_info.activeSelf)
        {
            OnBtnRealReward(null);
        }
        else if (!isPopUp)
        {
            OnBtnBack(null);
        }
    }

    /// <summary>
    /// Must run before any ui access; OnEnter calls it right after clearing team models.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("uiroot_realtime3v3");
        ui = uiroot.GetComponent<uiroot_realtime3v3>();
    }

    /// <summary>
    /// Pending friend invite, created on the friend row click, completed with card and sync data in
    /// GetFriendInfoCallback, and consumed and cleared in OnPvp.
    /// </summary>
    class FriendData
    {
        public FriendInfo FriendInfo;
        public GameProto.Member Member;
        public GameProto.PVPSyncData SyncData;
    }
    FriendData friendData = null;


    /// <summary>
    /// State of the lineup panel's replacement model. replacemodel is destroyed before each new one
    /// and in OnLeave.
    /// </summary>
    GameObject replacepivot = null;
    GameObject replacemodel = null;
    string replacespeakName = null;
    Animation m_animation;
    bool IsModelLoad = false;
    bool IsFinishAni = false;

    /// <summary>
    /// Hides the background of the 3D root for slot 1, 2 or 3; any other index does nothing.
    /// </summary>
    protected void SetBg(int index)
    {
        if (index == 1)
        {
            ui_scene_playerhero_3d bg = mUIRoot3D.GetComponent<ui_scene_playerhero_3d>();
            bg.pgo_bg.SetActive(false);
        }
        if (index == 2)
        {
            ui_scene_playerhero2_3d bg = mUIRoot3D2.GetComponent<ui_scene_playerhero2_3d>();
            bg.pgo_bg.SetActive(false);
        }
        if (index == 3)
        {
            ui_scene_playerhero3_3d bg = mUIRoot3D3.GetComponent<ui_scene_playerhero3_3d>();
            bg.pgo_bg.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the hero model for one slot. It destroys the old model and 3D root, waits one
    /// frame, then loads the slot's own 3D prefab, hides its background, adds a HeroModel to the
    /// slot's UI object and shows the slot texture. Any slot still without a model has its texture
    /// hidden.
    /// </summary>
    IEnumerator CreateSelectModel(Card card, int index)
    {
        if (index == 1)
        {
            if (mHeroModel != null)
            {
                mHeroModel.Destroy();
            }
            mHeroModel = null;
            if (mUIRoot3D != null)
            {
                Destroy(mUIRoot3D);
                mUIRoot3D = null;
            }
        }
        if (index == 2)
        {
            if (mHeroModel2 != null)
            {
                mHeroModel2.Destroy();
            }
            mHeroModel2 = null;
            if (mUIRoot3D2 != null)
            {
                Destroy(mUIRoot3D2);
                mUIRoot3D2 = null;
            }
            ui.label_wait_player2.gameObject.SetActive(false);
            ui.btn_invite2.gameObject.SetActive(false);
        }
        if (index == 3)
        {
            if (mHeroModel3 != null)
            {
                mHeroModel3.Destroy();
            }
            mHeroModel3 = null;
            if (mUIRoot3D3 != null)
            {
                Destroy(mUIRoot3D3);
                mUIRoot3D3 = null;
            }
            ui.label_wait_player3.gameObject.SetActive(false);
            ui.btn_invite3.gameObject.SetActive(false);
        }
        // Unity's Destroy takes effect only after the current frame's update, so waiting a frame
        // makes sure the old root is gone before the new one is added.
        yield return new WaitForEndOfFrame();

        if (index == 1)
        {
            GameObject heroMode = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero_3d");
            mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, heroMode);
            SetBg(index);
            mHeroModel = ui.pgo_player1.AddComponent<HeroModel>();
            mHeroModel.Init(card, index);
            ui.texture_hero_1.gameObject.SetActive(true);
        }
        if (index == 2)
        {
            GameObject heroMode = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero2_3d");
            mUIRoot3D2 = NGUITools.AddChild(StateManager.share.ngui_3d_root, heroMode);
            SetBg(index);
            mHeroModel2 = ui.pgo_player2.AddComponent<HeroModel>();
            mHeroModel2.Init(card, index);
            ui.texture_hero_2.gameObject.SetActive(true);
        }
        if (index == 3)
        {
            GameObject heroMode = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero3_3d");
            mUIRoot3D3 = NGUITools.AddChild(StateManager.share.ngui_3d_root, heroMode);
            SetBg(index);
            mHeroModel3 = ui.pgo_player3.AddComponent<HeroModel>();
            mHeroModel3.Init(card, index);
            ui.texture_hero_3.gameObject.SetActive(true);
        }
        if (mHeroModel == null)
        {
            ui.texture_hero_1.gameObject.SetActive(false);
        }
        if (mHeroModel2 == null)
        {
            ui.texture_hero_2.gameObject.SetActive(false);
        }
        if (mHeroModel3 == null)
        {
            ui.texture_hero_3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Tints the active filter button red and the other four white.
    /// </summary>
    void OnSelectHeroCondition(SelectHeroType selecttype)
    {
        ui.btn_hero_all.GetComponent<UISprite>().color = selecttype == SelectHeroType.all ? Color.red : Color.white;
        ui.btn_hero_meat.GetComponent<UISprite>().color = selecttype == SelectHeroType.meat ? Color.red : Color.white;
        ui.btn_hero_physic.GetComponent<UISprite>().color = selecttype == SelectHeroType.physical ? Color.red : Color.white;
        ui.btn_hero_magic.GetComponent<UISprite>().color = selecttype == SelectHeroType.magic ? Color.red : Color.white;
        ui.btn_hero_supply.GetComponent<UISprite>().color = selecttype == SelectHeroType.supply ? Color.red : Color.white;
    }


    /// <summary>
    /// Clears the hero grid, scrolls back to the top, marks the chosen filter and fills the grid
    /// from that filter's list.
    /// </summary>
    void OnBtnHeroType(SelectHeroType selecttype, int invitetype)
    {
        if(mCardItemList.Count > 0)
        {
            foreach(GameObject go in mCardItemList)
            {
                if (go != null)
                {
                    Destroy(go.gameObject);
                }
            }
            mCardItemList.Clear();
        }
        
        // 重设列表位置
        scrollview.ResetPosition();
        OnSelectHeroCondition(selecttype);
        switch (selecttype)
        {
            case SelectHeroType.all:
                ShowSelectCardList(allherolist, invitetype);
                break;
            case SelectHeroType.meat:
                ShowSelectCardList(meatherolist, invitetype);              
                break;
            case SelectHeroType.physical:
                ShowSelectCardList(physicherolist, invitetype);
                break;
            case SelectHeroType.magic:
                ShowSelectCardList(magicherolist, invitetype);
                break;
            case SelectHeroType.supply:
                ShowSelectCardList(supplyherolist, invitetype);
                break;
        }
    }


    /// <summary>
    /// Adds one grid item per card, named hero_ plus its card_id. Clicking an item makes it the
    /// pending replacement and shows its details and model. An empty or null list leaves the grid
    /// empty.
    /// </summary>
    void ShowSelectCardList(List<UserCardData> ucdlist, int invitetype)
    {
        if (ucdlist != null && ucdlist.Count > 0)
        {
            //bugly 4570 ios
            foreach (UserCardData ucd in ucdlist)
            {
                GameObject temobj = NGUITools.AddChild(ui.grid_hero_select.gameObject, ui.pgo_select_item);
                temobj.SetActive(true);
                temobj.name = "hero_" + ucd.card_id;
                mCardItemList.Add(temobj);
                GameObject heroiconobj = GenericHelper.FindChildByName(temobj, "hero_icon", true);
                Icons heroicon = Icons.Get(heroiconobj);
                if (heroicon != null)
                {
                    RewardInfo rewardInfo = new RewardInfo(ucd);
                    heroicon.Init(rewardInfo);
                }

                // The click handler captures this copy, so each item keeps its own card.
                UserCardData _ucd = ucd;
                GenericHelper.NGUIOnClickSound(temobj, (go) => {
                    mReplaceHero = _ucd.Card;
                    mReplaceUcd = _ucd;
                    UpdateReplaceHeroInfo(mReplaceHero);
                    StartCoroutine(CreateReplaceModel(mReplaceHero));
                });

            }
            ui.grid_hero_select.repositionNow = true;
        }
    }

    /// <summary>
    /// Fills the hero details and the four skill slots Skill1 to Skill4. Each slot is
    /// unhighlighted, tagged with its index for OnSkill and given its skill icon, which is hidden
    /// when the skill id has no data. The slot at curskill is then highlighted and described.
    /// </summary>
    void UpdateReplaceHeroInfo(Card card)
    {
        ui.label_repalce_name.text = card.name();
        ui.label_desc1.text = card.vocation_des().Replace('\n', ' ');
        ui.label_desc2.text = card.desc();
        for (int i = 1; i <= 4; i++)
        {
            string skillstr = "Skill" + i;
            GameObject skillobj = GenericHelper.FindChildByName(ui.pgo_mylineup.gameObject, skillstr, true);
            if (skillobj == null)
            {
                continue;
            }
            GameObject highlight = GenericHelper.FindChildByName(skillobj, "highlight1", true);
            if (highlight != null)
            {
                highlight.SetActive(false);
            }
            UISprite skill = GenericHelper.FindChildWidgetByName<UISprite>(skillobj, "skill", true);
            if (null == skill)
            {
                continue;
            }
            // Each skill button is reset to the bg_1 sprite before its icon is set.
            skill.spriteName = "bg_1";
            TmpSkillItemOfrewardinfo ti = TmpSkillItemOfrewardinfo.GetItem(skill.gameObject);
            ti.index = i;
            GenericHelper.NGUIOnClickSound(skill.gameObject, (go)=>{
                OnSkill(go, card);
            });

            UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(skillobj, "icon", true);
            GameObject lockobj = GenericHelper.FindChildByName(skillobj, "lock", true);
            lockobj.SetActive(false);
            // Slot i reads skill_id_i from the card, so Skill3 shows skill_id_3.
            int skillid = 0;
            switch (i)
            {
                case 1:
                    skillid = card.skill_id_1;
                    break;
                case 2:
                    skillid = card.skill_id_2;
                    break;
                case 3:
                    skillid = card.skill_id_3;
                    break;
                case 4:
                    skillid = card.skill_id_4;
                    break;
            }

            SkillDataInfo skillinfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
            if (skillinfo == null)
            {
                icon.enabled = false;
                lockobj.SetActive(false);
            }
            else
            {
                icon.enabled = true;
                icon.mainTexture = ResManager.LoadTexture(skillinfo.icon);
            }

            if (i == curskill)
            {
                UpdateCurSkill(i, card);
            }
        }
    }

    /// <summary>
    /// Moves the highlight from the current skill slot to the tapped one, using the index stored on
    /// the item, and shows that skill's text.
    /// </summary>
    void OnSkill(GameObject go, Card card)
    {
        string skillstr = "Skill" + curskill;
        GameObject skillobj = GenericHelper.FindChildByName(ui.pgo_mylineup, skillstr, false);
        if (skillobj == null)
        {
            return;
        }
        GameObject highlight = GenericHelper.FindChildByName(skillobj, "highlight1", true);
        if (highlight != null)
        {
            highlight.SetActive(false);
        }

        TmpSkillItemOfrewardinfo ti = TmpSkillItemOfrewardinfo.GetItem(go);
        curskill = ti.index;

        UpdateCurSkill(curskill, card);
    }

    /// <summary>
    /// Shows the name and cached description of the card's skill at the given slot and highlights
    /// that slot. When the skill has no data, both texts are cleared and no highlight is set.
    /// </summary>
    void UpdateCurSkill(int index, Card card)
    {
        string skillstr = "Skill" + index;
        GameObject techObj = GenericHelper.FindChildByName(ui.pgo_mylineup, skillstr, true);
        if (techObj == null)
        {
            return;
        }

        int techId = 0;
        switch (index)
        {
            case 1:
                techId = card.skill_id_1;
                break;
            case 2:
                techId = card.skill_id_2;
                break;
            case 3:
                techId = card.skill_id_3;
                break;
            case 4:
                techId = card.skill_id_4;
                break;
        }
        SkillDataInfo skillinfo = SkillConfigInfo.Share().GetSkillDataInfo(techId);
        if (skillinfo == null)
        {
            ui.label_skill_name.text = string.Empty;
            ui.label_skill_desc.text = string.Empty;
            return;
        }
        ui.label_skill_name.text = skillinfo.name;
        string desc = SkillDescCache.Share().GetDesc(skillinfo);
        ui.label_skill_desc.text = desc;

        GameObject highlight = GenericHelper.FindChildByName(techObj, "highlight1", true);
        if (highlight != null)
        {
            highlight.SetActive(true);
        }
    }

    /// <summary>
    /// Loads and shows the lineup panel's 3D model for a card. It waits 0.1 s, waits until all
    /// bundle loads finish, then replaces any previous model under the panel pivot.
    /// </summary>
    IEnumerator CreateReplaceModel(Card card)
    {
        Card config = card;
        replacepivot = ui.pgo_pivot_model;
        yield return new WaitForSeconds(0.1f);
        string modelStr = config.model;
        replacespeakName = config.model;
        AssetBundleManager.Get().Load(modelStr, null);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        if (replacemodel != null)
        {
            Destroy(replacemodel);
            replacemodel = null;
        }
        replacemodel = setConstellationModel(config, modelStr);
        m_animation = replacemodel.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
        IsFinishAni = true;
    }

    /// <summary>
    /// Places the model under the panel pivot, turned to face the UI camera, and adds a collider so
    /// it can be clicked.
    /// </summary>
    GameObject setConstellationModel(Card config, string modelStr)
    {
        replacemodel = BasePlayer.CreateAnimatedModel(modelStr, replacepivot.transform.position, new Vector3(0, 180, 0));
        // The scale is the model's own x scale minus 0.12, applied on all three axes: a model at
        // 1.0 ends up at 0.88.
        float Lscale = replacemodel.transform.localScale.x - 0.12f;
        replacemodel.transform.parent = replacepivot.transform;
        replacemodel.transform.localPosition = new Vector3(0, -0.2f, 0);
        replacemodel.transform.localEulerAngles = new Vector3(0, 163f, 0);
        replacemodel.transform.localScale = new Vector3(Lscale, Lscale, Lscale);
        // The ngui layer makes the model render with the UI instead of the 3D stage camera.
        GenericHelper.SetLayer(replacemodel, "ngui");
        replacemodel.name = "player_model";
        // The 1×2×1 box centred 1 unit up covers the model from its feet to 2 units high.
        BoxCollider box = replacemodel.AddComponent<BoxCollider>();
        box.size = new Vector3(1f, 2f, 1f);
        box.center = new Vector3(0, 1, 0);

        GameObject runSmoke = GenericHelper.FindChildByName(replacemodel, "run_smoke", false);
        if (runSmoke != null)
        {
            runSmoke.SetActive(false);
        }

        // Switching the Bip01 child off and on again re-runs its OnDisable and OnEnable callbacks.
        GameObject objWeapon = GenericHelper.FindChildByName(replacemodel, "Bip01", false);
        if (objWeapon != null)
        {
            objWeapon.SetActive(false);
            objWeapon.SetActive(true);
        }
        return replacemodel;
    }

    /// <summary>
    /// Applies the picked hero. The lineup panel closes first, even when nothing was picked, and
    /// then the server formation is updated. Once the server replies, the slot model is rebuilt and
    /// the member record re-sent.
    /// </summary>
    void ReplaceTeamHero(UserCardData ucd, int invitetype)
    {
        ui.pgo_mylineup.SetActive(false);
        if (ucd == null)
        {
            return;
        }
        // The picked card is placed at position 1, site 2 of formation type 18.
        CardFormationSiteRequest request = new CardFormationSiteRequest();
        request.type = 18;
        CardSiteArray csarray = new CardSiteArray();
        csarray.user_card_id = ucd.id;
        csarray.position = 1;
        csarray.site = 2;
        request.card_site_array.Add(csarray);

        // The reply's content isn't checked; the model and member update run whenever a response
        // arrives.
        WWWRequestHelper.SendRequest2<CardFormationSiteRequest, PublicResponse>(WWWURL.formationSite, request, (PublicResponse response) =>
        {
            StartCoroutine(CreateSelectModel(ucd.Card, invitetype));
            UpdateMember();
        });
    }

    #region NGUI_ITEM FUNCTION

    /// <summary>
    /// Rebuilds the five hero lists from the player's PVP user cards, sorted strongest first, so
    /// every filter shows the same order.
    /// </summary>
    void GetSelctCardList()
    {
        // 每次生成前先清空
        if (allherolist.Count > 0)
        {
            allherolist.Clear();
        }
        if (meatherolist.Count > 0)
        {
            meatherolist.Clear();
        }
        if (physicherolist.Count > 0)
        {
            physicherolist.Clear();
        }
        if (magicherolist.Count > 0)
        {
            magicherolist.Clear();
        }
        if (supplyherolist.Count > 0)
        {
            supplyherolist.Clear();
        }

        List<UserCardData> templist = new List<UserCardData>();
        foreach (Card2pb.UserCard usercard in GameRuntimeData.userinfo.pvp_user_card)
        {
            UserCardData ucd = new UserCardData();
            ucd.CopyFrom(usercard);
            templist.Add(ucd);
        }
        // Sorts in descending order: higher color first, then higher upgrade, then higher level,
        // then higher card_id. Two cards of equal color with upgrades 3 and 2 put the upgrade 3
        // card first.
        templist.Sort((x, y) =>
        {
            if (y.color == x.color)
            {
                if (y.upgrade == x.upgrade)
                {
                    if (y.level == x.level)
                    {
                        return y.card_id.CompareTo(x.card_id);
                    }
                    else
                    {
                        return y.level.CompareTo(x.level);
                    }
                }
                else
                {
                    return y.upgrade.CompareTo(x.upgrade);
                }
            }
            else
            {
                return y.color.CompareTo(x.color);
            }
        });

        // Every card goes into allherolist. Vocation ids 1 to 4 also add it to one filtered list,
        // and any other id leaves it only in the full list.
        if (templist.Count > 0)
        {
            foreach (UserCardData ucd in templist)
            {

                allherolist.Add(ucd);
                // 攻击类型分类--肉盾
                if (ucd.Card.vocation_id == 1)
                {
                    meatherolist.Add(ucd);
                }
                // 战士
                if (ucd.Card.vocation_id == 2)
                {
                    physicherolist.Add(ucd);
                }
                // 法师
                if (ucd.Card.vocation_id == 3)
                {
                    magicherolist.Add(ucd);
                }
                // 圣职
                if (ucd.Card.vocation_id == 4)
                {
                    supplyherolist.Add(ucd);
                }
            }
        }

    }
    #endregion
}
