/*
 * Drives the real-time 1v1 arena matchmaking screen, from showing the player's lineup and reward
 * tables to searching for an opponent and handing off to battle. OnEnter builds the UI root, wires
 * widgets and 3D scene objects in InitUI, adds a child info state and sends a chest request. The
 * matchState field is shared by the button handlers, network callbacks and the per-frame OnUpdate.
 * OnBtnMatch moves it from Idle to Matching, a TCP callback or a forty-second fallback leads to
 * RealtimePvpPHPRequest and OnPvp, and OnPvp sets Matched. OnUpdate then starts a three-second
 * countdown and switches to battle. CancelMatch returns to Idle, and a lost connection sets Fail
 * until its warning box is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using UnityEngine;
using System.Collections;

public class StateArenaMatching : SceneState
{
	#region Result
	/// <summary>
	/// Set to the live instance in OnEnter and read back through the static share property.
	/// </summary>
	protected static StateArenaMatching mShare = null;
	#endregion
	/// <summary>
	/// Set to None in InitUI; nothing else in this class reads it.
	/// </summary>
	private BattleMode mBattleMode;
	
	/// <summary>
	/// InitUI sets this to RealTime1v1, so each later check against RealTime1v1 takes its true
	/// branch.
	/// </summary>
	public BattleType mBattleType;
	/// <summary>
	/// Counts time since the search began; OnUpdate shows it and compares its Seconds with
	/// force_vs_robot_seconds.
	/// </summary>
	DeltaTimer matchTimer;
	/// <summary>
	/// Its Seconds is set to MatchSucceedCountDown when a match is found, and its text is written
	/// to labelTimer.
	/// </summary>
	CountdownTimer afterMatchTimer;
	#region Components
	
	UILabel labelTimer;
	UILabel matchLabel;
	UILabel enemyNameLabel;
	UILabel tipLabel;
	/// <summary>
	/// Frame counter for the Matching branch of OnUpdate; the timer label is refreshed only when it
	/// is 0, once every 25 frames.
	/// </summary>
	float cdTime = 0;
	
	UIScrollView scrollview = null;
	GameObject waittingTextObj;
	
	#endregion
	#region Variables
	
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	int mteamAddType = 0;
	/// <summary>
	/// When true as InitUI runs, it is reset to false and RequestBonus runs once, so setting it
	/// before this state is entered asks for one reward popup.
	/// </summary>
	public static bool hasBonus = false;
	/// <summary>
	/// Baseline medal count. RequestBonus shows the difference from it as a medal reward, and it is
	/// reset when the countdown ends and after each bonus request.
	/// </summary>
	public static int currentmedal = GameRuntimeData.userinfo.medal;
	/// <summary>
	/// Records the player's pvp_integral at the moment a match search starts.
	/// </summary>
	public static int pre_pvp_integral = 0;
	
	/// <summary>
	/// After RankReward runs, this holds the same list object as GameInfoDatabase.info.pvpStage
	/// rather than a copy, so its descending sort also reorders the database list.
	/// </summary>
	private List<Card2pb.PvpStage> mRewardList = new List<PvpStage>();
	
	private List<UserCardData> allherolist    = new List<UserCardData>();
	private List<UserCardData> meatherolist   = new List<UserCardData>();
	private List<UserCardData> physicherolist = new List<UserCardData>();
	private List<UserCardData> magicherolist  = new List<UserCardData>();
	private List<UserCardData> supplyherolist = new List<UserCardData>();
	private UIScrollView rewardscrollview = null;
	/// <summary>
	/// Not filled by this class.
	/// </summary>
	private List<GameObject> mCardItemList = new List<GameObject>();
	/// <summary>
	/// While true, the store, back, modify, match and player-info buttons do nothing, and lineup
	/// models are parented to the "player" objects rather than the "players" objects.
	/// </summary>
	private bool IsElevatorWork = false;
	
    private GameObject BtnStore;
    private GameObject BtnCoin;
    private UILabel LabelCoinCount;
    private UISlider SliderLevel;
	
	/// <summary>
	/// Sprite name given to the selected reward tab in RewawrdTypeCondition.
	/// </summary>
	string label_02 = "label_02";
	/// <summary>
	/// Sprite name given to the unselected reward tab.
	/// </summary>
	string label_01 = "label_01";
	
	/// <summary>
	/// Phases of a search. Idle allows the menu buttons. Matching runs while waiting for an
	/// opponent. Matched lasts one OnUpdate call that starts the countdown. Counting waits for the
	/// countdown callback, which sets Succeed. Fail is set on connection loss until the warning box
	/// calls CancelMatch.
	/// </summary>
	enum ArenaMatchState
	{
		Idle,
		Matching,
		Matched,
		Counting,
        Succeed,
        Fail,
	}
	
	/// <summary>
	/// Clones made by BattleReward; each call destroys the old ones before adding new ones.
	/// </summary>
	private List<GameObject> mRewardItemList = new List<GameObject>();
	/// <summary>
	/// Copied from the user's pvp_exp in InitUI and not read again here.
	/// </summary>
	private int IntMatchingExp = 0;
	
	/// <summary>
	/// Looping transmit effect; shown when a search starts and hidden on cancel or once enemy
	/// models begin to appear.
	/// </summary>
	private GameObject FxHeroMiddle;
	/// <summary>
	/// One-shot transmit effect shown in ShowEnemyLineup after the enemy models' bundles have
	/// loaded.
	/// </summary>
	private GameObject FxHeroMiddle2;
	/// <summary>
	/// Per-enemy transmit effects found under each "enemy" slot and switched on as enemies appear.
	/// </summary>
	private List<GameObject> FxHeroOthers = new List<GameObject>();
	/// <summary>
	/// Shown while searching, hidden when an opponent is found.
	/// </summary>
	private GameObject wenhaoObj;
	private ArenaMatchState matchState;
	/// <summary>
	/// Hidden when a search starts; SetupBXUI reads the bx1 labels from it.
	/// </summary>
	private GameObject m_bx_panel;
	private bool m_isStart;
	private GameObject pgo_disable_panel;
	private UILabel Label_arenamsg_countdown;
	private UILabel Label_para_refresh_cost;
	private UISprite Label_para_refresh_cost_sprite;
	private UILabel Label_opponent_name;
	private UILabel Label_opponent_rank;
	protected MatchStore mMatchStore;
	/// <summary>
	/// Frame counter for the animated dots on the match label; it resets after passing 10.
	/// </summary>
	private int frameCount;
	private bool IsEnd;
	/// <summary>
	/// Number of dots shown after the match label; after 3 dots the next tick resets the text.
	/// </summary>
	private int dotNum;
	private GameObject m_rewardPanel;
	private Vector3 m_rewardPosition;
	/// <summary>
	/// Not filled by this class.
	/// </summary>
	private List<Card2pb.RandRewardDetail> m_randdetail;
	private UILabel Labeldesc;
	private Icons IconsTips;
	private GameObject ObjTipRewardIcon;
	private Card2pb.RandRewardDetail mdetail;
	/// <summary>
	/// Seconds written into afterMatchTimer when an opponent is found.
	/// </summary>
	private int MatchSucceedCountDown = 3;
	/// <summary>
	/// Start positions of scene objects players1 to players4, captured once in InitUI. ShowMyLineup
	/// indexes it with position-1, so lineup positions must be 1 to 4.
	/// </summary>
	private Vector3[] orgPlayerPos = new Vector3[4];
	private List<GameObject> rewardItems = new List<GameObject>();
	/// <summary>
	/// Detail passed to the tip by Ontips. It keeps its last value when the pressed object is not a
	/// key of dic.
	/// </summary>
	private Card2pb.RandRewardDetail m_detail = new Card2pb.RandRewardDetail();
	/// <summary>
	/// Maps a reward icon object to its reward detail so Ontips can find what was pressed.
	/// </summary>
	private Dictionary<GameObject, Card2pb.RandRewardDetail> dic = new Dictionary<GameObject, Card2pb.RandRewardDetail>();
	/// <summary>
	/// Lets the fallback request fire only once per search. It is cleared when the fallback is sent
	/// and set again in the Idle and Matched branches of OnUpdate.
	/// </summary>
	private bool force_vs_robot = true;
	/// <summary>
	/// Seconds of searching after which OnUpdate requests an opponent with n = 2 instead of waiting
	/// for the TCP callback.
	/// </summary>
	private int force_vs_robot_seconds = 40;
	/// <summary>
	/// Enemy models created by ShowEnemyLineup. They are kept inactive until one second after
	/// creation.
	/// </summary>
	private List<GameObject> models = new List<GameObject>();
	private float requesttimer = -1f;
	protected StateArenaSkyLadderPlayerInfo mStateArenaSkyLadderPlayerInfo;
	protected uiroot_arena_matching ui;
	#endregion
	
	#region Life Cycle
	
	/// <summary>
	/// Third step of OnEnter. It marks the battle as real-time 1v1, sends the chest request and
	/// hides the shared NGUI 3D camera, which OnLeave turns back on.
	/// </summary>
	public void Init()
	{
		BattleStatus.battleType = BattleType.RealTime1v1;
		
		RequestChestInfo();
		
		StateManager.share.ngui_3d_camera.gameObject.SetActive(false);
		
	}
	
	private CommonTip mTip;
	/// <summary>
	/// Builds the shared CommonTip on first use and reuses it afterwards; a null reward does
	/// nothing.
	/// </summary>
	public void ShowTip(RewardInfo rewardInfo)
	{
		if(rewardInfo == null)
		{
			return;
		}
		
		if(mTip == null)
		{
			mTip = CommonTip.Create();
		}
		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(rewardInfo);
	}
	
	/// <summary>
	/// Hides the tip without destroying it, so the next press can reuse it.
	/// </summary>
	public void HideTip()
	{
		if(mTip != null)
		{
			mTip.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Undoes what OnEnter set up. It drops the connection-lost handler, destroys both 3D roots and
	/// any hero models, marks the arena match as played, turns the shared 3D camera back on and
	/// clears the door loading screen if it exists.
	/// </summary>
	public override void OnLeave ()
	{
		base.OnLeave ();
		ClientManager.Get.RemoveLostEvent(OnConnectionLost);
		GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
		
		NGUITools.Destroy(mUIRoot3D);
		NGUITools.Destroy(root3d);
		mUIRoot3D = null;
		root3d = null;
		
		GameRuntimeData.IsArenaMatchPlayed = true;
		
		StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
		StateManager.share.HidePVPArenaMatchChatNotice();

		if (mTip != null)
		{
			UnityEngine.Object.Destroy(mTip.gameObject);
			mTip = null;
		}
		if (mHeroModel != null)
		{
			UnityEngine.Object.Destroy(mHeroModel);
		}
		if (mHeroModel2 != null)
		{
			mHeroModel2.Destroy();
		}
		mHeroModel2 = null;
		if (mUIRoot3D2 != null)
		{
			UnityEngine.Object.Destroy(mUIRoot3D2);
			mUIRoot3D2 = null;
		}
		
		if (mHeroModel3 != null)
		{
			mHeroModel3.Destroy();
		}
		mHeroModel3 = null;
		if (mUIRoot3D3 != null)
		{
			UnityEngine.Object.Destroy(mUIRoot3D3);
			mUIRoot3D3 = null;
		}
		
		if(LoadingUI_Door.Instance != null)
		{
			LoadingUI_Door.Clear();
		}
	}
	
	/// <summary>
	/// 初始化UI
	/// </summary>
	private void InitUI()
	{
		// Second step of OnEnter. It needs ui from CreateUI. It finds widgets, loads the 3D
		// matching scene, wires every button, fills the reward grids and starts the lineup
		// coroutine.
		mBattleMode = BattleMode.None;
		
		var scrollView = GenericHelper.FindChildByName(ui.gameObject, "ScrollViewHero", true);
		scrollview = scrollView.GetComponent<UIScrollView>();
		
		PvPUserCardDataList = new List<UserCardData>();
		
		// The 3D scene is placed under the shared NGUI 3D root at the world origin, and
		// ShowMyLineup and ShowEnemyLineup look up their slots in it.
		var resObj = ResManager.LoadNGUIRes("ui_new/ui_arena_matching_3d");
		root3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, resObj);
		root3d.transform.position = Vector3.zero;
		
		// Records the start positions of players1 to players4 so ShowMyLineup can put each slot
		// back before moving it again. A missing slot records the origin.
		for (var i = 1; i <= 4; i++)
		{
			var p = GenericHelper.FindChildByName(root3d, "players" + i, false);
			
			if (p != null)
			{
				var pos = p.transform.position;
				
				orgPlayerPos[i-1] = new Vector3(pos.x, pos.y, pos.z);
			}
			else
			{
				orgPlayerPos[i-1] = new Vector3(0, 0, 0);
			}
		}
		
		var cameraobj = GenericHelper.FindChildByName(root3d, "Camera3D", true);
		camera3d = cameraobj.GetComponent<Camera>();
		// Fixed view angle for the matching scene camera: tilted 18 degrees and turned to face
		// back along the z axis.
		camera3d.transform.eulerAngles = new Vector3(18, 180, 0);
		camera3d.gameObject.SetActive(true);

		
		// 传送阵特效
		FxHeroMiddle = GenericHelper.FindChildByName(root3d, "fx_transmit_loop", false);
        FxHeroMiddle2 = GenericHelper.FindChildByName(root3d, "fx_transmit_once1", false);
		
		// Both transmit effects start hidden; OnBtnMatch and ShowEnemyLineup switch them on.
		FxHeroMiddle.SetActive(false);
        FxHeroMiddle2.SetActive(false);
		
		// A plain loading screen is shown only when the door loading screen is not already up.
		// ShowMyLineup clears it once the models are placed.
		if (LoadingUI_Door.Instance == null) LoadingUI.Create(false);
		
		StateManager.share.ShowPVPArenaMatchChatNotice();
		
		// The search starts in Idle with fresh timers, and the frame counter restarts at 0.
		matchState = ArenaMatchState.Idle;
		matchTimer = new DeltaTimer();
		
        afterMatchTimer = new CountdownTimer();
		cdTime = 0;
	
		mBattleType = BattleType.RealTime1v1;
		
		var obj = GenericHelper.FindChildByName(mUIRoot, "btn_album", true);
		GenericHelper.NGUIOnClickSound(obj, OnBtnAlbum);
		
		btn_match = GenericHelper.FindChildByName(mUIRoot, "btn_match", true);
		
		// One pass over every child, including inactive ones, finds the reward panel, the chest
		// panel, the back button and the 3D camera by exact name. btn_match is skipped here
		// because it gets its own handler later.
		Transform[] trans = mUIRoot.GetComponentsInChildren<Transform>(true);
        foreach(Transform t in trans)
        {
            if(t.name.CompareTo("btn_match") == 0)
            {
                continue;
            }
			
			if (t.name.CompareTo("panel_reward") == 0)
			{
				m_rewardPanel = t.gameObject;
				// The reward panel starts hidden and is shown by OnShowRewardInfo.
				m_rewardPanel.SetActive(false);
			}
			else if (t.name.CompareTo("bx_panel") == 0)
			{
				m_bx_panel = t.gameObject;
			}
			else if(t.name.CompareTo("but_back") == 0)
			{
				UIEventListener.Get(t.gameObject).onClick += this.OnBtnBack;
			}
			else if(t.name.CompareTo("Camera3D") == 0)
			{
				Camera cam = t.GetComponent<Camera>();
				
				// The camera renders only the Default, shadow, player and TransparentFX layers,
				// which is why lineup models are moved to the player layer.
				cam.cullingMask = (int)GenericHelper.GetLayerMask("Default")
					| (int)GenericHelper.GetLayerMask("shadow")
						| (int)GenericHelper.GetLayerMask("player")
							| (int)GenericHelper.GetLayerMask("TransparentFX");
			}
        }

        // Must follow the scan above, because SetupBXUI reads m_rewardPanel and m_bx_panel, which
        // that scan sets.
        SetupBXUI(mUIRoot);
		pgo_disable_panel = GenericHelper.FindChildByName(mUIRoot, "pgo_disable_panel", true);
		
		Label_arenamsg_countdown = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_arenamsg_countdown", true);
		
		GenericHelper.NGUIOnClickSound(mUIRoot, "btn_modify", OnBtnModify, string.Empty, false);
		GenericHelper.NGUIOnClickSound(mUIRoot, "btn_player_info", OnBtnPlayerInfo, string.Empty, false);
		matchLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_match", false);
		matchLabel.text = MLString.Text_KaiZhan;
		
		enemyNameLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_enemy_name", false);
		
        SliderLevel = GenericHelper.FindChildByName(mUIRoot, "RankSlider", false).GetComponent<UISlider>();
		
		GenericHelper.NGUIOnClickSound(ui.btn_store.gameObject, OnBtnStore);
		ui.btn_store.gameObject.SetActive(true);
		
		BtnCoin = GenericHelper.FindChildByName(mUIRoot, "btn_coin", false);
		LabelCoinCount = GenericHelper.FindChildWidgetByName<UILabel>(BtnCoin, "Label", false);
		
		// Both tab buttons go through OnBtnRewardType: 1 for the rank rewards, 2 for the battle
		// rewards.
		GenericHelper.NGUIOnClickSound(ui.btn_rank_reward.gameObject, (GameObject o) => { OnBtnRewardType(1); });
		GenericHelper.NGUIOnClickSound(ui.btn_battle_reward.gameObject, (GameObject o) => { OnBtnRewardType(2); });

        // The reward box and the close button share one handler, which toggles the info panel.
        GenericHelper.NGUIOnClickSound(ui.btn_rewardbox.gameObject, OnBtnRealReward);
		GenericHelper.NGUIOnClickSound(ui.btn_info_close.gameObject, OnBtnRealReward);

        ui.btn_rewardbox.gameObject.SetActive(true);
        ui.label_now_degree.gameObject.SetActive(true);
        ui.label_now_score.gameObject.SetActive(true);

        ui.label_battle_jiangli.text = MLString.Text_JiangLi;
		
		ui.label_rank_reward.text = MLString.RealTime_Degree;
		ui.label_battle_reward.text = MLString.RealTime_Bettle;
		
		IntMatchingExp = GameRuntimeData.userinfo.pvp_exp;
		
		tipLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_tip", false);
		
		mMatchStore = this.AddChild<MatchStore>(null);
		wenhaoObj = GenericHelper.FindChildByName(mUIRoot, "wenhao", false);

		{
			string desc = GameRuntimeData.userinfo.Get1v1DanDesc();
			// mBattleType was set to RealTime1v1 above, so the 3v3 description replaces the 1v1
			// one.
			if (mBattleType == BattleType.RealTime1v1)
			{
				desc = GameRuntimeData.userinfo.Get3v3DanDesc();
			}
			{
				int pvp_dan = GameRuntimeData.userinfo.Get1v1Dan();
				{
					int max_dan = GameInfoDatabase.info.pvpStage.Count;
			 		// For the same reason the 3v3 dan is used, then limited to the number of
			 		// configured stages. For example, a dan of 12 with 10 stages becomes 10.
			 		if (mBattleType == BattleType.RealTime1v1)
					{
						pvp_dan = GameRuntimeData.userinfo.Get3v3Dan();
					}
					if (pvp_dan > max_dan)
						pvp_dan = max_dan;
					waittingTextObj = GenericHelper.FindChildByName(mUIRoot, "sprite_wait", true);
				    waittingTextObj.SetActive(true);
				    labelTimer = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_time", false);
				    matchTimer.Seconds = 0;
				    labelTimer.text = string.Empty;
					
					SetProgressBar();
					
					// 显示购买UI
					UpdateBuyTimeBtn();
										
					if (hasBonus)
					{
						hasBonus = false;
						RequestBonus();
					}
					
					RefreshState();
					
					UpdateBXUI();

				    // Records that matching was clicked, but only when m_isStart is true.
				    if (m_isStart) UserSetting.getCurUserSetting().setAttr("clickmatching", "yes", string.Empty);
					GenericHelper.NGUIOnClickSound(ui.btn_leave_team.gameObject, OnBtnBack);
					GenericHelper.NGUIOnClickSound(btn_match, OnBtnMatch);
					
					//隐藏空模型出场动画
					for (int i = 0; i < 16; i++)
					{
						string freeherostill = "widget_freehero_" + i;
						GameObject ch = GenericHelper.FindChildByName(mUIRoot, freeherostill, true);
						if (ch)
						{
							ch.SetActive(false);
						}
					}
					Label_opponent_name = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_opponent_name", true);
					Label_opponent_rank = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_opponent_rank", true);
					Label_opponent_name.gameObject.SetActive(false);
					Label_opponent_rank.gameObject.SetActive(false);
					
					Label_para_refresh_cost = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_para_refresh_cost", true);
					Label_para_refresh_cost_sprite = GenericHelper.FindChildWidgetByName<UISprite>(Label_para_refresh_cost.gameObject, "Sprite", true);
					// A positive refresh time shows the configured gem cost with its gem sprite;
					// otherwise the free text is shown without the sprite.
					if (GameRuntimeData.userinfo.pvponline_refresh_time > 0)
					{
						int pvponline_refresh_gem = GameInfoDatabase.gameinfoConfig.baseConfig.pvponline_refresh_gem;
						Label_para_refresh_cost.text = pvponline_refresh_gem.ToString();
						Label_para_refresh_cost_sprite.gameObject.SetActive(true);
					}
					else
					{
						Label_para_refresh_cost.text = MLString.freehero;
						Label_para_refresh_cost_sprite.gameObject.SetActive(false);
					}
					
					InitScrollViewItem();
					
					// Starts on the daily reward page, type 11.
					ShowRewardInfo(11);
					
					{
						var scrollView2 = GenericHelper.FindChildByName(ui.gameObject, "Scroll_View_Reward", true);
						rewardscrollview = scrollView2.GetComponent<UIScrollView>();
						// Runs as a coroutine because it waits for the model bundles to load
						// before placing them.
						StartCoroutine(ShowMyLineup());
					}
				}
			}
        }
	}
	
	/// <summary>
	/// Highlights the chosen tab, scrolls the reward list back to the top and fills it. Type 1
	/// shows the stage table, type 2 shows today's battle rewards, and any other value only
	/// highlights and shows the notice background.
	/// </summary>
	private void OnBtnRewardType(int type)
	{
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
	
	/// <summary>
	/// Toggles the info panel. Opening it always selects the rank tab first.
	/// </summary>
	private void OnBtnRealReward(GameObject go)
	{
		if (ui.pgo_info.activeSelf)
		{
			ui.pgo_info.gameObject.SetActive(false);
		}
		else
		{
			OnBtnRewardType(1);
			RewawrdTypeCondition(1);
			ui.pgo_info.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// The tab whose number matches type gets label_02, the other gets label_01.
	/// </summary>
	private void RewawrdTypeCondition(int type)
	{
		ui.btn_rank_reward.GetComponent<UISprite>().spriteName = type == 1 ? label_02 : label_01;
		ui.btn_battle_reward.GetComponent<UISprite>().spriteName = type == 2 ? label_02 : label_01;
	}
	
	/// <summary>
	/// Shows the stage list sorted by descending id and hands it to the wrap list.
	/// </summary>
	private void RankReward()
	{
		if(mRewardList != null)
		{
			mRewardList = null;
		}
		ui.pgo_battlerewardlist.gameObject.SetActive(false);
		ui.pgo_rewardranklist.gameObject.SetActive(true);
		mRewardList = GameInfoDatabase.info.pvpStage;
		mRewardList.Sort((x, y)=>{return y.id.CompareTo(x.id);});
		InitRewardRankItem();
	}
	
	/// <summary>
	/// Replaces the battle reward icons with today's set, picked by weekday from the pvp_reward
	/// config.
	/// </summary>
	private void BattleReward()
	{
		if(mRewardList != null)
		{
			mRewardList = null;
		}
		ui.pgo_rewardranklist.gameObject.SetActive(false);
		ui.pgo_battlerewardlist.gameObject.SetActive(true);
		if(mRewardItemList.Count > 0)
		{
			foreach(var item in mRewardItemList)
			{
				if(item != null)
				{
					UnityEngine.Object.Destroy(item.gameObject);
				}
			}
			mRewardItemList.Clear();
		}
		int sec = GameRuntimeData.userinfo.now_server_time;
		DateTime date = MyTime.ConvertUnixTimeToDateTime(sec);
		// DayOfWeek gives Sunday as 0, so Sunday becomes 7 and the week runs Monday 1 to Sunday 7.
		// On Wednesday, day 3 reads pvp_reward[2].
		int day = (int)date.DayOfWeek;
		int idindex = 0;
		if (day == 0 || day == 7)
		{
			day = 7;
		}
		List<int> prokeys = GameInfoDatabase.gameinfoConfig.pvpConfig.pvp_reward;
		// If the config has fewer entries than the day number, idindex stays 0 and FindReward is
		// called with 0.
		if (day <= prokeys.Count)
		{
			idindex = prokeys[day - 1];
		}
		var showRewardItemList = GameInfoDatabase.FindReward(idindex);
		if (showRewardItemList != null && showRewardItemList.Count > 0)
		{
			for(int i = 0; i < showRewardItemList.Count; i++)
			{
				// Copied into a local so each press handler captures its own index rather than the
				// loop variable.
				int _li = i;
				GameObject go = NGUITools.AddChild(ui.grid_battle_reward.gameObject, ui.pgo_battlereward_item);
				go.SetActive(true);
				mRewardItemList.Add(go);
				GameObject Icon = GenericHelper.FindChildByName(go, "item_icon", true);
				
				Icons pc = Icons.Get(Icon);
				if (pc != null)
				{
					pc.Init(showRewardItemList[_li]);
					// Items of the hero2k type do not show a count.
					if (showRewardItemList[_li].type != (int)ItemTypes.ItemType.hero2k)
					{
						pc.TipText = showRewardItemList[_li].object_num.ToString();
					}
					pc.EnableCollider();
					RewardInfo rewardInfo = new RewardInfo(showRewardItemList[_li]);
					// Pressing shows the tip for this reward; releasing hides it.
					UIEventListener.Get(go).onPress = delegate(GameObject go1, bool state) 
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
	/// Sets up the wrap list with indices from -(Count-1) to 0; a null or empty list leaves it
	/// untouched.
	/// </summary>
	private void InitRewardRankItem()
	{
		if(mRewardList == null)
		{
			return;
		}
		if(mRewardList.Count == 0)
		{
			return;
		}
		ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
		ui.wrap_rewardlist_item.minIndex = -mRewardList.Count + 1;
		ui.wrap_rewardlist_item.maxIndex = 0;
		ui.wrap_rewardlist_item.gameObject.SetActive(true);
		ui.wrap_rewardlist_item.ResetScrollView();
	}
	/// <summary>
	/// Fills one wrap row. The wrap index is negated, so the valid range 0 to Count-1 maps onto the
	/// list. With 5 stages, realIndex -4 becomes 4 and is shown as rank 5; anything outside that
	/// range hides the row.
	/// </summary>
	void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
	{
		var script = go.GetComponent<RealTimeRankRewardItem>();
		if(script == null)
		{
			script = go.AddComponent<RealTimeRankRewardItem>();
		}

		realIndex = -realIndex;
		
		var f1count = mRewardList.Count;
		if(realIndex < 0 || realIndex >= f1count)
		{
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);
		script.InitItem(mRewardList[realIndex], realIndex + 1);
	}
	
    private void OnBtnAlbum(GameObject go)
    {
		// Allowed only while idle.
		if (matchState != ArenaMatchState.Idle) return;
        StateArena.share.ToConstellationField();
    }
	
	private void OnBtnStore(GameObject go)
	{
		if (IsElevatorWork) return;

		// The store opens only outside Matching, Matched, Counting and Succeed, so from Idle or
		// Fail.
		if (matchState != ArenaMatchState.Matching && matchState != ArenaMatchState.Matched
            && matchState != ArenaMatchState.Succeed 
            && matchState != ArenaMatchState.Counting)
        {
            mMatchStore.setfrom(StateBaseShop.ShopBackState.StateMatch);
			ChangeState(mMatchStore);
        }
	}
	
	/// <summary>
	/// Refreshes the medal count on the coin button.
	/// </summary>
	public void RefreshUI()
    {
        UpdateBuyTimeBtn();
        LabelCoinCount.text = GameRuntimeData.userinfo.medal.ToString();
    }
    private void RefreshState()
    {
        if (GameRuntimeData.userinfo.pvp3v3_less_num <= 0) 
        {
        }
    }
	/// <summary>
	/// Looks up the reward detail for the pressed object in dic and shows or hides the tip to match
	/// the press state.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
    {
        foreach (GameObject o in dic.Keys)
        {
            if (o == go)
            {
                m_detail = dic[o];
            }
        }
        RewardInfo rewardInfo = new RewardInfo(m_detail);
        if (ispressed)
        {
            ShowTip(rewardInfo);
        }
        else
        {
            HideTip();
        }
    }
	
	readonly List<GameObject> mGridObjs = new List<GameObject>();
	/// <summary>
	/// Destroys the reward rows InitScrollViewItem cloned and empties the list.
	/// </summary>
	void ClearGridObjList()
	{
		for (int i = 0; i < mGridObjs.Count; i++) UnityEngine.Object.Destroy(mGridObjs[i]);
		mGridObjs.Clear();
	}
	
	/// <summary>
	/// Builds the daily and weekly reward rows from rewardArena. Entry 0 is skipped, type 11 rows
	/// go to the daily grid and type 12 rows to the weekly grid.
	/// </summary>
	void InitScrollViewItem()
	{
		m_rewardPanel.transform.localPosition = new Vector3();
		GameObject every_day = GenericHelper.FindChildByName(m_rewardPanel, "pgo_Every_Day_scroll_Grid", true);
		GameObject every_week = GenericHelper.FindChildByName(m_rewardPanel, "pgo_Every_Week_scroll_Grid", true);
		
		var temp = GenericHelper.FindChildByName(every_day, "reward_item01", true);
		temp.SetActive(false);
		// temp now refers to the template under the weekly grid, and both loops below clone it.
		temp = GenericHelper.FindChildByName(every_week, "reward_item01", true);
		temp.SetActive(false);
		
		for (int i = 1; i < GameInfoDatabase.info.rewardArena.Count; i++)
		{
			var reward = GameInfoDatabase.info.rewardArena[i];
			
			if (reward.type != 11) continue;
			
			GameObject go = NGUITools.AddChild(every_day, temp);
			go.SetActive(true);
			mGridObjs.Add(go);
			
			UILabel num = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_mc", true);
			num.text = string.Format(MLString.arenawintimes, reward.dan);
			
			GameObject item0 = GenericHelper.FindChildByName(go, "item0", true);
			GameObject item1 = GenericHelper.FindChildByName(go, "item1", true);
			GameObject item2 = GenericHelper.FindChildByName(go, "item2", true);
			GameObject item3 = GenericHelper.FindChildByName(go, "item3", true);
			GameObject item4 = GenericHelper.FindChildByName(go, "item4", true);
			
			item0.SetActive(false);
			item1.SetActive(false);
			item2.SetActive(false);
			item3.SetActive(false);
			item4.SetActive(false);
			
			List<Card2pb.RandRewardDetail> details = GameInfoDatabase.FindReward(reward.reward_id);
			
			int count = details.Count;
			// Each row has five icon slots, item0 to item4, so rewards beyond the fifth are not
			// shown.
			if (count > 5) count = 5;
			
			for (int j = 0; j < count; j++)
			{
				GameObject item = null;
				switch (j)
				{
					case 0: item = item0; break;
					case 1: item = item1; break;
					case 2: item = item2; break;
					case 3: item = item3; break;
					case 4: item = item4; break;
				}
				item.SetActive(true);
				RewardInfo rewardInfo = new RewardInfo(details[j]);
				
				UISprite frame = item.GetComponent<UISprite>();
				if (null != frame)
				{
					frame.spriteName = rewardInfo.RimName;
				}
				if (rewardInfo.ImageIsTexture)
				{
					UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(item,"Texture_image",true);
					texture.gameObject.SetActive(true);
					texture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
				}
				else
				{
					UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(item,"sprite_image",true);
					sprite.gameObject.SetActive(true);
					sprite.spriteName = rewardInfo.ImageName;
					sprite.MakePixelPerfect();
				}
				if (rewardInfo.ObjectNum > 0)
				{
					UILabel labelAmount = GenericHelper.FindChildWidgetByName<UILabel>(item,"amount",true);
					labelAmount.gameObject.SetActive(true);
					labelAmount.text = rewardInfo.ObjectNum.ToString();
					DateTime date = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
					
					// If operation 117 exists, a medal amount is multiplied by a matching entry's
					// times while the server hour is at least original_price and below now_price.
					// Each matching entry overwrites the label, so the last one wins. For example,
					// 10 medals with times 2 shows 20.
					var operactivity = WidgetStateHuodong.FindOperationById(117);
					if (operactivity != null)
					{
						List<Card2pb.RewardInfo> reward_info = new List<Card2pb.RewardInfo>();
						if (operactivity.reward_info != null)
							reward_info = operactivity.reward_info;
						if (reward_info.Count > 0)
						{
							foreach (var r in reward_info)
							{
								if (date.Hour >= r.original_price && date.Hour < r.now_price && details[j].type == (int)ItemTypes.ItemType.medal)
								{
									labelAmount.text = (rewardInfo.ObjectNum * r.times).ToString();
								}
							}
						}
					}
				}
			}
		}
		
		// Same building steps as the daily loop, for type 12 rows under the weekly grid.
		for (int i = 1; i < GameInfoDatabase.info.rewardArena.Count; i++)
		{
			var reward = GameInfoDatabase.info.rewardArena[i];

			if (reward.type != 12) continue;

			GameObject go = NGUITools.AddChild(every_week, temp);
			go.SetActive(true);
			mGridObjs.Add(go);

			UILabel num = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_mc", true);
			num.text = string.Format(MLString.arenawintimes, reward.dan);

			GameObject item0 = GenericHelper.FindChildByName(go, "item0", true);
			GameObject item1 = GenericHelper.FindChildByName(go, "item1", true);
			GameObject item2 = GenericHelper.FindChildByName(go, "item2", true);
			GameObject item3 = GenericHelper.FindChildByName(go, "item3", true);
			GameObject item4 = GenericHelper.FindChildByName(go, "item4", true);

			item0.SetActive(false);
			item1.SetActive(false);
			item2.SetActive(false);
			item3.SetActive(false);
			item4.SetActive(false);

			List<Card2pb.RandRewardDetail> details = GameInfoDatabase.FindReward(reward.reward_id);

			int count = details.Count;
			if (count > 5)
				count = 5;
			
			for (int j = 0; j < count; j++)
			{
				GameObject item = null;
				switch (j)
				{
					case 0: item = item0; break;
					case 1: item = item1; break;
					case 2: item = item2; break;
					case 3: item = item3; break;
					case 4: item = item4; break;
				}

				item.SetActive(true);

				RewardInfo rewardInfo = new RewardInfo(details[j]);

				UISprite frame = item.GetComponent<UISprite>();
				
				if (null != frame)
				{
					frame.spriteName = rewardInfo.RimName;
				}

				if (rewardInfo.ImageIsTexture)
				{
					UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(item,"Texture_image",true);
					texture.gameObject.SetActive(true);
					texture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
				}
				else
				{
					UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(item,"sprite_image",true);
					sprite.gameObject.SetActive(true);
					sprite.spriteName = rewardInfo.ImageName;
					sprite.MakePixelPerfect();
				}
				if (rewardInfo.ObjectNum > 0)
				{
					UILabel labelAmount = GenericHelper.FindChildWidgetByName<UILabel>(item,"amount",true);
					labelAmount.gameObject.SetActive(true);
					labelAmount.text = rewardInfo.ObjectNum.ToString();
					DateTime date = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
					
					var operactivity = WidgetStateHuodong.FindOperationById(117);
					if (operactivity != null)
					{
						List<Card2pb.RewardInfo> reward_info = new List<Card2pb.RewardInfo>();
						if (operactivity.reward_info != null)
							reward_info = operactivity.reward_info;
						if (reward_info.Count > 0)
						{
							foreach (var r in reward_info)
							{
								if (date.Hour >= r.original_price && date.Hour < r.now_price && details[j].type == (int)ItemTypes.ItemType.medal)
								{
									labelAmount.text = (rewardInfo.ObjectNum * r.times).ToString();
								}
							}
						}
					}
				}
			}
		}

		{
			// Repositions both grids after their rows change.
			UIGrid grid = every_day.GetComponent<UIGrid>();
			grid.repositionNow = true;
			grid = every_week.GetComponent<UIGrid>();
			grid.repositionNow = true;
		}
	}
	
    /// <summary>
    /// Opens the reward panel on the daily page with the day toggle on; it does nothing unless
    /// idle.
    /// </summary>
    private void OnShowRewardInfo(GameObject go)
    {
		/// 创建ui
		if (matchState != ArenaMatchState.Idle) return;
        m_rewardPanel.SetActive(true);
		GameObject btn_day = GenericHelper.FindChildByName(m_rewardPanel, "btn_day", true);
		GameObject btn_week = GenericHelper.FindChildByName(m_rewardPanel, "btn_week", true);
		GenericHelper.NGUIOnClickSound(btn_day, OnBtnDay);
		GenericHelper.NGUIOnClickSound(btn_week, OnBtnWeek);
		btn_day.SetActive(true);

        OnBtnDay(btn_day);
		btn_day.GetComponent<UIToggle>().value = true;
		btn_week.GetComponent<UIToggle>().value = false;
    }
	
	void OnBtnDay(GameObject go)
	{
		ShowRewardInfo(11);
	}
	void OnBtnWeek(GameObject go)
	{
		ShowRewardInfo(12);
	}
	/// <summary>
	/// Sets the panel's title and text for type 11 (daily) or 12 (weekly) and shows only the
	/// matching grid. The count is formatted from wins_num, which is 0 here.
	/// </summary>
	void ShowRewardInfo(int type)
	{
		var reward_0 = GenericHelper.FindChildWidgetByName<UILabel>(m_rewardPanel, "label_vectortitle", true);
		var reward_1 = GenericHelper.FindChildWidgetByName<UILabel>(m_rewardPanel, "label_vectortext", true);
		
		var info_xq = GenericHelper.FindChildWidgetByName<UILabel>(m_rewardPanel, "Label_vectornum", true);	
		
		int wins_num = 0;
		
		if (type == 11)
		{
			reward_0.text = MLString.dayrewardtitle;
			reward_1.text = MLString.dayvectortext;
			info_xq.text = string.Format(MLString.vectornum, wins_num);
		}
		else if (type == 12)
		{
			reward_0.text = MLString.weekrewardtitle;
			reward_1.text = MLString.weekvectortext;
			info_xq.text = string.Format(MLString.vectornum, wins_num);
		}
		ui.pgo_every_day_scroll_grid.gameObject.SetActive(type == 11);
		ui.pgo_every_week_scroll_grid.SetActive(type == 12);
	}
	
	private void OnDisablePanelButok(GameObject go)
    {
		pgo_disable_panel.SetActive(false);
    }
	
    /// <summary>
    /// Destroys the objects in rewardItems and hides the reward panel.
    /// </summary>
    private void OnCloseRewardInfo(GameObject g)
    {
        foreach (GameObject O in rewardItems)
        {
            NGUITools.Destroy(O);
        }
        rewardItems.Clear();
        m_rewardPanel.SetActive(false);
    }

	/// <summary>
	/// Runs each frame and advances the match phase. Idle re-arms the fallback and request flags.
	/// Matching animates the label and may send the fallback request. Matched starts the countdown
	/// once and moves straight to Counting.
	/// </summary>
	public override void OnUpdate()
	{
		switch (matchState)
		{
			case ArenaMatchState.Idle:
				UpdateBXUI();
				force_vs_robot = true;
				// Reopens the guard in RealtimePvpPHPRequest so a later search can send a request
				// again.
				m_bInFighting = false;
				break;
			case ArenaMatchState.Matching:
				{
					if (cdTime == 0)
					{
						if(labelTimer != null)
						{
							labelTimer.text = matchTimer.ToString();
						}
					}
					cdTime++;
					// The timer label updates once every 25 frames, not every frame.
					if(cdTime == 25)
					{
						cdTime = 0;
					}
					frameCount++;
					
					// One dot is added every 11 frames. After three dots the text is reset, so the
					// label cycles from no dots up to "..." and back.
					if(frameCount > 10)
					{
						frameCount = 0;
						dotNum++;
						if(dotNum > 3)
						{
							dotNum = 0;
							matchLabel.text = MLString.Text00408;
						}
						else
						{
							matchLabel.text += ".";
						}
					}
					
					// If no opponent has arrived after force_vs_robot_seconds (40) seconds, one
					// request is sent with n = 2, which sets enemy_id to 1.
					if (matchTimer.Seconds > force_vs_robot_seconds && force_vs_robot)
					{
						force_vs_robot = false;
						RealtimePvpPHPRequest(2);
					}
				}
				break;
			case ArenaMatchState.Matched:
				afterMatchTimer.Seconds = MatchSucceedCountDown;
				labelTimer.text = afterMatchTimer.ToString();
				waittingTextObj.SetActive(false);
				if(enemyNameLabel != null)
				{
					enemyNameLabel.text = BattleStatus.pvpUserData.nick_name;
				}
				matchLabel.text = MLString.Text00409;
				wenhaoObj.SetActive(false);
				labelTimer.gameObject.SetActive(false);
				
				var pos = GenericHelper.FindChildByName(mUIRoot, "anchor_center", false);
				// After 3 seconds the callback saves the medal count as the new baseline, sets the
				// battle type, switches to the battle manager and marks the search Succeed.
				UICounterdown.Attach(pos, 3f, () =>
                {
					currentmedal = GameRuntimeData.userinfo.medal;
					BattleStatus.battleType = BattleType.RealTime1v1;
                    StateManager.share.ToBattleManager();
					
					matchState = ArenaMatchState.Succeed;
                });
				
				// Switched at once so the Matched branch, and the countdown it attaches, runs only
				// once.
				matchState = ArenaMatchState.Counting;
				force_vs_robot = true;
				break;
			case ArenaMatchState.Counting:
				break;
            case ArenaMatchState.Succeed:
                break;
            case ArenaMatchState.Fail: break;
		}
		UpdateBuyTimeBtn();
		
		UpdateScore();
	}
	
	/// <summary>
	/// Shows the stage the score falls in, and how many points remain to the stage whose id is one
	/// higher. For example, score 850 with the next stage's min_points 1000 shows 150. With no
	/// stage found, a placeholder text is used for the name and the missing values.
	/// </summary>
	private void UpdateScore()
	{
		var cur_score = GameRuntimeData.userinfo.pvp_integral;
		
		var stages = GameInfoDatabase.info.pvpStage;

		// Stage bounds are inclusive at both ends.
		var curstage = stages.Find(e => (e.min_points <= cur_score && e.max_points >= cur_score));
		var nextstage = curstage != null ? stages.Find(e => (e.id == curstage.id + 1)) : null;
        
		if (curstage != null)
		{
	        ui.label_now_degree.text = string.Format(MLString.RealTime_CurDegree, curstage.name());
		}
		else
		{
			ui.label_now_degree.text = string.Format(MLString.RealTime_CurDegree, MLString.Text00091);
		}
        ui.label_now_score.text = string.Format(MLString.RealTime_CurScore, cur_score);
		if (nextstage != null)
		{
	        ui.label_next_level_score.text = string.Format(MLString.RealTime_NextScore, nextstage.name(), nextstage.min_points - cur_score);
		}
		else
		{
            ui.label_next_level_score.text = string.Format(MLString.RealTime_NextScore, MLString.Text00091, MLString.Text00091);
		}
	}
	
	/// <summary>
	/// Rebuilds the player's lineup in the 3D scene. It removes old models and unloads their
	/// bundles, loads the new bundles, places one model per valid slot, moves each to its end point
	/// over one second, then switches them to idle.
	/// </summary>
	private IEnumerator ShowMyLineup(bool showpre = false)
	{
		foreach (var model in MyModelList) if (model != null) UnityEngine.Object.Destroy(model);

		MyModelList.Clear();
		
		foreach (var name in modelNames) AssetBundleManager.Get().UnloadAllLoadedObjects(name, true);
		modelNames.Clear();
		
		var linelist = GameRuntimeData.GameUserInfo.userInfo.pvpdefendline;

		// mBattleType is RealTime1v1, so the online lineup is used instead of the defence lineup.
		if (mBattleType == BattleType.RealTime1v1)
			linelist = GameRuntimeData.GameUserInfo.userInfo.pvponlineline;
		
		foreach (var slot in linelist)
		{
			var user_card_id = slot.id;
			
			var ucd = GameRuntimeData.FindUserCardByUserCardId(user_card_id);
			if (ucd == null)
			{
				continue;
			}
			AssetBundleManager.Get().Load(ucd.GetModel(), null);
		}
		
		// wait for all model loaded
		while (!AssetBundleManager.Get().IsAllLoad())
		{
		    yield return new WaitForEndOfFrame();
		}
		
		List<GameObject> modelList 	 = new List<GameObject>();
		List<GameObject>  positionList  = new List<GameObject>();
		Animation m_animation = null;
		
		foreach (var slot in linelist)
		{
			var user_card_id = slot.id;
			var position = slot.position;
			
			var ucd = GameRuntimeData.FindUserCardByUserCardId(user_card_id);
			if (ucd == null)
			{
				continue;
			}
			
			GameObject p = GenericHelper.FindChildByName(root3d, "players" + position, false);
			if (p == null) continue;
			
			// Puts the slot back at its captured start so the move replays from the same place.
			var pos = orgPlayerPos[position-1];
			p.transform.position = new Vector3(pos.x, pos.y, pos.z);
			
			GameObject g2 = GenericHelper.FindChildByName(root3d, "player" + position, false);
			if (g2 == null) continue;
			
			string bundlemodel = ucd.GetModel();
			
			var role =  BasePlayer.CreateAnimatedModelWithoutUnLoadBundle(bundlemodel, Vector3.zero,Vector3.zero);
			if (role == null) continue;
			
			// Recorded so the next call can unload this bundle.
			modelNames.Add(bundlemodel);
			
			GameObject o = GenericHelper.FindChildByName(p, "player_g1", true);
			o.SetActive(true);

			m_animation = role.gameObject.GetComponent<Animation>();
			
			if (!IsElevatorWork) role.transform.parent = p.transform;
			else role.transform.parent = g2.transform;
			
			role.transform.localPosition = Vector3.zero;
			role.transform.localEulerAngles = Vector3.zero;
			
			MyModelList.Add(role);

			GameObject o1 = GenericHelper.FindChildByName(role, "run_smoke", false);
			if (o1 != null) o1.SetActive(false);

			GenericHelper.SetLayer(role,"player", false);
				
			// Models run while they move and switch to idle after the one-second wait below.
			m_animation.CrossFade("run");
			
			modelList.Add(p);
			positionList.Add(g2);
		}
		
		int count = modelList.Count;
		for(int i = 0; i < count; i++)
		{
			// Each players object moves to its matching player object; both lists were filled
			// together, so the indices line up.
			MoveMyLineup(modelList[i],positionList[i]);
		}
		camera3d.gameObject.SetActive(true);
		
		LoadingUI.Clear();
		
		yield return new WaitForSeconds(1);
		
		foreach (var model in MyModelList)
		{
			if (model != null)
			{
				m_animation = model.GetComponent<Animation>();
				m_animation.CrossFade("idle");
			}
		}
	}
	
	/// <summary>
	/// Loads the opponent's models, plays the transmit effects and places each model under its
	/// enemy slot. The models stay hidden for one second and then appear together.
	/// </summary>
	private IEnumerator ShowEnemyLineup(List<Card2pb.PlayerProperty> playerList)
	{
		foreach (var slot in playerList)
		{
			if (slot == null) continue;
			
			// Servant positions are skipped when loading bundles.
			if (GameRuntimeData.IsServant(slot.position))
			{
				continue;
			}
			
			var card = GameInfoDatabase.FindCard(slot.card_id);
			
			if (card == null)
			{
				continue;
			}
			
			AssetBundleManager.Get().Load(card.model, null);
		}
		
		// wait for all model loaded
		while (!AssetBundleManager.Get().IsAllLoad())
		{
		    yield return new WaitForEndOfFrame();
		}
		
        if (FxHeroMiddle2) FxHeroMiddle2.SetActive(true);
		
        yield return new WaitForSeconds(0.5f);
        // The looping effect is hidden half a second after the one-shot effect starts.
        if (FxHeroMiddle2) FxHeroMiddle.SetActive(false);
		
		foreach (var slot in playerList)
		{
			if (slot == null) continue;
			
			int position = slot.position;
			
			var cardUser = GameInfoDatabase.FindCard(slot.card_id);
			if (cardUser == null) continue;
			
			GameObject p2 = GenericHelper.FindChildByName(root3d, "enemy" + position, false);

			if (p2 == null) continue;
			
			GameObject ch = GenericHelper.FindChildByName(p2, "fx_transmit_once2", true);
			if (ch)
			{
				FxHeroOthers.Add(ch);
				ch.SetActive(true);
			}
			
            string UrlNpc = cardUser.model;
			
		    GameObject go = BasePlayer.CreateAnimatedModel(UrlNpc, UrlNpc, string.Empty, Vector3.zero, Vector3.zero);
			
			// 找不到模型则忽略
			if (go == null) continue;  // 找不到模型则忽略
			
            models.Add(go);
			
            go.transform.parent = p2.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;   
            GenericHelper.SetLayer(go, "player", false);
			
			go.SetActive(false);
			
		}
		
		yield return new WaitForSeconds(1);
		
        foreach (var model in models)
		{
			if (model != null) model.SetActive(true);
		}
	}
	/// <summary>
	/// Moves go to endposition's world position in one second with linear easing.
	/// </summary>
	void MoveMyLineup(GameObject go, GameObject endposition)
	{
		iTween.MoveTo(go, iTween.Hash(
			"position", endposition.transform.position,
			"islocal", false,
			"time", 1.0f,
			"EaseType", iTween.EaseType.linear)
		);
	}
	
	/// <summary>
	/// Turns the model toward targetpos, keeping only its yaw, and steps it forward 0.5 units per
	/// second. It returns true and snaps to the target only when the distance is exactly 0.
	/// </summary>
	bool UpdateMoveDirect(GameObject model, Vector3 targetpos, 
					Vector3 origion, float dist)
	{
		model.transform.LookAt(targetpos);
		model.transform.Translate(0, 0, 0.5f*Time.deltaTime);
		Vector3 euler = model.transform.eulerAngles;
		
		euler.x = 0;
		euler.z = 0;
		model.transform.eulerAngles = euler;
		if(Vector3.Distance(model.transform.position, targetpos) == 0)
		{
			model.transform.position = targetpos;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Resets up to five hero_item slots to their empty look. In RealTime1v1 it also makes each
	/// slot's lock sprite fully transparent.
	/// </summary>
	void ResetLineup(GameObject lineupObj)
	{
		if(lineupObj == null)
		{
			return;
		}
		var slotCapacity = 5;
		
		for (int i = 0; i < slotCapacity; i++)
		{
			GameObject slot = GenericHelper.FindChildByName(lineupObj, "hero_item_" + i, false);
			if(slot!=null)
			{
				UISprite sprite_di = slot.GetComponent<UISprite>();
				sprite_di.spriteName = "bg_back";
				UITexture tiga_icon = GenericHelper.FindChildWidgetByName<UITexture>(slot,"icon",false);
				tiga_icon.mainTexture = null;
				UISprite sprite_rip = GenericHelper.FindChildWidgetByName<UISprite>(slot,"kuang",false);
				sprite_rip.spriteName = "bg_1";
				UISprite oStar = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Star", false);
				if (mBattleType == BattleType.RealTime1v1)
				{
					UISprite oLock = GenericHelper.FindChildWidgetByName<UISprite>(slot, "lock", false);
					if (oLock != null)
					{
						oLock.alpha = 0.0f;
					}
				}
			}
		}
	}
	
	private void ShowPlayerLevel()
	{
	}
	
	/// <summary>
	/// Marks the search failed and shows a warning chosen by the network event: lost, timeout or
	/// connect failed. Closing the box calls CancelMatch, which returns to Idle.
	/// </summary>
	private void OnConnectionLost(NetworkEvent e)
    {
        matchState = ArenaMatchState.Fail;
		
		WarningBoxData warning = new WarningBoxData();

        if (e == NetworkEvent.Lost)
        {
            warning.head = MLString.Text00003;
            warning.body = MLString.Text00049;
        }
        else if (e == NetworkEvent.Timeout)
        {
            warning.head = MLString.Text00003;
            warning.body = MLString.Text00410;
        }
        else if (e == NetworkEvent.ConnectFailed)
        {
            warning.head = MLString.Text00003;
            warning.body = MLString.Text00411;
        }
		
		TStateWarningBox.Create(warning, n =>
        {
            CancelMatch();
        });
    }
    /// <summary>
    /// Allowed only in Idle or Fail. It cancels any connection, returns to the main stage menu and,
    /// when that menu exists, opens the PvP mode widget on it.
    /// </summary>
    private void OnBtnBack(GameObject go)
	{
		if (IsElevatorWork) return;
		
		if (matchState != ArenaMatchState.Matching && matchState != ArenaMatchState.Matched
            && matchState != ArenaMatchState.Succeed
            && matchState != ArenaMatchState.Counting)
        {
            CancelMatch();
			StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			if (StateMainMenu.share != null)
			{
				WidgetStatePvpMode.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, null);
			}
        }
	}
	
	/// <summary>
	/// Opens lineup editing for real-time 1v1, only while idle.
	/// </summary>
	private void OnBtnModify(GameObject go)
	{
		if (IsElevatorWork) return;
		
		if (matchState != ArenaMatchState.Idle) return;
        
		StateArena.share.ToPrepare(BattleType.RealTime1v1);
	}
	
	void UpdateBuyTimeBtn()
	{
		
	}
	
	void OnBtnBuyTime(GameObject go)
	{
		
	}
	
	void ToPrepare()
	{
		StateArena.share.ToPrepare(BattleType.RealTime1v1);
	}
	
	/// <summary>
	/// Starts a search from Idle. Pressing it again while Matching cancels, and in any other phase
	/// it does nothing.
	/// </summary>
	void OnBtnMatch(GameObject go)
	{
		if (IsElevatorWork) return;
		
		if (matchState != ArenaMatchState.Idle)
		{
			if (matchState == ArenaMatchState.Matching) CancelMatch();
			return;
		}
		
		bool noController = true;
		var pvp3v3lineup = GameRuntimeData.GameUserInfo.userInfo.pvponlineline;
		// A search needs a lineup slot at position 1; without one, a tip offers to go to lineup
		// editing.
		for (var i = 0; i < pvp3v3lineup.Count; i++)
		{
			if (pvp3v3lineup[i].position == 1)
			{
				noController = false;
				break;
			}
		}
		if (noController)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.nocontroller, ToPrepare);
			return;
		}
		
		bool ispop = true;
		
		var s = UserSetting.getCurUserSetting();
		if(s != null)
        {
			// The first press stores "no" under ArenaMatchingFirstClickMatch, and later presses
			// read it back.
			string clickFirst = s.getAttr("ArenaMatchingFirstClickMatch", string.Empty);
			if(clickFirst != null && clickFirst == "no")
			{
				ispop = false;
			}
			else
			{
				s.setAttr("ArenaMatchingFirstClickMatch", "no", string.Empty);
			}
		}
		
		pre_pvp_integral = GameRuntimeData.userinfo.pvp_integral;
		
        // Resets the label, the dot animation and the timer so OnUpdate's Matching branch starts
        // from zero.
        matchLabel.text = MLString.Text00408;
		dotNum = 0;
		frameCount = 0;
        matchTimer.Seconds = 0;
		SendMatchRequest();
		matchState = ArenaMatchState.Matching;
		
		FxHeroMiddle.SetActive(true);
		
		m_bx_panel.SetActive(false);
	}
	
	Camera camera3d;
	GameObject root3d;
	
	/// <summary>
	/// Replaces hero model 1, 2 or 3. It destroys the old model and its 3D root, waits for the end
	/// of the frame, then loads that index's prefab, hides its background and adds a HeroModel to
	/// the matching player object. Other index values do nothing.
	/// </summary>
	private IEnumerator CreateModel(UserCardData ucd, int index)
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
				UnityEngine.Object.Destroy(mUIRoot3D);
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
				UnityEngine.Object.Destroy(mUIRoot3D2);
				mUIRoot3D2 = null;
			}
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
				UnityEngine.Object.Destroy(mUIRoot3D3);
				mUIRoot3D3 = null;
			}
		}

		yield return new WaitForEndOfFrame();
		if (index == 1)
		{
			var resObj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero_3d");
			mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, resObj);
			SetBg(index);
			
			mHeroModel = ui.pgo_player1.AddComponent<HeroModel>();
			mHeroModel.Init(ucd, index);
		}
		if (index == 2)
		{
			var resObj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero2_3d");
			mUIRoot3D2 = NGUITools.AddChild(StateManager.share.ngui_3d_root, resObj);
			SetBg(index);
			
			mHeroModel2 = ui.pgo_player2.AddComponent<HeroModel>();
			mHeroModel2.Init(ucd, index);
		}
		if (index == 3)
		{
			var resObj = ResManager.LoadNGUIRes("ui_new/ui_scene_playerhero3_3d");
			mUIRoot3D3 = NGUITools.AddChild(StateManager.share.ngui_3d_root, resObj);
			SetBg(index);
			
			mHeroModel3 = ui.pgo_player3.AddComponent<HeroModel>();
			mHeroModel3.Init(ucd, index);
		}
	}

	/// <summary>
	/// Hides the background of the 3D root for the index. That root must already exist, so this
	/// runs after its prefab is added.
	/// </summary>
	protected void SetBg(int index)
	{
		// 组件
		if (index == 1)
		{
			ui_scene_playerhero_3d ucd = mUIRoot3D.GetComponent<ui_scene_playerhero_3d>();
			ucd.pgo_bg.SetActive(false);
		}
		if (index == 2)
		{
			ui_scene_playerhero2_3d ucd = mUIRoot3D2.GetComponent<ui_scene_playerhero2_3d>();
			ucd.pgo_bg.SetActive(false);
		}
		if (index == 3)
		{
			ui_scene_playerhero3_3d ucd = mUIRoot3D3.GetComponent<ui_scene_playerhero3_3d>();
			ucd.pgo_bg.SetActive(false);
		}
	}
	
	/// <summary>
	/// ChangeState(null) leaves no child state active.
	/// </summary>
	public void ToStateMain()
	{
		ChangeState(null);
	}
	
	public void ToStateMatch(GameObject go)
	{
		ChangeState(null);
	}
	
	/// <summary>
	/// Checks the online lineup with GameRuntimeData.CanAddToLine.
	/// </summary>
	public bool CanAddToLine()
	{
		var pvp3v3lineup = GameRuntimeData.GameUserInfo.userInfo.pvponlineline;
		var ret = GameRuntimeData.CanAddToLine(pvp3v3lineup);
		return ret;
	}
	
	/// <summary>
	/// Turns "HH:MM:SS" into that time on the server's current day. For example, "20:30:00" gives
	/// 20:30 today. Fewer than three parts throws IndexOutOfRangeException, and non-numeric parts
	/// throw FormatException.
	/// </summary>
	public static DateTime ParseTime(string formattime)
    {
		int Hour, Minute, Secend;
		var times = formattime.Split(':');
		Hour = int.Parse(times[0]);
		Minute = int.Parse(times[1]);
		Secend = int.Parse(times[2]);
		
		DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        DateTime dt = new DateTime(now.Year, now.Month, now.Day, Hour, Minute, Secend);
        return dt;
    }
	
	// 抢宝箱
	private void RequestChestInfo()
	{
		string url = WWWURL.chestNum;
		
		WWWRequestHelper.SendRequest2(url, (Card2pb.chestNumResponse response) =>
		{
		}, true, true, 100);
	}
	
	// 请求奖励
	void RequestBonus()
	{
		WWWRequestHelper.SendRequest2(WWWURL.updatePvpMatch, (Card2pb.updatePvpMatchResponse response) =>
		{
			m_rewardPanel.transform.localPosition = new Vector3();
			
			List<Card2pb.RandRewardDetail> rewardList = new List<RandRewardDetail>();
			
			var med = new Card2pb.RandRewardDetail();
			med.type = (int)ItemTypes.ItemType.medal;
			med.object_num = GameRuntimeData.userinfo.medal - currentmedal;
			UnityEngine.Debug.Log(med.object_num);
			if (response.chestReward != null)
			{
				rewardList = RewardUtils.Convert(response.chestReward);
				
			}
			// A medal change of zero adds no medal entry.
			if (med.object_num != 0) rewardList.Add(med);
			
			// 显示奖励
			if (response.chestReward != null)
			{
				// The popup appears when there is a chest reward or a nonzero medal change, and
				// not otherwise.
				RewardShow.Create(mUIRoot.gameObject, false, false, string.Empty).Init(rewardList, () =>
				{
					
				});
			}
			else if (med.object_num != 0)
			{
				RewardShow.Create(mUIRoot.gameObject, false, false, string.Empty).Init(rewardList, () =>
				{
				});
			}
			
			// Moves the baseline up so the same medals are not shown again.
			currentmedal = GameRuntimeData.userinfo.medal;
		}, true, true, 100);
	}
	
	/// <summary>
	/// Returns false whatever the server time is.
	/// </summary>
	public static bool IsQiangBegin()
    {
        bool b = false;
        
		DateTime dt = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        return b;
    }

    /// <summary>
    /// Returns an empty string whatever the server time is.
    /// </summary>
    public static string GetGrabChestCountDown()
    {
        string s = string.Empty;
        
		DateTime dt = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        return s;
    }
	
    private void UpdateBXUI()
    {
	}
	UILabel bx1_title;
    UILabel bx1_time;
	
    /// <summary>
    /// Records the reward panel's position, hooks its close button to OnCloseRewardInfo and finds
    /// the two chest labels. It relies on m_rewardPanel and m_bx_panel from the InitUI scan.
    /// </summary>
    private void SetupBXUI(GameObject root)
    {
		m_rewardPosition = m_rewardPanel.transform.localPosition;
		Transform[] trans = m_rewardPanel.GetComponentsInChildren<Transform>(true);
        foreach(Transform t in trans)
        {
			if (t.name.CompareTo("panel_reward") == 0)
			{
				m_rewardPanel = t.gameObject;
			}
			else if(t.name.CompareTo("btn_close") == 0)
			{
				UIEventListener.Get(t.gameObject).onClick += this.OnCloseRewardInfo;
			}
        }
        
        Transform[] trans2 = m_bx_panel.GetComponentsInChildren<Transform>(true);
        foreach(Transform t in trans2)
        {
            if(t.name.CompareTo("bx1_title") == 0)
            {
                bx1_title = t.GetComponent<UILabel>();
            }
            else if(t.name.CompareTo("bx1_time") == 0)
            {
                bx1_time = t.GetComponent<UILabel>();
            }
        }
		
        UpdateBXUI();
    }
	
    /// <summary>
    /// Opens the help widget, only while idle.
    /// </summary>
    void OnBtnPlayerInfo(GameObject go)
    {
		if (IsElevatorWork) return;
		
        if (matchState != ArenaMatchState.Idle) return;

		WidgetStateHelp.Create((this), MLString.mltext_1SSDZWSS);
    }
	
	List<GameObject> MyModelList = new List<GameObject>();
	List<string> modelNames = new List<string>();
	
	/// <summary>
	/// Listens for connection loss before sending the TCP match request. The callback passes its
	/// value on as the mode for RealtimePvpPHPRequest.
	/// </summary>
	private void SendMatchRequest()
	{
		ClientManager.Get.AddLostEvent(OnConnectionLost);
		TCPRequestHelper.PVPRequest(n => 
		{
			RealtimePvpPHPRequest(n);
		});
	}
	
	private void SetProgressBar()
	{
	}
	
	/// <summary>
	/// Returns the max_points of the current stage, using the 3v3 dan because mBattleType is
	/// RealTime1v1.
	/// </summary>
	private int CurrentDanTotalScore()
	{
		int danTotalScore = 0;
		int pvpDan = GameRuntimeData.userinfo.Get1v1Dan();
		if (mBattleType == BattleType.RealTime1v1)
		{
			pvpDan = GameRuntimeData.userinfo.Get3v3Dan();
		}
		Card2pb.PvpStage pvpStage = GameInfoDatabase.FindPvpStage(pvpDan);
		danTotalScore = pvpStage.max_points;
		return danTotalScore;
	}
	
	#endregion
	
	#region RealTime
	/// <summary>
	/// Stops the search and resets the match UI to Idle. It drops the loss handler before closing
	/// the connection, hides the transmit effect and the opponent labels, and can be called from
	/// any phase.
	/// </summary>
	public void CancelMatch()
	{
		ClientManager.Get.RemoveLostEvent(OnConnectionLost);
		ClientManager.Get.CloseConnection();
		
		matchLabel.text = MLString.Text_KaiZhan;
		matchTimer.Seconds = 0;
		labelTimer.text = string.Empty;
		matchState = ArenaMatchState.Idle;

		if (null != FxHeroMiddle) FxHeroMiddle.SetActive(false);
		if (null != Label_opponent_name) Label_opponent_name.gameObject.SetActive(false);
		if (null != Label_opponent_rank) Label_opponent_rank.gameObject.SetActive(false);
	}
	
	bool m_bInFighting = false;
	/// <summary>
	/// Fetches the opponent's card data. m_bInFighting lets only one request through until
	/// OnUpdate's Idle branch clears it. The request type is "2" for RealTime1v1, and n = 2 also
	/// sets enemy_id to 1.
	/// </summary>
	void RealtimePvpPHPRequest(int n)
	{
		if (m_bInFighting) return;
		m_bInFighting = true;
		var request = new BattleCardsPropertyRequest();
		request.type = "1";
		if (mBattleType == BattleType.RealTime1v1)
		{
			request.type = "2";
		}
		if (n == 2) request.enemy_id = 1;//使用机器人
		var www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getUserCardInfo, request, response =>
		{   
			//check the status
			if (matchState != ArenaMatchState.Matching) return;  
			response = BattleManager.share.JsonResponse(response);
			if( n == 2 )
			{
				BattleStatus.SetRobotPVPInfo(response);
			}
			OnPvp(response);
		}, true, true, 100);
	}
	
	/// <summary>
	/// Stores the battle data and names the opponent, then moves to Matched. In a real-time room it
	/// waits for the sync result; otherwise it uses the enemy fields in the response. Without
	/// player properties the state stays Matching.
	/// </summary>
	private void OnPvp(BattleCardsPropertyResponse response)
	{
		if (response == null)
		{
			Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
			return;
		}
		
        BattleStatus.battleInfo = response;
        if(BattleStatus.pvpPlayerProperties != null && BattleStatus.isRealtime)
        {
            BattleStatus.SyncData();
        }
		BattleStatus.battleType = mBattleType;
		GameRuntimeData.currentStage = 9999;
		Label_opponent_name.gameObject.SetActive(true);
		// With a room id the opponent's name and area come from the synced pvpUserData, and only
		// after the sync reports a positive result.
		if (BattleStatus.isRealtime && BattleStatus.RoomID > 0)
		{
			SyncDataHandler.Sync((int result) =>
		    {
				if (result > 0)
				{
					if(BattleStatus.battleInfo.playerProperty != null)
					{
						var name = BattleStatus.pvpUserData.nick_name;
						var rank = BattleStatus.pvpUserData.user_area;
						Label_opponent_name.text = string.Format(MLString.ArenaMatchingEnemyName, rank, name);
						StartCoroutine(ShowEnemyLineup(BattleStatus.battleInfo.playerProperty));
						matchState = ArenaMatchState.Matched;	
					}
				}
		    });
		}
		else
		{	
			if (response.playerProperty != null)
			{
				Label_opponent_name.text = string.Format(MLString.ArenaMatchingEnemyName, response.enemy_area, response.enemy_name);
				StartCoroutine(ShowEnemyLineup(response.playerProperty));
				matchState = ArenaMatchState.Matched;	
			}
			
		}
	}
	#endregion
	
	#region Result
	/// <summary>
	/// Order matters: CreateUI sets ui, which InitUI uses, then AddStates adds the child state, and
	/// Init runs last.
	/// </summary>
	public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
        AddStates();
        Init();
    }
	
	private void ToState()
    {
        ToNull();
    }
	
	public static StateArenaMatching share
    {
        get
        {
            return mShare;
        }
    }
	
	public void ToArenaSkyLadderPlayerInfo()
	{
		ChangeState(mStateArenaSkyLadderPlayerInfo);
	}
	
	public void ToNull()
	{
		ChangeState(null);
	}
	
	/// <summary>
	/// Adds the player-info child state under the UI root, then clears the active child state so
	/// none is shown at first.
	/// </summary>
	protected void AddStates()
	{
		mStateArenaSkyLadderPlayerInfo = this.AddChild<StateArenaSkyLadderPlayerInfo>(mUIRoot);
		ToState();
	}
	
	/// <summary>
	/// Loads the UI root and keeps its generated component, from which InitUI reads every named
	/// widget.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("uiroot_arena_matching");
		ui = uiroot.GetComponent<uiroot_arena_matching>();
	}
	#endregion
	
	private enum ArenaMatchLevel
    {
        Fish,
        Cu,
        Ag,
        Au,
        Pt,
        Diamond,
        King,
    }
	
	private enum selectHeroType
	{
		none,
		all,
		meat,
		physical,
		magic,
		supply
	}
	
	private enum BattleMode
	{
		None,
		single,
		team
	}
	List<UserCardData> PvPUserCardDataList;
	
	/// <summary>
	/// Models and 3D roots for slots 1 to 3, made by CreateModel and destroyed by CreateModel or
	/// OnLeave.
	/// </summary>
	HeroModel mHeroModel;
	HeroModel mHeroModel2;
	HeroModel mHeroModel3;
	GameObject mUIRoot3D;
	GameObject mUIRoot3D2;
	GameObject mUIRoot3D3;
	
	GameObject btn_match;
	GameObject Btn_recall;
}
