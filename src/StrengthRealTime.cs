/*
 * Runs the 3v3 real-time arena lobby as a SceneState. OnEnter builds the UI and the 3D matching
 * scene, registers the Team_Update and Team_Match socket callbacks and asks the server for the
 * team list. Creating, joining, inviting, swapping the lead hero and leaving are request–callback
 * pairs that store the server's Team in myTeam and redraw through UpdateTeamInfo. Starting a
 * battle raises flags that OnUpdate polls each frame, so the flow runs through the matching walk,
 * Team_Match, card-property sync and the enemy reveal, then switches to the battle manager.
 * OnLeave tears down the models and removes the callbacks that OnEnter added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;

/// <summary>
/// One instance is exposed through the static share property between OnEnter and OnLeave. The
/// reward tip helpers near the end are static and keep a single CommonTip across instances.
/// </summary>
public class StrengthRealTime : SceneState{
		#region PvpMode Define
		private enum PvpMode
		{
			None = 0,
			single,
			team3v3,
			team5v5,
		};
		private PvpMode mPvpMode = StrengthRealTime.PvpMode.None ;
		#endregion
		
		#region parameter
		private GameObject root3d;					//实时竞技场三位玩家
		private Camera camera3d;					//实时竞技场3D相机
		private bool isMatching = false;			//是否成功匹配
		private bool HasMatched = false;			//是否传完所有的消息
		private bool ClickStart = false;			//开始战斗

		private GameObject FxHeroMiddle;
		private GameObject FxHeroMiddle2;
		/// <summary>
		/// World positions of the stands players1 to players4, read in OnEnter before any model
		/// moves them. A missing stand stores the origin. ShowMyTeamModel puts each stand back here
		/// before animating it, so repeated matches start from the same spot.
		/// </summary>
		private Vector3[] MyTeamPos = new Vector3[4];
		private float CountDownTime = -1f;
		/// <summary>
		/// Set while a connection-lost or lost-match dialog is open, so further errors do not stack
		/// more dialogs. The retry callback clears it, and OnLeave resets it.
		/// </summary>
		private bool popErrorDialog;
		#endregion	

		#region dataparam
		/// <summary>
		/// The player's current team as last returned by the server; null means the player is not
		/// in a team. UpdateTeamInfo dereferences it whenever mState is Team.
		/// </summary>
		private GameProto.Team myTeam;
		/// <summary>
		/// Latest result of Team_GetList. The friend-invite checks scan it to refuse a friend who
		/// already sits in any listed team.
		/// </summary>
		private List<GameProto.Team> mTeamList = new List<GameProto.Team>();
		#endregion
		#region scrollview
		private UIScrollView scrollview;
		private UIScrollView teamscrollview;
		private UIScrollView friendscrollview;
		private UIScrollView rewardscrollview;
		#endregion

		#region teaminfo selfdefine
		/// <summary>
		/// Slot 1 to 3 last tapped in the team view. The hero-type filter buttons pass it on to
		/// OnBtnHeroType.
		/// </summary>
		private int mTeamAddPos;							//组队扩充
		private int EnterTeamLimit;							//组队级别限制
		/// <summary>
		/// 1 for the leader, 2 for Member1 and 3 for Member2. UpdateTeamInfo sets it when it finds
		/// the local user in a slot, and the replace-hero confirm button and the replace hints read
		/// it.
		/// </summary>
		private int mTeamPosition = 0;						//自己队伍中位置
		/// <summary>
		/// Slot index sent in Team_Invite. OnBtnSelectTeamHero sets it only when the player is the
		/// leader, as the tapped slot minus one, so slot 2 becomes 1 and slot 3 becomes 2.
		/// </summary>
		private int mInvitePosition;						//当前邀请列表中的成员
		#endregion
		#region selecthero replace
		private Card2pb.Card mReplaceHero;					//当前换成的武将
		/// <summary>
		/// User card picked in the hero list. The confirm button hands it to ReplaceTeamHero; while
		/// it is still null, confirming only closes the panel.
		/// </summary>
		private UserCardData mReplaceUcd;
		private GameObject replacepivot;
		private GameObject replacemodel;
		private string replacespeakName;
		private Animation m_animation;
		private bool IsModelLoad;
		private bool IsFinishAni;
		#endregion

		#region chat
		private RealChatScroll chatscroll = null;
		#endregion
		#region state
		/// <summary>
		/// Init is set while a team-list request is outstanding. GetListCallback moves to
		/// ShowTeamList or Team, Team_Match moves to SyncData and OnUpdate moves to Battle.
		/// QueryTeamList, set after quitting, makes the next OnUpdate request the list again.
		/// </summary>
		private enum State
		{
			Init = 0,
			QueryTeamList,
			ShowTeamList,
			Team,
			SyncData,
			Battle,
		};
		/// <summary>
		/// Hero list filters. Meat, physical, magic and supply match card vocation_id 1 to 4 in
		/// GetSelctCardList.
		/// </summary>
		private enum SelectHeroType
		{
			none = 0,
			all,
			meat,
			physical,
			magic,
			supply,
		};
		private State mState = State.Init;
		private SelectHeroType mSelectHeroType = SelectHeroType.all;
		#endregion

		#region WinPrefabs
		private HeroModel mHeroModel;
		private HeroModel mHeroModel2;
		private HeroModel mHeroModel3;
		private GameObject mUIRoot3D;				//球衣
		private GameObject mUIRoot3D2;				//球衣
		private GameObject mUIRoot3D3;				//球衣
		#endregion
		#region TeamItem

		List<GameObject> mCardItemList = new List<GameObject>();				//选择武将列表
		List<GameObject> mTeamItemList = new List<GameObject>();				//队伍一览
		List<GameObject> mFriendItemList = new List<GameObject>();				//好友一览   
		List<GameObject> mRewardItemList = new List<GameObject>();				//奖励一览   
		List<Card2pb.PvpStage> mRewardList=new List<PvpStage>();				//奖励List
		GameObject mTeamItem;
		#endregion	
		#region TeamModel
		/// <summary>
		/// The player's team models and the asset-bundle names they came from. The names are kept
		/// so the bundles can be unloaded when the models are cleared.
		/// </summary>
		private List<GameObject> MyTeamModelList = new List<GameObject>();
		private List<string> myTeamModelNames = new List<string>();
		/// <summary>
		/// Enemy models and their bundle names, created by ShowEnemyTeamModel and released by
		/// ClearTeamSource.
		/// </summary>
		private List<GameObject> EnemyModelList = new List<GameObject>();
		private List<string> enemyModelNames = new List<string>();
		#endregion
		protected MatchStore mMatchStore;
		/// <summary>
		/// Overlay for an outstanding server step. Code destroys and nulls it when the step ends,
		/// and checks for null before opening another.
		/// </summary>
		private TStateNetworkWaiting waiting;
		private bool isPrivate=false;											//是否私聊
		/// <summary>
		/// Set when a friend is picked for an invite. GetFriendInfoCallback fills it, Invite sends
		/// it, and OnPvp hands its sync data over and then clears it.
		/// </summary>
		private FriendData friendData;											//选择的好友数据
		/// <summary>
		/// Sprite names for the reward tabs: the active tab shows label_02 and the other shows
		/// label_01.
		/// </summary>
		string label_02 = "label_02";
		string label_01 = "label_01";
        /// <summary>
        /// CreateUI must run before any ui field is read. The stand positions are captured from the
        /// newly added 3D scene before anything moves them. GetTeamList is called last, once every
        /// handler and label it may touch is ready.
        /// </summary>
        public override void OnEnter()
        {   
			mShare = this;
			popErrorDialog = false;
			HasMatched = false;							//传送队伍信息未完成
			CountDownTime = -1;
			// Destroys any models still listed and unloads their bundles before new ones are made.
			ClearTeamSource();							//清除临时队伍数据
			CreateUI();//UI界面
			mTeamItem = GenericHelper.FindChildByName(ui.gameObject, "TeamItem", true);//组队
			GameObject obj = GenericHelper.FindChildByName(ui.gameObject,"ScrollViewLineSet",true);
			scrollview = obj.GetComponent<UIScrollView>();
			GameObject _teamscrollview = GenericHelper.FindChildByName(ui.gameObject,"ScrollView_Team",true);
			teamscrollview = _teamscrollview.GetComponent<UIScrollView>();
			GameObject _friendscrollview = GenericHelper.FindChildByName(ui.gameObject,"FriendScrollView",true);
			friendscrollview = _friendscrollview.GetComponent<UIScrollView>();
			GameObject _rewardscrollview = GenericHelper.FindChildByName(ui.gameObject,"Scroll_View_Reward",true);
			rewardscrollview = _rewardscrollview.GetComponent<UIScrollView>();
			// Shows the entry level limit that CreateTeam will send as MinLevel.
			ui.label_join_level_limit.text = EnterTeamLimit.ToString();

			// The matching scene is added under the shared 3D NGUI root and destroyed again in
			// OnLeave.
			GameObject _3droot = ResManager.LoadNGUIRes("ui_new/ui_arena_matching_3d");//匹配场景
			root3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, _3droot);
			root3d.transform.position = Vector3.zero;
			// Reads stands players1 to players4 into MyTeamPos[0] to MyTeamPos[3]. ShowMyTeamModel
			// uses only as many entries as there are team members.
			for(int i=1;i<=4;i++)
			{
				GameObject stand = GenericHelper.FindChildByName(root3d,"players"+i);
				if (stand != null)
				{
					Vector3 pos = stand.transform.position;
					MyTeamPos[i - 1] = new Vector3(pos.x, pos.y, pos.z);
				}
				else
				{
					MyTeamPos[i - 1] = new Vector3(0, 0, 0);
				}
				
			}
			
			GameObject _camera3d = GenericHelper.FindChildByName(root3d, "Camera3D", true);
			camera3d = _camera3d.GetComponent<Camera>();
			camera3d.transform.eulerAngles = new Vector3(18, 180, 0);
			camera3d.gameObject.SetActive(true);
			FxHeroMiddle = GenericHelper.FindChildByName(root3d, "fx_transmit_loop");			
			FxHeroMiddle2 = GenericHelper.FindChildByName(root3d, "fx_transmit_once1");
			// Both transmit effects start hidden. ShowEnemyTeamModel turns the one-shot effect on
			// when the enemy arrives.
			FxHeroMiddle.SetActive(false);
			FxHeroMiddle2.SetActive(false);
			//loading
			if(LoadingUI_Door.Instance==null)
			{
				// A loading screen is made only when the door-style loader is not already up.
				// ShowMyTeamModel clears it once the models are placed.
				LoadingUI.Create(false);
			}
			
			//UI button
			GenericHelper.NGUIOnClickSound(ui.btn_addlevel.gameObject, delegate (GameObject o) { TeamLevelSet(true); },string.Empty);//增加级别设定
			GenericHelper.NGUIOnClickSound(ui.btn_sublevel.gameObject, delegate (GameObject o) { TeamLevelSet(false); },string.Empty);//减少级别设定
			GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnBtnBack,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_home_back.gameObject, OnBtnBack,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_real_help.gameObject, OnBtnHelp,string.Empty);
			// btn_team_create, btn_setcancel and btn_setok all end in CreateTeam with the current
			// EnterTeamLimit.
			GenericHelper.NGUIOnClickSound(ui.btn_team_create.gameObject, OnBtnHomeLimit,string.Empty);//组队界面限制
			GenericHelper.NGUIOnClickSound(ui.btn_team_refresh.gameObject, delegate (GameObject o) { GetTeamList();},string.Empty);//组队界面刷新
			GenericHelper.NGUIOnClickSound(ui.btn_setcancel.gameObject, OnBtnHomeLimit,string.Empty);//设定界面返回
			GenericHelper.NGUIOnClickSound(ui.btn_setok.gameObject, TeamHomeLimitConfirm,string.Empty);//设定界面确定
			GenericHelper.NGUIOnClickSound(ui.btn_leave_team.gameObject, delegate (GameObject o) { OnBtnLeaveTeam();},string.Empty);//组队界面离开
			GenericHelper.NGUIOnClickSound(ui.btn_start_battle.gameObject, OnBtnTeamStartBattle,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_selectback.gameObject, OnBtnHeroSelectBack,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_myline_back.gameObject, delegate (GameObject o) { OnBtnLineSelectBack();},string.Empty);
			// Confirm swaps the hero in the player's own slot. mReplaceUcd and mTeamPosition are
			// read when the button is clicked, not when the handler is bound.
			GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, delegate (GameObject o) { ReplaceTeamHero(mReplaceUcd, mTeamPosition);} ,string.Empty);
			
			GenericHelper.NGUIOnClickSound(ui.btn_friend_back.gameObject, delegate (GameObject o) { OnBtnFriendBack();},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_real_reward.gameObject, OnBtnRealReward,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_team_reward.gameObject, OnBtnRealReward,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_info_close.gameObject, OnBtnRealReward,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_rank_reward.gameObject, delegate (GameObject o) { OnBtnRewardType(1);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_battle_reward.gameObject, delegate (GameObject o) { OnBtnRewardType(2);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_share.gameObject, delegate (GameObject o) { OnBtnShare();},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnBtnChat,string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_team_store.gameObject,OnBtnStore,string.Empty);
			// The shop is a child state of this one; OnBtnStore switches to it.
			mMatchStore = AddChild<MatchStore>();//加入商店UI
			// The invite buttons pass true, so OnBtnSelectTeamHero takes its invite path. Tapping
			// a slot's model passes false and opens the lineup only for the player's own slot.
			GenericHelper.NGUIOnClickSound(ui.btn_invite2.gameObject, delegate (GameObject o) { OnBtnSelectTeamHero(2,true);},string.Empty);//invite2按钮
			GenericHelper.NGUIOnClickSound(ui.btn_invite3.gameObject, delegate (GameObject o) { OnBtnSelectTeamHero(3,true);},string.Empty);//invite3按钮
			GenericHelper.NGUIOnClickSound(ui.pgo_pivot.gameObject, delegate (GameObject o) { OnBtnSelectTeamHero(1);},string.Empty);//点击model1
			GenericHelper.NGUIOnClickSound(ui.pgo_pivot2.gameObject, delegate (GameObject o) { OnBtnSelectTeamHero(2);},string.Empty);//点击model2
			GenericHelper.NGUIOnClickSound(ui.pgo_pivot3.gameObject, delegate (GameObject o) { OnBtnSelectTeamHero(3);},string.Empty);//点击model3

			// The filter buttons rebuild the hero list from the lists filled by GetSelctCardList,
			// which OnBtnMemberLine calls before these buttons are visible.
			GenericHelper.NGUIOnClickSound(ui.btn_hero_all.gameObject, delegate (GameObject o) { OnBtnHeroType(SelectHeroType.all,mTeamAddPos);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_hero_meat.gameObject, delegate (GameObject o) { OnBtnHeroType(SelectHeroType.meat,mTeamAddPos);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_hero_physic.gameObject, delegate (GameObject o) { OnBtnHeroType(SelectHeroType.physical,mTeamAddPos);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_hero_magic.gameObject, delegate (GameObject o) { OnBtnHeroType(SelectHeroType.magic,mTeamAddPos);},string.Empty);
			GenericHelper.NGUIOnClickSound(ui.btn_hero_supply.gameObject, delegate (GameObject o) { OnBtnHeroType(SelectHeroType.supply,mTeamAddPos);},string.Empty);
			// These three registrations are undone in OnLeave. Their handlers run whenever the
			// connection drops or the server sends those messages.
			ClientManager.Get.AddLostEvent(OnConnectionLost);//网络回调函数callback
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
			ui.label_rank_reward.text= MLString.RealTime_Degree;
			ui.label_battle_reward.text= MLString.RealTime_Bettle;
			ui.label_real_reward.text=MLString.Text_JiangLi;					
			ui.label_wait_player1.text=MLString.RealWaitPlayer;
			ui.label_wait_player2.text=MLString.RealWaitPlayer;
			ui.label_wait_player3.text=MLString.RealWaitPlayer;
			
			ui.label_hero_all.text=MLString.TextLineAll;
			ui.label_hero_meat.text=MLString.TextLineMeat;
			ui.label_hero_physic.text=MLString.TextLinePhysic;
			ui.label_hero_magic.text=MLString.TextLineMagic;
			ui.label_hero_supply.text=MLString.TextLineSupply;		
			ui.label_confirm.text=MLString.Text_QueDing;
			ui.label_hero_type.text=MLString.TextLineAll;

			ui.label_team_store.text=MLString.RealTimeShop;
			ui.label_team_refresh.text=MLString.Refresh_All;
			ui.label_team_create.text=MLString.RealTimeCreateTeam;
			ui.label_join.text=MLString.RealTimeJoinTeam;

			//实时竞技场聊天
			chatscroll = RealChatScroll.Attach(ui.pgo_chat_info.gameObject,3);
			chatscroll.SetChatPanel(ChatPanelNew.Share);
			mState = State.Init;
			mTeamList = null;
			myTeam = null;
			GetTeamList();
		}        
		#region SyncTeamData
		/// <summary>
		/// Handles the server's push of the player's team. A null Team means the player is no
		/// longer in one, so the list is fetched again. StartBattle 1 starts the matching sequence
		/// here as well, so members who did not press start follow the leader. StartBattle 0 copies
		/// the countdown, and a countdown of 0 is stored as -1.
		/// </summary>
		private void OnTeamUpdate(UnityNet.NetPacket packet)
		{
			Debug.Log("OnTeamUpdate");
			GameProto.TeamResponse response = ClientManager.ParseStream<GameProto.TeamResponse>(packet);
			if (null == response)
			{
				return;
			}
			myTeam = response.Team;
			if (null == myTeam)
			{
				CountDownTime = -1;
				GetTeamList();
				return;
			}
			if (myTeam.StartBattle == 1)
			{
				ClickStart = true;
				CountDownTime = -1;	
				isMatching = true;
				// Reuses an overlay already opened by StartBattle rather than opening a second
				// one.
				if(waiting == null)
				{
					waiting = TStateNetworkWaiting.Create("Matching...");					//开启等待界面
				}
				// Clears earlier sync data before Team_Match fills it again.
				TeamSyncDataHandler.Clear();
			}
			else if (myTeam.StartBattle == 0)
			{
				if (0 == myTeam.Countdown)
				{
					CountDownTime = -1;
				}
				else
				{
					CountDownTime = myTeam.Countdown;
				}
			}
			UpdateTeamInfo();
		}
		/// <summary>
		/// Receives the match result. On LostConnection the lobby is reset and a tip offers a
		/// retry. Otherwise both teams go to TeamSyncDataHandler, the room and team number go to
		/// BattleStatus, and a card-property request is sent whose answer continues in OnPvp. The
		/// state becomes SyncData, which OnUpdate waits on.
		/// </summary>
		private void OnTeamMatch(UnityNet.NetPacket packet)
		{
			GameProto.MatchResponse response = ClientManager.ParseStream<GameProto.MatchResponse>(packet);
			if (null == response)
			{
				return;
			}
			if (response.LostConnection)
			{
				mState = State.Init;
				mTeamList = null;
				myTeam = null;
				if (waiting != null)
				{
					waiting.DestroyMe();
					waiting = null;
				}
				// Only one error tip is shown at a time; its callback clears the flag and reloads
				// the team list.
				if (popErrorDialog)
				{
					return;
				}
				popErrorDialog = true;
				MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00051, delegate()
				{
					popErrorDialog = false;
					GetTeamList();
				}, null, null);
				return;
			}
			CountDownTime = -1;
			mState = State.SyncData;
			TeamSyncDataHandler.Init(myTeam, response.EnemyTeam);		//传送敌我双方Team
			BattleStatus.isRealtime = true;
			BattleStatus.RoomID = response.RoomID;
			BattleStatus.TeamNo = response.TeamNo;
			Debug.Log("OnTeamMatch: TeamNo = " + response.TeamNo);
			Card2pb.BattleCardsPropertyRequest request1 = new Card2pb.BattleCardsPropertyRequest();
			request1.type = "2";							    //发送类型    3v3类型 2
			request1.enemy_id = 1;							    //敌方默认为1
			var response2 = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, request1, GetUserCardInfoCallback, true, true);
		}
		/// <summary>
		/// Passes the response through BattleManager's JsonResponse before OnPvp, which treats a
		/// null result as a parse failure.
		/// </summary>
		private void GetUserCardInfoCallback(Card2pb.BattleCardsPropertyResponse response)
		{
			response = BattleManager.share.JsonResponse(response);
			OnPvp(response);
		}
		#endregion        
		#region stagedata
		/// <summary>
		/// Feeds the card-property response into TeamSyncDataHandler. Only the team captain also
		/// syncs a robot enemy and the invited friend's data. The local player's own properties are
		/// then uploaded together with the story reward and buff lists, which stay null when
		/// storyProperty is absent.
		/// </summary>
		private void OnPvp(Card2pb.BattleCardsPropertyResponse response)
		{
			if (null == response)
			{
				Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
				return;
			}			
			GameRuntimeData.currentStage = 9999;
			BattleStatus.battleType = BattleType.RealTime3v3_Strength;
			TeamSyncDataHandler.Sync(response);
			if (TeamSyncDataHandler.IsCaptain(GameRuntimeData.userinfo.id))
			{
				if (TeamSyncDataHandler.EnemyIsRobot())
				{
					GameRuntimeData.currentPVP = response.enemy_id;
					TeamSyncDataHandler.SyncEnemy(response);
				}
				if (null != friendData)
				{
					TeamSyncDataHandler.SyncFriend(friendData.SyncData);
				}
			}
			var rewardEnemyProperty = null as List<Card2pb.EnemyProperty>;
			var randomBuffEnemyProperty = null as List<Card2pb.EnemyProperty>;
			if (null != response.storyProperty)
			{
				rewardEnemyProperty = response.storyProperty.rewardEnemyProperty;
				randomBuffEnemyProperty = response.storyProperty.randomBuffEnemyProperty;
			}
			TeamSyncDataHandler.UpdateData(GameRuntimeData.userinfo.id, GameRuntimeData.userinfo.nickname, response.myProperty, rewardEnemyProperty, randomBuffEnemyProperty);
			if (null != friendData)
			{
				friendData = null;								//暂设为空,服务器端在处理
			}
        }
		#endregion
		#region TeamOption
		/// <summary>
		/// Starts a full reload. A new Connecting overlay replaces any old one, the state goes to
		/// Init and the team data is nulled, and GetListCallback rebuilds everything. Because the
		/// state leaves QueryTeamList, a quit triggers only one reload from OnUpdate.
		/// </summary>
		private void GetTeamList()
		{
			if (waiting != null)
			{
				waiting.DestroyMe();
			}
			waiting = TStateNetworkWaiting.Create("Connecting...");	
			mState = State.Init;
			mTeamList = null;
			myTeam = null;
			GameProto.TeamGetListRequest request = new GameProto.TeamGetListRequest();				//送一个空包拿取团队信息
			ClientManager.Get.SendStream2<GameProto.TeamGetListRequest, List<GameProto.Team>>("Team_GetList", request, GetListCallback);
		}
		/// <summary>
		/// Rebuilds the team list. Old rows are destroyed, and the empty tip shows when the list is
		/// null or empty. A row is made only for teams whose TeamType is 2, the type CreateTeam
		/// sends. The player's own team is found by IsMember on any slot, which decides between
		/// Team and ShowTeamList before UpdateTeamInfo redraws.
		/// </summary>
		private void GetListCallback(List<GameProto.Team> teamList)
		{
			if (waiting != null)
			{
				waiting.DestroyMe();
				waiting = null;
			}
			mTeamList = teamList;
			if (mTeamItemList.Count > 0)
			{
				foreach (var item in mTeamItemList)
				{
					if (item != null)
					{
						GameObject.Destroy(item.gameObject);
					}
				}
				mTeamItemList.Clear();
			}
			if (null == mTeamList || 0 >= mTeamList.Count)
			{
				mState = State.ShowTeamList;
				ui.label_noteamtip.gameObject.SetActive(true);
			}
			else
			{
				ui.label_noteamtip.gameObject.SetActive(false);
				foreach (GameProto.Team team in teamList)
				{
					if (2 == team.TeamType)
					{
						if (IsMember(team.Leader) || IsMember(team.Member1) || IsMember(team.Member2))
						{
							myTeam = team;
						}
						GameObject item = NGUITools.AddChild(ui.grid_team.gameObject, mTeamItem);
						RealTimeTeamItem.Attach(item).InitItem(team, OnClickJoin);
						mTeamItemList.Add(item);
					}
				}
				// Lets the grid lay out the new rows on its next update.
				ui.grid_team.repositionNow = true;
			}
			if (null == myTeam)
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
		/// True only for a filled, non-friend slot holding the local user. An invited-friend slot
		/// with a matching id does not count, so it never marks that team as the player's own.
		/// </summary>
		private bool IsMember(GameProto.Member member)
		{
			if (null == member)
			{
				return false;
			}
			if (member.IsFriend)
			{
				return false;
			}
			return member.UserID == GameRuntimeData.userinfo.id;
		}
		//刷新
		private void RefreshTeamList()
		{
			GameProto.TeamGetListRequest request = new GameProto.TeamGetListRequest();
			ClientManager.Get.SendStream2<GameProto.TeamGetListRequest, List<GameProto.Team>>("Team_GetList", request, delegate(List<GameProto.Team> list)
			{
				mTeamList = list;
			});
		}
		/// <summary>
		/// Coroutine for the matching walk of the player's own team. It clears earlier models,
		/// loads bundles for the leader and members in slot order and waits until loading is done.
		/// It then stands each model on players{i}, moves that stand to player{i} over one second
		/// while the run clip plays, and switches every model to idle after that second.
		/// </summary>
		private IEnumerator ShowMyTeamModel()
		{
			List<GameObject> modelList = new List<GameObject>();
			List<GameObject> positionList = new List<GameObject>();
			Animation m_animation = null;
			#region ClearDate
			foreach (var item in MyTeamModelList)
			{
				if (item != null)
				{
					GameObject.Destroy(item);
				}
			}
			MyTeamModelList.Clear();
			foreach (var item in myTeamModelNames)
			{
				AssetBundleManager.Get().UnloadAllLoadedObjects(item, true);
			}
			myTeamModelNames.Clear();
			#endregion
			#region DownLoadData
			List<Card2pb.Card> cardlist = new List<Card2pb.Card>();
			// Slots are taken in the order Leader, Member1, Member2, skipping empty ones. With
			// Member1 empty, the Member2 card takes index 1 and the players2 stand.
			if (null != myTeam)
			{
				if (null != myTeam.Leader)
				{
					Card2pb.Card leadercard = GameInfoDatabase.FindCard(myTeam.Leader.CardID);
					cardlist.Add(leadercard);
				}
				if (null != myTeam.Member1)
				{
					Card2pb.Card m1card = GameInfoDatabase.FindCard(myTeam.Member1.CardID);
					cardlist.Add(m1card);
				}
				if (null != myTeam.Member2)
				{
					Card2pb.Card m2card = GameInfoDatabase.FindCard(myTeam.Member2.CardID);
					cardlist.Add(m2card);
				}
			}
			//加载Team3人数据
			if (0 < cardlist.Count)
			{
				foreach (Card2pb.Card item in cardlist)
				{
                    AssetBundleManager.Get().Load(item.model);
				}
			}
			// Polls once per frame until AssetBundleManager reports that all loads are done.
			while (!AssetBundleManager.Get().IsAllLoad())
			{
				yield return new WaitForEndOfFrame();
			}
			#endregion
			#region create Mydate
			for (int i = 0; i < cardlist.Count; i++)
			{
				int index = (i + 1);
				Card2pb.Card card = cardlist[i];
				GameObject nextstand = GenericHelper.FindChildByName(root3d, "players" + index);
				if (null == nextstand)
				{
					continue;
				}
				// Puts the stand back on the position captured in OnEnter, so each run's walk
				// starts from the same place.
				Vector3 tarpos = MyTeamPos[i];
				nextstand.transform.position = new Vector3(tarpos.x, tarpos.y, tarpos.z);
				GameObject stand = GenericHelper.FindChildByName(root3d, "player" + index);
				if (null == stand)
				{
					continue;
				}
				string model = card.model;
				GameObject monster = BasePlayer.CreateAnimatedModelWithoutUnLoadBundle(model, Vector3.zero, Vector3.zero);
				if (null == monster)
				{
					continue;
				}
				// The bundle name is recorded so that ClearTeamSource, or the next run of this
				// coroutine, can unload it.
				myTeamModelNames.Add(model);
				GameObject LeaderEquip = GenericHelper.FindChildByName(nextstand, "player_g1", true);
				LeaderEquip.SetActive(true);
				m_animation = monster.gameObject.GetComponent<Animation>();
				monster.transform.parent = nextstand.transform;
				monster.transform.localPosition = Vector3.zero;
				monster.transform.localEulerAngles = Vector3.zero;
				MyTeamModelList.Add(monster);
				GameObject run_smoke = GenericHelper.FindChildByName(monster, "run_smoke");
				if (null != run_smoke)
				{
					run_smoke.SetActive(false);
				}
				GenericHelper.SetLayer(monster, "player", false);
				//play run
				m_animation.CrossFade("run");
				modelList.Add(nextstand);
				positionList.Add(stand);
			}
			// Movement starts only after every model exists, so all stands set off together.
			int count = modelList.Count;
			for (int i = 0; i < count; i++)
			{
				MoveMyTeam(modelList[i], positionList[i]);
			}
			camera3d.gameObject.SetActive(true);
			LoadingUI.Clear();
			// One second matches the iTween move time in MoveMyTeam, so idle starts when the walk
			// ends.
			yield return new WaitForSeconds(1f);
			foreach (GameObject item in MyTeamModelList)
			{
				if (null != item)
				{
					m_animation = item.GetComponent<Animation>();
					m_animation.CrossFade("idle");
				}
			}
			#endregion
		}
		/// <summary>
		/// Coroutine for the enemy reveal once sync is complete. It loads models for the enemy
		/// cards looked up by id and plays the one-shot transmit effect. It then creates each model
		/// hidden on stand enemy{i} with its own fx_transmit_once2 and shows them all after one
		/// second. A second later it sets HasMatched, which OnUpdate turns into the switch to
		/// battle.
		/// </summary>
		private IEnumerator ShowEnemyTeamModel(List<Card2pb.Card> cardlist)
		{
			var enemycardlist = cardlist;	
			if(null!=enemycardlist && enemycardlist.Count >0)
			{
			 	//加载Team3人数据
			    foreach (Card2pb.Card item in enemycardlist)
				{
					Card2pb.Card card123 = GameInfoDatabase.FindCard(item.id);
					if (null == card123)
						continue;
                    AssetBundleManager.Get().Load(card123.model);
				}
			}
			while (!AssetBundleManager.Get().IsAllLoad())
			{
				yield return new WaitForEndOfFrame();
			}
			if (FxHeroMiddle2)
			{
				FxHeroMiddle2.SetActive(true);
			}
			yield return new WaitForSeconds(0.5f);
			if (FxHeroMiddle2)
			{
				FxHeroMiddle.SetActive(false);
			}
			for (int i = 0; i < enemycardlist.Count; i++)
			{
				int index = (i + 1);
				Card2pb.Card card = enemycardlist[i];
				if (null == card)
				{
					continue;
				}
				GameObject stand = GenericHelper.FindChildByName(root3d, "enemy" + index);
				if (null == stand)
				{
					continue;
				}
				GameObject fxstand = GenericHelper.FindChildByName(stand, "fx_transmit_once2", true);
				if (fxstand)
				{
					fxstand.SetActive(true);
				}
				GameObject monster = BasePlayer.CreateAnimatedModel(card.model, card.model, string.Empty, Vector3.zero, Vector3.zero);
				if (null == monster)
				{
					continue;
				}
				EnemyModelList.Add(monster);
				enemyModelNames.Add(card.model);
				monster.transform.parent = stand.transform;
				monster.transform.localPosition = Vector3.zero;
				monster.transform.localEulerAngles = Vector3.zero;
				GenericHelper.SetLayer(monster, "player", false);
				monster.SetActive(false);
			}
			yield return new WaitForSeconds(1f);
			foreach (GameObject item in EnemyModelList)
			{
				if (null != item)
				{
					item.SetActive(true);
				}
			}
			yield return new WaitForSeconds(1f);
			HasMatched = true;
		}
		/// <summary>
		/// Destroys both teams' models, unloads every recorded bundle and empties all four lists,
		/// so a second call does nothing.
		/// </summary>
		private void ClearTeamSource()
		{
			//清除我方3位武将的信息
			foreach (GameObject item in MyTeamModelList)
			{
				if (null != item)
				{
					GameObject.Destroy(item);
				}
			}
			MyTeamModelList.Clear();
			foreach (string item in myTeamModelNames)
			{
				AssetBundleManager.Get().UnloadAllLoadedObjects(item, true);
			}
			myTeamModelNames.Clear();
			foreach (GameObject item in EnemyModelList)
			{
				if (null != item)
				{
					GameObject.Destroy(item);
				}
			}
			EnemyModelList.Clear();
			//卸载资源
			foreach (string item in enemyModelNames)
			{
				AssetBundleManager.Get().UnloadAllLoadedObjects(item, true);
			}
			//清除卸载资源包名
			enemyModelNames.Clear();
		}
		/// <summary>
		/// Moves the whole stand, with its model as a child, in world space to endposition's
		/// position in one second at constant speed.
		/// </summary>
		private void MoveMyTeam(GameObject go, GameObject endposition)
		{
			iTween.MoveTo(go, iTween.Hash(new object[]
			{
				"position",
				endposition.transform.position,
				"islocal",
				false,
				"time",
				1f,
				"EaseType",
				iTween.EaseType.linear,
			}));
		}
		//加入好友队伍
		public void OnClickJoin(GameProto.Team team)
		{
			// Row callback from RealTimeTeamItem. A team can be joined when any of its three slots
			// is empty and the player's level is at least MinLevel. For example, a level 30 player
			// tapping a team with MinLevel 35 gets the level tip and nothing is sent.
			if (null == team)
			{
				return;
			}
			if (null == team.Leader || null == team.Member1 || null == team.Member2)
			{
				if (GameRuntimeData.userinfo.level < team.MinLevel)
				{
					MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeMemberLevelLack, null, null, null);
					return;
				}
				Join(team.ID);
				return;
			}
			else
			{
				MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeJoinConditionTip, null, null, null);
				return;
			}
		}
		#endregion
		#region EventHandler
		//返回
		private void OnBtnBack(GameObject go)
		{	

			// Leaves for the main menu, reopens the PVP mode picker there if the main menu state
			// exists, and clears a door-style loading screen that is still showing.
			StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			if (StateMainMenu.share)
			{
				WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
			}
			if (null != LoadingUI_Door.Instance)
			{
				LoadingUI_Door.Clear();
			}

		}
		//帮助
		private void OnBtnHelp(GameObject go)
		{
			WidgetStateHelp.Create(this, MLString.mltext_1SSDZWSS);
		}
		//商店
		private void OnBtnStore(GameObject go)
		{
			// Tells the shop to return to this state before switching to it.
			mMatchStore.setfrom(StateBaseShop.ShopBackState.StateMatch);
			ChangeState(mMatchStore);			
		}
		//创建limit
		private void TeamLevelSet(bool isadd = false)
		{
			// Steps the entry limit by one within 0 to 80. At 80 a plus keeps 80, at 0 a minus
			// keeps 0, and from 79 a plus gives 80.
			if (isadd)
			{
				if (EnterTeamLimit >= 80)
				{
					EnterTeamLimit = 80;
				}
				else
				{
					EnterTeamLimit++;
				}
			}
			else
			{
				if (EnterTeamLimit <= 0)
				{
					EnterTeamLimit = 0;
				}
				else
				{
					EnterTeamLimit--;
				}
			}
			ui.label_join_level_limit.text = EnterTeamLimit.ToString();
		}
		//team确定
		private void TeamHomeLimitConfirm(GameObject go)
		{
			CreateTeam();
		}
		private void OnBtnHomeLimit(GameObject go)
		{
			CreateTeam();
		}
		//创建队伍
		private void CreateTeam()
		{
			// Creates a visibility-0 team of type 2, the only type GetListCallback lists, with the
			// chosen MinLevel and a MaxLevel of 80, the same cap TeamLevelSet uses. ErrorCode 0 or
			// 1 counts as success. The player then enters the team view and, unless chat is
			// paused, the team's Seq is posted to system chat.
			GameProto.TeamCreateRequest request = new GameProto.TeamCreateRequest();
			request.MinLevel = EnterTeamLimit;
			request.MaxLevel = 80;
			request.Visibility = 0;
			request.Me = GetMe();
			request.TeamType = 2;
			ClientManager.Get.SendStream2<GameProto.TeamCreateRequest, GameProto.TeamResponse>("Team_Create", request, delegate(GameProto.TeamResponse response)
			{
				if (response.ErrorCode > 1)
				{
					return;
				}
				mState = State.Team;
				myTeam = response.Team;
				UpdateTeamInfo();
				if(GameRuntimeData.userinfo.chat_pause!=1)
				{
					string msg = string.Format(MLString.RealTimeShareContent, myTeam.Seq, GameRuntimeData.userinfo.nickname);
					ChatPanelNew.Share.ToSystemChat(msg);	//分享出去
				}
			});
		}
		private void OnBtnFriendBack()
		{
			// The scroll is reset on both opening and closing; the call toggles the invite panel.
			friendscrollview.ResetPosition();
			if (ui.pgo_friend_invite.gameObject.activeSelf)
			{
				ui.pgo_friend_invite.gameObject.SetActive(false);
				return;
			}
			ui.pgo_friend_invite.gameObject.SetActive(true);
		}
		//Team界面返回
		private void OnBtnHomeBack(GameObject go)
		{
			if (ui.pgo_team_home.gameObject.activeSelf)
			{
				ui.pgo_team_home.gameObject.SetActive(false);
				return;
			}
			ui.pgo_team_home.gameObject.SetActive(true);
		}
		//分享
		private void OnBtnShare()
		{
			// Reads myTeam.Seq, so this is reached only while the player is in a team. The message
			// is posted either way, and the success float appears only when chat is not paused.
			string content = string.Format(MLString.RealTimeShareContent, myTeam.Seq, GameRuntimeData.userinfo.nickname);
			ChatPanelNew.Share.ToSystemChat(content);
			if(GameRuntimeData.userinfo.chat_pause!=1)
			{
				FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.friendsharesuccess);
			}
		}
		private void OnBtnChat(GameObject go)
		{
			// isPrivate is a one-shot flag from ToPrivateChat. The next open uses Channel.None and
			// clears the flag, and later opens go to the System channel.
			if(isPrivate)
			{
				isPrivate = false;
				ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
			}
			else
			{
				ChatPanelNew.Share.Show(ChatPanelNew.Channel.System);
			}
		}
		public void ToPrivateChat(string name,long userId)
		{
			// The flag is set before the click is simulated on the chat button, so OnBtnChat takes
			// its private branch. The private conversation is opened afterwards.
			isPrivate = true;
			ui.btn_chat.gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			ChatPanelNew.Share.ToPrivateChat(name,userId);
		}
		//奖励界面
		private void OnBtnRealReward(GameObject go)
		{
			// Toggles the reward panel; opening it always starts on the rank tab.
			if (ui.pgo_info.activeSelf)
			{
				ui.pgo_info.gameObject.SetActive(false);
				return;
			}
			OnBtnRewardType(1);//默认选择第一种方式选择
			RewawrdTypeCondition(1);
			ui.pgo_info.gameObject.SetActive(true);
		}
		//奖励类型
		private void OnBtnRewardType(int type)
		{
			// Type 1 shows rank rewards and type 2 shows today's battle rewards. Any other value
			// only updates the tab sprites and the notice background.
			RewawrdTypeCondition(type);
			rewardscrollview.ResetPosition();
			if (type == 1)
			{
				ui.label_info_title.text = MLString.RealTime_Degree;
				ui.label_notice.text = MLString.RealTime_RewardTitle;
				RankReward();
			}			
			if (type == 2)
			{
				ui.label_info_title.text = MLString.RealTime_Bettle;
				ui.label_notice.text = MLString.RealTime_BattleRewardTitle;
				BattleReward();
			}
			ui.sprite_noticebg.gameObject.SetActive(true);
		}
		private void RewawrdTypeCondition(int type)
		{
			// For type 1 the rank button gets label_02 and the battle button gets label_01; type 2
			// is the reverse.
			ui.btn_rank_reward.GetComponent<UISprite>().spriteName = type!=1 ? label_01:label_02;
			ui.btn_battle_reward.GetComponent<UISprite>().spriteName = type!=2 ? label_01 : label_02;
		}
		//我的信息统计
		private void MyRealTimeInfo()
		{
			// Fills the player info panel from GameRuntimeData. UpdateTeamInfo calls it on every
			// redraw.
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
			// A rank of zero or less is shown as the no-rank text.
			if (GameRuntimeData.userinfo.pvponlineRank <= 0)
			{
				ui.label_info_rank.text = string.Format(MLString.RealTime_Rank, MLString.noranktext);
			}
			else
			{
				ui.label_info_rank.text = string.Format(MLString.RealTime_Rank, GameRuntimeData.userinfo.pvponlineRank);
			}
			List<Card2pb.Lineup> lineup = GameRuntimeData.userinfo.pvponline3v3line;
			// The icon shows the first card of the 3v3 lineup, found among pvp_user_card by id.
			if(lineup!=null && lineup.Count>0)
			{
				UserCard ucardbean = GameRuntimeData.userinfo.pvp_user_card.Find(x => x.id == lineup[0].id);
				UserCardData ucd = new UserCardData();
				ucd.CopyFrom(ucardbean);
				GameObject item = GenericHelper.FindChildByName(ui.pgo_line_hero,"item_info_icon",true);
				Icons icon = Icons.Get(item);
				if(ucd!=null)
				{
					RewardInfo info = new RewardInfo(ucd);
					icon.Init(info);
				}
			}
			int cur_score = GameRuntimeData.userinfo.pvp_integral;
			List<PvpStage> stageLis = GameInfoDatabase.info.pvpStage;
			// The dan level is capped at the number of stages, so with 8 stages a dan of 10 loads
			// texture pvp_dan_8.
			int level = GameRuntimeData.userinfo.Get3v3Dan();
			if (level > stageLis.Count)
			{
				level = stageLis.Count;
			}
			string tex = "pvp_dan_" + level;
			ui.texture_degree.mainTexture = ResManager.LoadTexture(tex);
			// The current stage is the one whose min_points to max_points range contains the
			// score, and the next is the stage whose id is one higher. For example, with 1200
			// points in a 1000–1499 stage of id 3, the next stage is id 4; if its min_points is
			// 1500, the label shows 300 to go.
			PvpStage curstage = stageLis.Find(e => e.min_points <= cur_score && e.max_points >= cur_score);
			PvpStage nextstage = curstage == null ? null : stageLis.Find(e => e.id == curstage.id + 1);
			if (curstage != null)
			{
				ui.label_cur_degree.text = string.Format(MLString.RealTime_CurDegree, MLExtension.name(curstage));
			}
			else
			{
				ui.label_cur_degree.text = string.Format(MLString.RealTime_CurDegree, MLString.Text00091);
			}
			ui.label_cur_score.text = string.Format(MLString.RealTime_CurScore, cur_score);
			// Without a next stage, the gap shows the fallback text instead of a number.
			if (null != nextstage)
			{
				ui.label_next_score.text = string.Format(MLString.RealTime_NextScore, MLExtension.name(nextstage), nextstage.min_points - cur_score);
			}
			else
			{
				ui.label_next_score.text = string.Format(MLString.RealTime_NextScore, MLExtension.name(nextstage), MLString.Text00091);
			}
			ui.label_score_num.text=string.Empty;
			ui.label_degree_num.text=string.Empty;
			ui.label_next_num.text=string.Empty;
			ui.pgo_player_info.gameObject.SetActive(true);
		}
		//排名奖励
		private void RankReward()
		{
            // Shows the rank tab. mRewardList is pointed at the stage table and sorted by id,
            // highest first, and the wrap content is then set up for it.
            if (mRewardList != null)
            {
                mRewardList = null;
            }
			ui.pgo_battlerewardlist.gameObject.SetActive(false);
			ui.pgo_rewardranklist.gameObject.SetActive(true);
			mRewardList = GameInfoDatabase.info.pvpStage;
			mRewardList.Sort((x, y) => y.id.CompareTo(x.id));
			InitRewardRankItem();
		}
		//战斗奖励
		private void BattleReward()
		{
            // Shows today's battle rewards. Old icons are destroyed, the weekday of the server
            // time picks an entry of pvp_reward, and one icon is created per reward item with a
            // tip shown while pressed.
            if (mRewardList != null)
            {
                mRewardList = null;
            }
			ui.pgo_rewardranklist.gameObject.SetActive(false);
			ui.pgo_battlerewardlist.gameObject.SetActive(true);
			if (mRewardItemList.Count > 0)
			{
				foreach (var item in mRewardItemList)
				{
					if (item != null)
					{
						GameObject.Destroy(item.gameObject);
					}
				}
				mRewardItemList.Clear();
			}
			var time = GameRuntimeData.userinfo.now_server_time;
			var utc = MyTime.ConvertUnixTimeToDateTime(time);
			var day_of_week = (int)utc.DayOfWeek;//0为周日
			// DayOfWeek runs from 0 for Sunday to 6 for Saturday. Mapping Sunday to 7 gives Monday
			// 1 through Sunday 7, so Wednesday reads pvp_reward[2] and Sunday reads pvp_reward[6].
			if (day_of_week == 0 || day_of_week == 7)
			{
				day_of_week = 7;
			}
			int rewardid = 0;
			List<int> bwardlist = GameInfoDatabase.gameinfoConfig.pvpConfig.pvp_reward;
			// When the config list is shorter than the day number, rewardid stays 0 and
			// FindReward(0) decides what is shown.
			if (day_of_week <= bwardlist.Count)
			{
				rewardid = bwardlist[day_of_week-1];
			}
			List<Card2pb.RandRewardDetail> rewardlist = GameInfoDatabase.FindReward(rewardid);
			if (null != rewardlist && rewardlist.Count > 0)
			{
				for (int index = 0; index < rewardlist.Count; index++)
				{
					int mindex = index;
					GameObject item = NGUITools.AddChild(ui.grid_battle_reward.gameObject, ui.pgo_battlereward_item);
					item.SetActive(true);
					mRewardItemList.Add(item);
					GameObject icon = GenericHelper.FindChildByName(item, "item_icon", true);
					Icons iconshow = Icons.Get(icon);
					if (iconshow != null)
					{
						iconshow.Init(rewardlist[mindex]);
						// Card rewards show no count; other rewards show object_num as their tip
						// text.
						if(rewardlist[mindex].type!= (int)RewardType.Card)
						{
							iconshow.TipText = rewardlist[mindex].object_num.ToString();
						}
						iconshow.EnableCollider();
						// reward is declared inside the loop, so each press handler shows its own
						// item. Releasing the press hides the shared tip.
						RewardInfo reward = new RewardInfo(rewardlist[mindex]);
						UIEventListener.Get(item).onPress = delegate(GameObject go, bool state)
						{
							if (state)
							{
								ShowTip(reward);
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
		//初始胡奖励信息列表
		private void InitRewardRankItem()
		{
			// Nothing is set up for a null or empty list. The wrap uses negative indices: with 5
			// stages, minIndex is -4 and maxIndex is 0, and OnInitializeRewardItem negates them
			// back to 0 through 4.
			if (null == mRewardList)
			{
				return;
			}
			if (mRewardList.Count == 0)
			{
				return;
			}
			ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
			ui.wrap_rewardlist_item.minIndex = (-1 * mRewardList.Count) + 1;
			ui.wrap_rewardlist_item.maxIndex = 0;
			ui.wrap_rewardlist_item.gameObject.SetActive(true);
			ui.wrap_rewardlist_item.ResetScrollView();
		}
		private void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
		{
			// Rows are reused by the wrap, so the view component is added only the first time a
			// row is seen.
			RealTimeRankRewardItem view = go.GetComponent<RealTimeRankRewardItem>();
			if (null == view)
			{
				view = go.AddComponent<RealTimeRankRewardItem>();
			}
			// Row index 0 shows mRewardList[0] as rank 1. Indices outside the list hide the row.
			realIndex = -realIndex;
			int total = mRewardList.Count;
			if (realIndex < 0 || realIndex >= total)
			{
				go.SetActive(false);
			}
			else
			{
				go.SetActive(true);
				view.InitItem(mRewardList[realIndex], realIndex + 1);
			}
		}
		private int CaculateFightpoint()
		{
			// Sums fight points only for 3v3 lineup entries at position 1 whose user card is
			// found. The servant check chooses ServantFightPoint over FightPoint.
			int sum = 0;
			foreach (Lineup ln in GameRuntimeData.userinfo.pvponlineline)
			{
				UserCardData card = GameRuntimeData.FindUserCardByUserCardId(ln.id);
				if (ln.position == 1 && null != card)
				{
					if (GameRuntimeData.IsServant(ln.position))
					{
						sum += card.ServantFightPoint;
					}
					else
					{
						sum += card.FightPoint;
					}
				}
			}
			return sum;
		}
		//获取好友列表
		private void GetFriendList()
		{
			// The list arrives in OnGetFriendList.
			WWWRequestHelper.SendRequest2<getFriendListResponse>(WWWURL.game_url + "Friend/getFriendList", OnGetFriendList, true, true);
		}
		/// <summary>
		/// 获取好友列表
		/// </summary>
		/// <param name="response"></param>
		private void OnGetFriendList(getFriendListResponse response)
		{
			// A null response, a null list or an empty list shows the no-friends tip and leaves
			// the earlier rows untouched.
			if (null == response || null == response.friendlist || 0 >= response.friendlist.Count)
			{
				MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendLackTip, null, null, null);
			}
			else
			{
				if (mFriendItemList.Count > 0)
				{
					foreach (var item in mFriendItemList)
					{
						if (item != null)
						{
							GameObject.Destroy(item.gameObject);
						}
					}
					mFriendItemList.Clear();
				}
				List<FriendInfo> list = response.friendlist;
				ui.label_friend_num.text = string.Format(MLString.RealTimeFriendNum, list.Count);
				for (int i = 0; i < list.Count; i++)
				{
					// index is copied on each iteration, so each row's click handler reads its own
					// friend from response.friendlist.
					int index = i;
					GameObject item = NGUITools.AddChild(ui.grid_friendselect.gameObject, ui.pgo_friend_item);
					item.SetActive(true);
					Transform friendinfo = item.transform.Find("btn_friend");
					friendinfo.Find("Label_friend_name").GetComponent<UILabel>().text = list[index].name;
					friendinfo.Find("Label_friend_level").GetComponent<UILabel>().text = list[index].level.ToString();
					friendinfo.Find("texture_friend_icon").GetComponent<UITexture>().mainTexture = ResManager.LoadTexture(list[index].head);
					friendinfo.Find("Label_invite_times").GetComponent<UILabel>().text = string.Format(MLString.FriendInvitedTimes, list[index].invite_time, GameInfoDatabase.gameinfoConfig.pvpConfig.invitetime);
					GameObject go1 = friendinfo.gameObject;
					GenericHelper.NGUIOnClickSound(go1, delegate(GameObject go)
					{
						
					}, string.Empty);
					GenericHelper.NGUIOnClickSound(item, delegate(GameObject go)
					{
						Card2pb.FriendInfo info = response.friendlist[index];
						// A friend is refused in this order: once invite_time reaches the
						// configured invitetime, then if already Member1 or Member2 of this team,
						// then if present in any slot of a team in mTeamList.
						if (info.invite_time >= GameInfoDatabase.gameinfoConfig.pvpConfig.invitetime)
						{
							MessageBoxMgr.instance.PopTip(string.Empty, MLString.InviteTimesOut, null, null, null);
							return;
						}
						if ((null != myTeam.Member1 && info.friend_id == myTeam.Member1.UserID) || (null != myTeam.Member2 && info.friend_id == myTeam.Member2.UserID))
						{
							MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist, null, null, null);
							return;
						}
						if (null != mTeamList && mTeamList.Count > 0)
						{
							foreach (GameProto.Team team in mTeamList)
							{
								if (null != team.Leader && team.Leader.UserID == info.friend_id)
								{
									MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2, null, null, null);
									return;
								}
								if (null != team.Member1 && team.Member1.UserID == info.friend_id)
								{
									MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2, null, null, null);
									return;
								}
								if (null != team.Member2 && team.Member2.UserID == info.friend_id)
								{
									MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeFriendExist2, null, null, null);
									return;
								}
							}
						}
						// The friend becomes a Member flagged IsFriend, which IsMember and
						// isRealMember treat as not a real player.
						GameProto.Member friend = new GameProto.Member();
						friend.IsFriend = true;
						friend.UserID = info.friend_id;
						friend.UserName = info.name;
						friend.UserLevel = info.level;
						friend.UserIcon = info.head;
						friendData = new StrengthRealTime.FriendData();
						friendData.FriendInfo = info;
						friendData.Member = friend;
						Card2pb.BattleCardsPropertyRequest request1 = new Card2pb.BattleCardsPropertyRequest();
						request1.type = "2";							//发送类型 3v3类型 2
						// enemy_id carries the friend's id here, where OnTeamMatch sends 1. The
						// answer goes to GetFriendInfoCallback.
						request1.enemy_id = info.friend_id;
						var response2 = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, request1, GetFriendInfoCallback);
						// The friend panel closes at once; the invite is sent only after the card
						// data arrives.
						OnBtnFriendBack();
					}, string.Empty);
					mFriendItemList.Add(item);
				}
				ui.grid_friendselect.repositionNow = true;
				ui.pgo_friend_invite.gameObject.SetActive(true);
			}
		}
		private void GetFriendInfoCallback(Card2pb.BattleCardsPropertyResponse response)
		{
			// Stops without a message if the response, the pending friend, its Member or the
			// player properties are missing, or if no property has position 1. Otherwise it stores
			// the friend's sync data, copies the area and the position-1 card id into the Member,
			// and sends the invite.
			response = BattleManager.share.JsonResponse(response);
			if (null == response)
			{
				return;
			}
			if (null == this.friendData)
			{
				return;
			}
			if (null == friendData.Member)
			{
				return;
			}
			if (null == response.playerProperty)
			{
				return;
			}
			List<PlayerProperty> list = response.playerProperty;
			PlayerProperty property = list.Find((PlayerProperty x) => x.position == 1);
			if (null == property)
			{
				return;
			}
			friendData.SyncData = TeamSyncDataHandler.MakeFriendData(friendData.Member, response);
			friendData.Member.AreaID = response.enemy_area;
			friendData.Member.CardID = property.card_id;
			Invite();
		}
		/// <summary>
		/// 邀请好友组队
		/// </summary>
		private void Invite()
		{
			// Sends the prepared friend Member for slot mInvitePosition. On success the server's
			// team replaces myTeam and the view is redrawn; friendData stays set for OnPvp.
			if (null == friendData)
				return ;
			if (null == friendData.Member)
				return;
			GameProto.TeamInviteRequest request = new GameProto.TeamInviteRequest();
			request.Friend = friendData.Member;
			request.Position = mInvitePosition;
			ClientManager.Get.SendStream2<GameProto.TeamInviteRequest, GameProto.TeamResponse>("Team_Invite", request, delegate(GameProto.TeamResponse response)
			{
				if (response.ErrorCode > 1)
				{
					return;
				}
				myTeam = response.Team;
				UpdateTeamInfo();
			});
		}
		private void OnBtnSelectTeamHero(int invitepos,bool invite=false)
		{
			// Records the tapped slot. With invite true and a slot other than the player's own, a
			// leader stores the slot minus one as the invite position, and every player posts the
			// share message. With invite false, only a tap on the player's own slot opens the
			// lineup panel.
			mTeamAddPos = invitepos;
			if(invite)
			{
				if(mTeamPosition != mTeamAddPos)
				{
					if(mTeamPosition == 1)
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
			else if(mTeamPosition == mTeamAddPos)
			{
				OnBtnMemberLine(mTeamPosition);
			    return;
			}
		}
		//邀请列表item默认类型
		private void InviteFriend()
		{
			RefreshTeamList();
			if (null != myTeam)
			{
				if (null != myTeam.Leader && null == myTeam.Member1 && null == myTeam.Member2)
				{
					OnBtnShare();
					return;
				}
				else if (null != myTeam.Leader)
				{
					if ((null != myTeam.Member1 && myTeam.Member1.IsFriend) || (null != myTeam.Member2 && myTeam.Member2.IsFriend))
					{
						OnBtnShare();
						return;
					}
				}
			}
			else
			{
				return;
			}
			GetFriendList();
		}
		private bool isRealMember(GameProto.Member member)
		{
			// A slot counts as a real player only when it is filled and not an invited friend.
			if (null == member)
			{
				return false;
			}
			return !member.IsFriend;
		}
		//开始组队
		private void OnBtnTeamStartBattle(GameObject go)
		{
			// For the leader, starting needs both member slots filled with at least one real
			// player, unless Config's RT_OnePlayerStartBattle allows it. For example, Member1 a
			// friend with Member2 empty fails, while Member1 a friend with Member2 a player
			// passes. For anyone else, the same button, labelled leave by UpdateTeamInfo, quits
			// the team.
			if (null != myTeam)
			{
				if (myTeam.Leader.UserID == GameRuntimeData.userinfo.id)
				{
					bool isbothReal = (isRealMember(myTeam.Member1) || isRealMember(myTeam.Member2)) && null != myTeam.Member1 && null != myTeam.Member2;
					if (Config.Get().RT_OnePlayerStartBattle || isbothReal)
					{
						StartBattle();
						return;
					}
					MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeStartNumLimit, null, null, null);
					return;
				}
				else
				{
					OnBtnLeaveTeam();
				}
			}
		}
		//玩家组队界面
		private void OnBtnLeaveTeam()
		{
			// Hides the team view at once. QuitCallback then sets QueryTeamList, so OnUpdate
			// reloads the list.
			ui.pgo_player_home.gameObject.SetActive(false);
			Quit();
		}
		//更换武将界面
		private void OnBtnSelectHeroBack(GameObject go)
		{
			ui.pgo_hero_select.gameObject.SetActive(false);
		}
		//查看informaiton
		private void OnBtnMemberLine(int invitepos)
		{
			// Opens the lineup panel for the player's own slot. The hero lists are rebuilt first
			// because OnBtnHeroType reads them, and the current hero set by UpdateTeamInfo, if
			// any, is previewed.
			GetSelctCardList();										//更新武将列表
			OnSelectHeroCondition(SelectHeroType.all);
			if (null != mReplaceHero)
			{
				StartCoroutine(CreateReplaceModel(mReplaceHero));	//更新model
				UpdateReplaceHeroInfo(mReplaceHero);				//更新info
			}
			OnBtnHeroType(SelectHeroType.all, invitepos);			//更新列表
			ui.pgo_mylineup.gameObject.SetActive(true);
		}
		private void OnBtnHeroSelectBack(GameObject go)
		{
			if (ui.pgo_hero_select.gameObject.activeSelf)
			{
				ui.pgo_hero_select.gameObject.SetActive(false);
				return;
			}
			ui.pgo_hero_select.gameObject.SetActive(false);
		}
		private void OnBtnLineSelectBack()
		{
			if (ui.pgo_mylineup.gameObject.activeSelf)
			{
				ui.pgo_mylineup.gameObject.SetActive(false);
				return;
			}
			ui.pgo_mylineup.gameObject.SetActive(false);
		}
		//选择武将参军
		List<UserCardData> allherolist = new List<UserCardData>();
		List<UserCardData> meatherolist = new List<UserCardData>();
		List<UserCardData> physicherolist = new List<UserCardData>();
		List<UserCardData> magicherolist = new List<UserCardData>();
		List<UserCardData> supplyherolist = new List<UserCardData>();
		private void GetSelctCardList()
		{
			// Empties the five lists before refilling them, so repeated opens do not duplicate
			// entries.
			if(allherolist.Count>0)
			{
				allherolist.Clear();
			}
			if(meatherolist.Count>0)
			{
				meatherolist.Clear();
			}
			if(physicherolist.Count >0)
			{
				physicherolist.Clear();
			}
			if(magicherolist.Count >0)
			{
				magicherolist.Clear();
			}
			if(supplyherolist.Count >0)
			{
				supplyherolist.Clear();
			}
			List<UserCardData> list = new List<UserCardData>();
			list = GameRuntimeData.cardlist;
			// Sorts the returned list in place by color, then upgrade, then level, then card_id,
			// each in descending order. For example, two cards of equal color and upgrade are
			// ordered by level, with 60 before 45.
			list.Sort((x, y) =>
			{
				if (y.color == x.color)
				{
					//若星级相同
					if (y.upgrade == x.upgrade)
					{
						//若另石相同
						if(y.level ==x.level)
						{
							return y.card_id.CompareTo(x.card_id);
						}
						return y.level.CompareTo(x.level);
					}
					return y.upgrade.CompareTo(x.upgrade);
				}
				return y.color.CompareTo(x.color);
			});
			// Every card enters allherolist. vocation_id 1 to 4 also places it in the meat,
			// physical, magic or supply list, and any other id leaves it only under all.
			if(list.Count >0)
			{
				foreach(var item in list)
				{
					allherolist.Add(item);
					if(item.Card.vocation_id ==1)
					{
						meatherolist.Add(item);
					}
					if(item.Card.vocation_id ==2)
					{
						physicherolist.Add(item);
					}
					if(item.Card.vocation_id ==3)
					{
						magicherolist.Add(item);
					}
					if(item.Card.vocation_id ==4)
					{
						supplyherolist.Add(item);
					}
				}
			}
		}
		private void OnSelectHeroCondition(SelectHeroType selecttype)
		{
			// The chosen filter button is tinted red and the rest white.
			ui.btn_hero_all.GetComponent<UISprite>().color = selecttype == SelectHeroType.all ? Color.red : Color.white;
			ui.btn_hero_meat.GetComponent<UISprite>().color = selecttype == SelectHeroType.meat ? Color.red : Color.white;
			ui.btn_hero_physic.GetComponent<UISprite>().color = selecttype == SelectHeroType.physical ? Color.red : Color.white;
			ui.btn_hero_magic.GetComponent<UISprite>().color = selecttype == SelectHeroType.magic ? Color.red : Color.white;
			ui.btn_hero_supply.GetComponent<UISprite>().color = selecttype == SelectHeroType.supply ? Color.red : Color.white;
		}
		/// <summary>
		/// 武将类型
		/// </summary>
		/// <param name="selecttype"></param>
		/// <param name="invitetype"></param>
		private void OnBtnHeroType(SelectHeroType selecttype ,int invitetype)
		{
			// Destroys the previous hero rows before building rows for the chosen filter;
			// invitetype is passed through unchanged.
			if(mCardItemList.Count >0)
			{
				foreach(var item in mCardItemList)
				{
					if(item !=null)
					{
						GameObject.Destroy(item.gameObject);
					}
				}
				mCardItemList.Clear();
			}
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
		private void ShowSelectCardList(List<UserCardData> ucdlist,int invitetype)
		{
			// A null or empty list leaves the grid empty. Each row is named hero_ plus card_id.
			// Tapping it makes it the pending replacement, updates the info panel and previews the
			// model, but nothing is sent until confirm.
			if(null !=ucdlist && ucdlist.Count >0)
			{
				foreach(var item in ucdlist)
				{
					GameObject go = NGUITools.AddChild(ui.grid_hero_select.gameObject,ui.pgo_select_item);
					go.SetActive(true);
					go.name = "hero_"+item.card_id;
					mCardItemList.Add(go);
					GameObject heroicon = GenericHelper.FindChildByName(go, "hero_icon", true);
					Icons icon = Icons.Get(heroicon);
					RewardInfo info;
					if (icon != null)
					{
						info = new RewardInfo(item);
						icon.Init(info);
					}
					int cardid = item.card_id;
					// _ucd is copied on each iteration, so each row's handler keeps its own card.
					UserCardData _ucd = item;
					GenericHelper.NGUIOnClickSound(go, delegate (GameObject go2)
					{
						mReplaceHero = _ucd.Card;
						mReplaceUcd = _ucd;
						UpdateReplaceHeroInfo(mReplaceHero);
						StartCoroutine(CreateReplaceModel(mReplaceHero));
					}, string.Empty);	
				}
				ui.grid_hero_select.repositionNow = true;
			}
		}
		//武将信息
		private void UpdateReplaceHeroInfo(Card2pb.Card card)
		{
			// Fills the name and descriptions. For slots Skill1 to Skill4 it clears the highlight,
			// binds OnSkill, hides the lock and shows the icon for skill_id_1 to skill_id_4,
			// hiding the icon when there is no skill data. The slot equal to curskill is
			// highlighted again, so the chosen skill tab survives a hero change.
			ui.label_repalce_name.text = MLExtension.name(card);					//名字
			ui.label_desc1.text = MLExtension.vocation_des(card).Replace('\n', ' ');
			ui.label_desc2.text = MLExtension.desc(card);							//描述
			for (int i = 1; i <= 4; i++)
			{
				string skillicon = "Skill" + i;
				GameObject skillitem = GenericHelper.FindChildByName(ui.pgo_mylineup.gameObject, skillicon, true);
				if (null == skillitem)
				{
					continue;
				}
				GameObject highlight1 = GenericHelper.FindChildByName(skillitem, "highlight1", true);
				if (highlight1 != null)
				{
					highlight1.SetActive(false);
				}
				UISprite bg = GenericHelper.FindChildWidgetByName<UISprite>(skillitem, "skill",true);
				if(null == bg)
				{
					continue;
				}
				bg.spriteName = "bg_1";
				TmpSkillItemOfrewardinfo bginfo = TmpSkillItemOfrewardinfo.GetItem(bg.gameObject);
				// The slot number is stored on the background so OnSkill can tell which slot was
				// tapped.
				bginfo.index = i;
				GenericHelper.NGUIOnClickSound(bg.gameObject, delegate(GameObject go)
				{
					OnSkill(go, card);
				}, string.Empty);
				UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(skillitem, "icon",true);
				GameObject _lock = GenericHelper.FindChildByName(skillitem, "lock", true);
				_lock.SetActive(false);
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
				SkillDataInfo skill = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
				if (skill == null)
				{
					icon.enabled = false;
					_lock.SetActive(false);
				}
				else
				{
					icon.enabled = true;
					icon.mainTexture = ResManager.LoadTexture(skill.icon);
				}
				if (i == curskill)
				{
					UpdateCurSkill(i, card);
				}
			}
		}
		/// <summary>
		/// Skill slot 1 to 4 whose details are shown. It is not reset when another hero is picked.
		/// </summary>
		private int curskill = 1;
		private void OnSkill(GameObject go,Card2pb.Card card)
		{
			// Removes the highlight from the slot in curskill, reads the tapped slot's index
			// stored by UpdateReplaceHeroInfo, and shows that skill.
			string skillicon = "Skill" + curskill;
			GameObject skillitem = GenericHelper.FindChildByName(ui.pgo_mylineup, skillicon);
			if (null == skillitem)
			{
				return;
			}
			GameObject highlight1 = GenericHelper.FindChildByName(skillitem, "highlight1", true);
			if (highlight1 != null)
			{
				highlight1.SetActive(false);
			}
			TmpSkillItemOfrewardinfo bginfo = TmpSkillItemOfrewardinfo.GetItem(go);
			curskill = bginfo.index;
			UpdateCurSkill(curskill,card);
		}
		private void UpdateCurSkill(int index,Card2pb.Card card)
		{
			// An index outside 1 to 4 leaves skillid at 0. Without skill data, both labels are
			// emptied and no highlight is set.
			string skillicon = "Skill" + index;
			GameObject skillitem = GenericHelper.FindChildByName(ui.pgo_mylineup, skillicon, true);
			if (null == skillitem)
			{
				return;
			}
			int skillid = 0;
			switch (index)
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
			SkillDataInfo skill = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
			if (skill == null)
			{
				ui.label_skill_name.text = string.Empty;
				ui.label_skill_desc.text = string.Empty;
				return;
			}
			ui.label_skill_name.text = skill.name;
			string desc = SkillDescCache.Share().GetDesc(skill, 0, true);
			ui.label_skill_desc.text = desc;
			GameObject highlight1 = GenericHelper.FindChildByName(skillitem, "highlight1", true);
			if (highlight1 != null)
			{
				highlight1.SetActive(true);
			}
		}
		//更新model
		private IEnumerator CreateReplaceModel(Card2pb.Card card)
		{
			// Coroutine that previews a hero in the lineup panel. After 0.1 seconds it loads the
			// model bundle and waits for all loads. It then destroys the previous preview and
			// builds the new one through setConstellationModel.
			Card2pb.Card config = card;
			replacepivot = ui.pgo_pivot_model.gameObject;
			yield return new WaitForSeconds(0.1f);
			string modelStr = config.model;
			replacespeakName = config.model;
			AssetBundleManager.Get().Load(modelStr);
			while (!AssetBundleManager.Get().IsAllLoad())
			{
				yield return new WaitForEndOfFrame();
			}
			if(null !=replacemodel)
			{
				GameObject.Destroy(replacemodel);
				replacemodel = null;
			}
			replacemodel = this.setConstellationModel(config, modelStr);
			m_animation = replacemodel.gameObject.GetComponent<Animation>();
            IsModelLoad = true;
            IsFinishAni = true;
		}	
		private GameObject setConstellationModel(Card2pb.Card config, string modelStr)
		{
			// Parents the model under replacepivot, offsets and turns it, and lowers its scale by
			// 0.12 on every axis, based on scale.x: a model at scale 1 ends at 0.88. It sets the
			// ngui layer and a box collider, hides run_smoke, and turns Bip01 off and on again if
			// found.
			replacemodel = BasePlayer.CreateAnimatedModel(modelStr, replacepivot.transform.position, new Vector3(0, 180f, 0f));
			float i;
			Vector3 scale = replacemodel.transform.localScale;
			i = scale.x - 0.12f;
			replacemodel.transform.parent = replacepivot.transform;
			replacemodel.transform.localPosition = new Vector3(0f, -0.2f, 0.0f);
			replacemodel.transform.localEulerAngles = new Vector3(0, 163f, 0);
			replacemodel.transform.localScale = new Vector3(i, i, i);
			GenericHelper.SetLayer(replacemodel, "ngui", false);
			replacemodel.name = "player_model";
			BoxCollider collider = replacemodel.AddComponent<BoxCollider>();
			collider.size = new Vector3(1, 2, 1);
			collider.center = new Vector3(0, 1, 0);
			GameObject run = GenericHelper.FindChildByName(replacemodel, "run_smoke");
			if (null != run)
			{
				run.SetActive(false);
			}
			GameObject eunuch = GenericHelper.FindChildByName(replacemodel, "Bip01");
			if (null != eunuch)
			{
				eunuch.SetActive(false);
				eunuch.SetActive(true);
			}
			return replacemodel;
		}
		//替换
		private void ReplaceTeamHero(UserCardData ucd,int invitetype)
		{
			// Closes the lineup panel first, so a null card still closes it. The request rebuilds
			// the 3v3 formation from pvponlineline: the entry at position 1 becomes the chosen
			// card at site 2, and other entries keep their position and site unless their card id
			// is already in the request. For example, lineup (10, pos 1) and (20, pos 2) with card
			// 20 chosen yields only (20, pos 1, site 2).
			ui.pgo_mylineup.gameObject.SetActive(false);
			if (null == ucd)
			{
				return;
			}
			Card2pb.CardFormationSiteRequest csfr1 = new Card2pb.CardFormationSiteRequest();
			//发送对象 type ==2:3v3 队伍
			csfr1.type = 2;
			List<Lineup> line = GameRuntimeData.userinfo.pvponlineline;
			for (int i = 0; i < line.Count; i++)
			{
				Card2pb.CardSiteArray cardsite1 = new Card2pb.CardSiteArray();
				if (line[i].position == 1)
				{
					cardsite1.user_card_id = ucd.id;
					cardsite1.position = 1;
					cardsite1.site = 2;
					csfr1.card_site_array.Add(cardsite1);
				}
				else
				{
					bool needskip = false;
					if(null !=csfr1.card_site_array && csfr1.card_site_array.Count >0)
					{
						foreach (Card2pb.CardSiteArray item in csfr1.card_site_array)
						{
							if (item.user_card_id == line[i].id)
							{
								needskip = true;
								break;
							}
						}
					}
					if (needskip)
					{
						continue;
					}
					cardsite1.user_card_id = line[i].id;
					cardsite1.position = line[i].position;
					cardsite1.site = line[i].site;
					csfr1.card_site_array.Add(cardsite1);
				}
			}
			WWWRequestHelper.SendRequest2<Card2pb.CardFormationSiteRequest, Card2pb.PublicResponse>(WWWURL.formationSite, csfr1, delegate(Card2pb.PublicResponse response)
			{
				// On reply, the slot's model is rebuilt and the player's updated Member is sent to
				// the team server.
				StartCoroutine(CreateSelectModel(ucd.Card, invitetype));
				UpdateMember();
			});
		}
		/// <summary>
		/// Rebuilds the hero display of slot 1, 2 or 3. The old HeroModel and 3D root are
		/// destroyed, one frame passes, and then a fresh slot prefab is added, its background is
		/// hidden and a HeroModel is initialised with the card. Slots 2 and 3 also hide their wait
		/// label and invite button. Finally, each slot texture whose HeroModel is null is hidden.
		/// </summary>
		private IEnumerator CreateSelectModel(Card2pb.Card card,int index)
		{
			//创建新model之前先destroy原有的
			if(index == 1)
			{
				if (null != mHeroModel)
				{
					mHeroModel.Destroy();
				}
				mHeroModel = null;
				if (null != mUIRoot3D)
				{
					GameObject.Destroy(mUIRoot3D);
					mUIRoot3D = null;
				}
			}
			if(index == 2)
			{
				if (null != mHeroModel2)
				{
					mHeroModel2.Destroy();
				}
				mHeroModel2 = null;
				if (null != mUIRoot3D2)
				{
					GameObject.Destroy(mUIRoot3D2);
					mUIRoot3D2 = null;
				}
				ui.label_wait_player2.gameObject.SetActive(false);
				ui.btn_invite2.gameObject.SetActive(false);
			}
			if(index == 3)
			{
				if (null != mHeroModel3)
				{
					mHeroModel3.Destroy();
				}
				mHeroModel3 = null;
				if (null != mUIRoot3D3)
				{
					GameObject.Destroy(mUIRoot3D3);
					mUIRoot3D3 = null;
				}
				ui.label_wait_player3.gameObject.SetActive(false);
				ui.btn_invite3.gameObject.SetActive(false);
			}
			// Waiting one frame lets Unity's deferred Destroy calls above complete before the new
			// prefab is added.
			yield return new WaitForEndOfFrame();
			if (index == 1)
			{
				GameObject obj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero_3d");
				mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, obj);
				SetBg(index);
				mHeroModel = ui.pgo_player1.AddComponent<HeroModel>();
				mHeroModel.Init(card,index);
				ui.texture_hero_1.gameObject.SetActive(true);
			}
			if (index == 2)
			{
				GameObject obj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero2_3d");
				mUIRoot3D2 = NGUITools.AddChild(StateManager.share.ngui_3d_root, obj);
				SetBg(index);
				mHeroModel2 = ui.pgo_player2.AddComponent<HeroModel>();
				mHeroModel2.Init(card,index);
				ui.texture_hero_2.gameObject.SetActive(true);
			}
			if (index == 3)
			{
				GameObject obj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero3_3d");
				mUIRoot3D3 = NGUITools.AddChild(StateManager.share.ngui_3d_root, obj);
				SetBg(index);
				mHeroModel3 = ui.pgo_player3.AddComponent<HeroModel>();
				mHeroModel3.Init(card,index);
				ui.texture_hero_3.gameObject.SetActive(true);
			}
			if (null == mHeroModel)
			{
				ui.texture_hero_1.gameObject.SetActive(false);
			}
			if (null == mHeroModel2)
			{
				ui.texture_hero_2.gameObject.SetActive(false);
			}
			if (null == mHeroModel3)
			{
				ui.texture_hero_3.gameObject.SetActive(false);
			}
		}
		//设置背景
		protected void SetBg(int index)
		{
			// Hides the background of the slot's newly added 3D prefab. It needs the matching
			// mUIRoot3D field to be set, which CreateSelectModel does just before calling it.
			if(index == 1)
			{
				ui_scene_playerhero_3d _ui = mUIRoot3D.GetComponent<ui_scene_playerhero_3d>();
				_ui.pgo_bg.SetActive(false);
			}
			if(index == 2)
			{
				ui_scene_playerhero2_3d _ui = mUIRoot3D2.GetComponent<ui_scene_playerhero2_3d>();
				_ui.pgo_bg.SetActive(false);
			}
			if(index ==3)
			{
				ui_scene_playerhero3_3d _ui = mUIRoot3D3.GetComponent<ui_scene_playerhero3_3d>();
				_ui.pgo_bg.SetActive(false);
			}			
		}
		#endregion
		private void OnConnectionLost(NetworkEvent e)
		{
			// Closes any overlay and, unless a dialog is already open, offers either leaving for
			// the main menu or retrying. Retrying clears the flag and reloads the team list.
			Debug.Log("StateRealTime:OnConnectionError: " + e);
			if (waiting != null)
			{
				waiting.DestroyMe();
				waiting = null;
			}
			if (popErrorDialog)
			{
				return;
			}
			popErrorDialog = true;
			MessageBoxMgr.instance.PopDialog(string.Empty, MLString.Text00051, MLString.Text_Likai, MLString.Text00213, delegate()
			{
				StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			}, delegate()
			{
				popErrorDialog = false;
				GetTeamList();
			}, null);
		}
		/// <summary>
		/// 更新队伍
		/// </summary>
		private void UpdateTeamInfo()
		{
			// Redraws from mState and myTeam. In Team, each of Leader, Member1 and Member2 either
			// shows name, icon, level and a hero model, or shows the wait label and invite button.
			// The slot whose UserID is the local user sets mTeamPosition to 1 to 3, sets
			// mReplaceHero and sets the start button text: start for the leader, leave for a
			// member. In ShowTeamList, only the team list panel is shown.
			ui.pgo_home_limit.gameObject.SetActive(false);
			MyRealTimeInfo();
			if (State.Team == mState)
			{
				if (null != myTeam.Leader)
				{
					Card2pb.Card leader = GameInfoDatabase.FindCard(myTeam.Leader.CardID);
					//队伍首位是队长情况
					if (myTeam.Leader.UserID == GameRuntimeData.userinfo.id)
					{
						mTeamPosition = 1;
						mReplaceHero = leader;
						ui.label_start_battle.text = MLString.Text_KaiZhan;
					}
					ui.texture_player1.mainTexture = ResManager.LoadTexture(myTeam.Leader.UserIcon);
					ui.label_player1.text = myTeam.Leader.UserName;
					ui.label_player_level1.text = myTeam.Leader.UserLevel.ToString();
					if (null != leader)
					{
						StartCoroutine(CreateSelectModel(leader, 1));
					}
					ui.btn_player1.gameObject.SetActive(true);
				}
				else
				{
					ui.btn_player1.gameObject.SetActive(false);
					ui.label_wait_player1.gameObject.SetActive(true);
					ui.btn_invite1.gameObject.SetActive(true);
					ui.texture_hero_1.gameObject.SetActive(false);
					ui.label_player_replace1.gameObject.SetActive(false);
				}
				if (null != myTeam.Member1)
				{
					Card2pb.Card m1 = GameInfoDatabase.FindCard(myTeam.Member1.CardID);
					if (myTeam.Member1.UserID == GameRuntimeData.userinfo.id)
					{
						mTeamPosition = 2;
						mReplaceHero = m1;
						ui.label_start_battle.text = MLString.Text_Likai;
					}
					ui.texture_player2.mainTexture = ResManager.LoadTexture(myTeam.Member1.UserIcon);
					ui.label_player2.text = myTeam.Member1.UserName;
					ui.label_player_level2.text = myTeam.Member1.UserLevel.ToString();
					if (null != m1)
					{
						StartCoroutine(CreateSelectModel(m1, 2));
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
				if (null != myTeam.Member2)
				{
					Card2pb.Card m2 = GameInfoDatabase.FindCard(myTeam.Member2.CardID);
					if (myTeam.Member2.UserID == GameRuntimeData.userinfo.id)
					{
						mTeamPosition = 3;
						mReplaceHero = m2;
						ui.label_start_battle.text = MLString.Text_Likai;
					}
					ui.texture_player3.mainTexture = ResManager.LoadTexture(myTeam.Member2.UserIcon);
					ui.label_player3.text = myTeam.Member2.UserName;
					ui.label_player_level3.text = myTeam.Member2.UserLevel.ToString();
					if (null != m2)
					{
						StartCoroutine(CreateSelectModel(m2, 3));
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
				ui.pgo_team_home.gameObject.SetActive(false);
				ui.pgo_player_home.gameObject.SetActive(true);
				// Only the player's own slot shows the replace hint. If the player is not found in
				// any slot, mTeamPosition keeps its last value.
				ui.label_player_replace1.gameObject.SetActive(mTeamPosition == 1);
				ui.label_player_replace2.gameObject.SetActive(mTeamPosition == 2);
				ui.label_player_replace3.gameObject.SetActive(mTeamPosition == 3);
			}
			if (State.ShowTeamList == mState)
			{
				ui.pgo_player_home.gameObject.SetActive(false);
				ui.pgo_team_home.gameObject.SetActive(true);
			}
		}
		//开始战斗
		private void StartBattle()
		{
			// isMatching is set at once, so OnUpdate starts the team walk before the server
			// answers.
			isMatching = true;
			if (waiting == null)
			{
				waiting = TStateNetworkWaiting.Create("Matching...");
			}
			TeamSyncDataHandler.Clear();
			GameProto.TeamStartBattleRequest request = new GameProto.TeamStartBattleRequest();
			request.Team1TowerID = BattleStatus.Team1TowerID;
			request.Team2TowerID = BattleStatus.Team2TowerID;
			// Tower life falls back to 500000 when the enemy entry is missing. Otherwise it is
			// life plus life_grow per tower level; for example, life 1000, life_grow 50 and level
			// 4 give 1200.
			int towerLife = 500000;
			Card2pb.Enemy monsterCard = GameInfoDatabase.FindEnemy(BattleStatus.Team1TowerID);
			if (null != monsterCard)
			{
				towerLife = monsterCard.life + monsterCard.life_grow * BattleStatus.TowerLevel;
			}
			request.TowerLife = towerLife;
			ClientManager.Get.SendStream2<GameProto.TeamStartBattleRequest, GameProto.TeamResponse>("Team_StartBattle", request, StartBattleCallback);
		}
		private void StartBattleCallback(GameProto.TeamResponse response)
		{
			// ErrorCode above 1 is ignored. Otherwise ClickStart lets OnUpdate go on once the
			// state is SyncData and the sync data is complete.
			if (response.ErrorCode > 1)
			{
				return;
			}
			myTeam = response.Team;
			ClickStart = true;
		}
		//退出队伍
		private void Quit()
		{
			GameProto.TeamQuitRequest request = new GameProto.TeamQuitRequest();
			ClientManager.Get.SendStream2<GameProto.TeamQuitRequest, GameProto.TeamResponse>("Team_Quit", request, QuitCallback);
		}
		private void QuitCallback(GameProto.TeamResponse response)
		{
			// On success the team is dropped, and QueryTeamList makes the next OnUpdate call
			// GetTeamList. That call sets Init, so the reload happens once.
			if (response.ErrorCode > 1)
			{
				return;
			}
			myTeam = null;
			mState = State.QueryTeamList;
		}
		//更新成员加入队伍
		private void UpdateMember()
		{
			// Sends the Member rebuilt by GetMe, whose CardID is read from the first 3v3 lineup
			// entry, then redraws from the server's team.
			GameProto.UpdateMemberRequest request = new GameProto.UpdateMemberRequest();
			request.Me = GetMe();
			ClientManager.Get.SendStream2<GameProto.UpdateMemberRequest, GameProto.TeamResponse>("Team_UpdateMember", request, delegate(GameProto.TeamResponse response)
			{
				if (response.ErrorCode > 1)
				{
					return;
				}
				myTeam = response.Team;
				UpdateTeamInfo();
			});
		}
		//加入队伍
		private void Join(long teamID)
		{
			// Error codes 202, 203 and 204 show the join-condition tip; other errors above 1
			// return without a message.
			GameProto.TeamJoinRequest request = new GameProto.TeamJoinRequest();
			request.TeamID = teamID;
			request.Me = GetMe();
			ClientManager.Get.SendStream2<GameProto.TeamJoinRequest, GameProto.TeamResponse>("Team_Join", request, delegate(GameProto.TeamResponse response)
			{
				if (response.ErrorCode > 1)
				{
					if (response.ErrorCode == 202 || response.ErrorCode == 203 || response.ErrorCode == 204)
					{
						MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeJoinConditionTip, null, null, null);
					}
					return;
				}
				mState = State.Team;
				myTeam = response.Team;
				UpdateTeamInfo();
			});
		}
		private GameProto.Member GetMe()
		{
			// Builds the Member sent in create, join and update requests. UnionID is sent as 0,
			// and Score is the PVP integral.
			GameProto.Member member = new GameProto.Member();
			member.AreaID = GameRuntimeData.AreaId;
			member.UserID = GameRuntimeData.userinfo.id;
			member.UserName = GameRuntimeData.userinfo.nickname;
			member.UserLevel = GameRuntimeData.userinfo.level;
			member.UserIcon = GameRuntimeData.userinfo.head;
			member.UnionID = 0;
			member.CardID = GetMainCardID();
			member.Score = GameRuntimeData.userinfo.pvp_integral;
			return member;
		}
		private int GetMainCardID()
		{
			// Returns 0 when neither lineup has an entry or the user card cannot be found;
			// otherwise returns the card_id of the first entry's user card.
			Lineup lineup = new Lineup();
			List<Lineup> lineups = GameRuntimeData.userinfo.pvponlineline;
			UserCardData ucd = new UserCardData();
			// With no 3v3 lineup the first story lineup card is used and also sent as the 3v3 lead
			// in the background; the card id returned comes from that story card.
			if (null == lineups || lineups.Count == 0)
			{
				List<Lineup> storyline = GameRuntimeData.userinfo.storyline;
				if (null == storyline || 0 == storyline.Count)
                {
                    return 0;
                }
				lineup = storyline[0];
				UserCardData card = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
				ucd = card;
				if (null != card)
				{
					Card2pb.CardFormationSiteRequest request = new Card2pb.CardFormationSiteRequest();
					request.type = 2;
					Card2pb.CardSiteArray arr = new Card2pb.CardSiteArray();
					arr.user_card_id = card.id;
					arr.position = 1;
					request.card_site_array.Add(arr);
					WWWRequestHelper.SendRequest2<Card2pb.CardFormationSiteRequest, Card2pb.PublicResponse>(WWWURL.formationSite, request, delegate(Card2pb.PublicResponse response)
					{
					});
				}
			}
			else
			{
				lineup = lineups[0];
				ucd = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
			}
			if (null == lineup || null == ucd)
			{
				return 0;
			}
			return ucd.card_id;
		}
		//一切清除后做什么
		public override void OnLeave()
        {
            // Calls the base first, then drops ui and the static share. It destroys the three hero
            // models, their 3D roots, the matching scene, the preview model and the static tip,
            // and removes the socket callbacks added in OnEnter.
            base.OnLeave();
			ui = null;
			//清除静态变量
			mShare = null;
			if(null !=mHeroModel)
			{
				mHeroModel.Destroy();
			}
			this.mHeroModel = null;
			if(null !=mHeroModel2)
			{
				mHeroModel2.Destroy();
			}
			this.mHeroModel2 = null;
			if(null !=mHeroModel3)
			{
				mHeroModel3.Destroy();
			}
			this.mHeroModel3 = null;
			if(null != mUIRoot3D)
			{
				GameObject.Destroy(mUIRoot3D);
				mUIRoot3D = null;
			}
			if(null!=mUIRoot3D2)
			{
				GameObject.Destroy(mUIRoot3D2);
				mUIRoot3D2 = null;
			}
			if(null!=mUIRoot3D3)
			{
				GameObject.Destroy(mUIRoot3D3);
				mUIRoot3D3 = null;
			}
			if (null != root3d)
			{
				GameObject.Destroy(root3d);
				root3d = null;
			}
			if (null != replacemodel)
			{
				GameObject.Destroy(replacemodel);
				replacemodel = null;
			}
			if (null != mTip)
			{
				GameObject.Destroy(mTip.gameObject);
				mTip = null;
			}
			// ClickStart and popErrorDialog are reset so a later entry starts with neither flag
			// set.
			ClickStart = false;
			ClientManager.Get.RemoveLostEvent(OnConnectionLost);
			ClientManager.Get.RemoveCallback("Team_Update");
			ClientManager.Get.RemoveCallback("Team_Match");
			popErrorDialog = false;
        }
        public override void OnUpdate()
        {
            // Runs the child state and the chat scroll each frame, then acts on one-shot flags.
            // isMatching hides the panels and starts the team walk, and HasMatched switches to
            // battle. SyncData with complete sync and ClickStart starts the enemy reveal, and
            // QueryTeamList reloads the list. Each flag is cleared before its action, so the
            // action runs once.
            if (current)
			{
				current.OnUpdate();
			}
			if (chatscroll != null)
			{
				chatscroll.OnUpdate();
			}
			ui.pgo_chat_info.gameObject.SetActive(true);
			if(isMatching)
			{
				isMatching = false;
				if (null != WidgetStateHelp.share)
				{
					WidgetStateHelp.share.OnLeave();
				}
				ui.pgo_team_home.gameObject.SetActive(false);
				ui.pgo_player_home.gameObject.SetActive(false);
				ui.pgo_mylineup.gameObject.SetActive(false);
				if (null != ChatPanelNew.Share)
				{
					ChatPanelNew.Share.Hide();
				}
				StartCoroutine(ShowMyTeamModel());
			}
			if (HasMatched)
			{
				HasMatched = false;
				mState = State.Battle;
				BattleStatus.battleType = BattleType.RealTime3v3_Strength;
				StateManager.share.ToBattleManager();
			}
			// All three conditions are needed: the state set by OnTeamMatch, the data collected by
			// TeamSyncDataHandler, and ClickStart from the start callback or the Team_Update push.
			if(mState == State.SyncData && TeamSyncDataHandler.IsSync() && ClickStart)
			{
				ClickStart = false;
				if (null != waiting)
				{
					waiting.DestroyMe();
					waiting = null;
				}
				StartCoroutine(ShowEnemyTeamModel(TeamSyncDataHandler.ennemyCardList));
			}
			if (State.QueryTeamList == mState)
			{
				GetTeamList();
			}
		}
		public void ToStateMain()
		{
			ChangeState(null);
		}
		#region Prefabs
		/// <summary>
		/// Holds one pending friend invite: the friend list entry, the Member sent in Team_Invite,
		/// and the sync data that OnPvp passes to TeamSyncDataHandler.
		/// </summary>
		private class FriendData
		{
			public FriendInfo FriendInfo;
			public GameProto.Member Member;
			public GameProto.PVPSyncData SyncData;
		}
		/// <summary>
		/// Shared across instances. It is created on the first ShowTip call and destroyed in
		/// OnLeave.
		/// </summary>
		private static CommonTip mTip;
		public static void ShowTip(RewardInfo rewardInfo)
		{
			// Null input is ignored. Otherwise the tip is created once, then shown and refilled
			// with this reward.
			if (null == rewardInfo)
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
		#endregion

		#region uiroot
		protected uiroot_realtime3v3 ui;
		protected static StrengthRealTime mShare;
		public static StrengthRealTime share
		{
			get
			{
				return mShare;
			}
		}
		protected void CreateUI()
		{
			// Must run before any ui access; OnEnter calls it before its other UI work.
			CreateUIRoot("uiroot_realtime3v3");
			ui = uiroot.GetComponent<uiroot_realtime3v3>();
		}
		#endregion
}
