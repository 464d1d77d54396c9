/*
 * Runs the main menu scene: buttons, badges and lock marks, the floating fight bubble, chat,
 * guides and the rotating hero model. OnEnter sets the static share, builds the UI root from its
 * prefab, resets the mask and unlock effect, then starts Init, which binds each button from
 * GameRuntimeData and config values and creates the top bar, chat panel and hero image. OnUpdate
 * then runs every frame: it refreshes the UI when runtime data changes, cycles the hero model and
 * ticks child widgets. Most button handlers open a widget on the 2D NGUI root and call HideHero,
 * and the widget's close callback calls ShowHero, so the mask and hero model change together.
 * OnLeave sets ui to null, and many methods test ui so they do nothing once the scene is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateMainStage : SceneState
{
	public enum MenuType
	{
		MainStage,
		AdventureStageInfo
	}

	/// <summary>
	/// Read once by AddChildMenu during Init and then reset to MainStage. Setting
	/// AdventureStageInfo through SetMainMenuType before entering opens the current stage's info
	/// panel on that one entry.
	/// </summary>
	private MenuType m_menuType;

	private bool showfirstrecharge = true;

	/// <summary>
	/// Set to this instance in OnEnter and exposed through the static share property. Click
	/// handlers and widgets reach the scene through it.
	/// </summary>
	protected static StateMainStage mShare;

	private CardSlot _selectedSlot;

	/// <summary>
	/// Assigned each time ToPVPAdventrue or ToPVEAdventrue creates the adventure widget.
	/// </summary>
	private WidgetStateAdventure m_stateAdventrue;

	private WidgetStateEventsStory m_stateEventStory;

	/// <summary>
	/// Non-null while the stage info widget is open. The widget's close callback clears it, and
	/// OnBackKey sends the back key to it while it is set.
	/// </summary>
	private WidgetStateStageInfo_Events m_stageInfoEvents;

	/// <summary>
	/// Created by OnAdventureMenuButton or showAdventrueMenu and cleared by the widget's close
	/// callback. OnUpdate ticks it each frame while it exists, and OnLeave destroys it.
	/// </summary>
	public WidgetStateAdventureMenu m_stateAdventrueMenu;

	private ChatPanelNew chatPanelNew;

	private ChatScroll chatscroll;

	/// <summary>
	/// Null until CreateUI runs and again after OnLeave. Guards on this field are what turn
	/// per-frame and callback code into no-ops once the scene has been left.
	/// </summary>
	protected ui_scene_main_menu ui;

	/// <summary>
	/// Starts at -1 and is passed by reference to GameRuntimeData.CheckValueChanged each frame in
	/// OnUpdate. UpdateUI runs only when that call returns true.
	/// </summary>
	private int refUpdateCnt = -1;

	private Camera mUICamera;

	/// <summary>
	/// Set to 1800 by the first button callback of showRateDialog.
	/// </summary>
	private float RateCountdownTimer = 100f;

	private GameObject UnlockButton;

	private float UnlockButton_delay;

	private Vector3 UnlockButton_targetpos = Vector3.zero;

	private GameObject Unlockfx;

	public bool Check_First_Mainmenu = true;

	public bool Show_FaceBook_1 = true;

	public bool Show_FaceBook_2 = true;

	private GameObject chat_info;

	private GameObject Anchor_Center;

	private GameObject Anchor_Left;

	private GameObject Anchor_Right;

	private GameObject[] BattlePlayerObj;

	private UITexture RewardBunner;

	/// <summary>
	/// Read in OnUpdate only when operlist holds exactly one operation. The countdown text is
	/// written only while its Seconds value is positive.
	/// </summary>
	private CountdownTimer RechargeOptTimer = new CountdownTimer();

	/// <summary>
	/// Rebuilt in UpdateUI from the user's operations of type 15 or 16. OnUpdate acts on it only
	/// when it holds exactly one entry.
	/// </summary>
	private List<Operation> operlist = new List<Operation>();

	public bool IsclickaniEnd = true;

	private StatePray m_statPray;

	/// <summary>
	/// Set to 3.5 by Guide when the after-ranking notice guide starts. OnUpdate subtracts frame
	/// time from it and finishes that guide once it reaches zero or below.
	/// </summary>
	public float GuideNoticeDelayTime;

	private int voiceID = -1;

	private bool IsModelLoad;

	/// <summary>
	/// Indexed by userinfo.question_id, so that value selects which of the five ad ids is offered
	/// next. An index of 5 or more means every ad has been seen, and the ad button stays hidden.
	/// </summary>
	private string[] ralvilorAd = new string[5] { MLString.AOSEfundAd_1, MLString.AOSEfundAd_2, MLString.AOSEfundAd_3, MLString.AOSEfundAd_4, MLString.AOSEfundAd_5 };

	private string[] ralvilorReward = new string[5] { MLString.ralvilorAdReward1, MLString.ralvilorAdReward2, MLString.ralvilorAdReward3, MLString.ralvilorAdReward4, MLString.ralvilorAdReward5 };

	/// <summary>
	/// Created in Init only when the mine adventure is unlocked and a current mine exists, and
	/// seeded with that mine's lave_time. UpdateHint badges the mine button when it reaches zero,
	/// and it is null otherwise.
	/// </summary>
	private CountdownTimer MineTimer;

	private UITexture drawCardReleaseBannerTex;

	private UITexture drawCardPickUpBannerTex;

	private UILabel label_time;

	/// <summary>
	/// False while Init is running and set to true at its end. GetWorldBossInfo refuses to send its
	/// request until this is true.
	/// </summary>
	private bool mInit;

	public bool IsPlaying;

	/// <summary>
	/// Seconds accumulated since the fight bubble last changed state. OnUpdate resets it each time
	/// the bubble is shown or hidden.
	/// </summary>
	private float passtime;

	/// <summary>
	/// Counts how many times the fight bubble has been shown. While it is zero the hidden gap is 3
	/// seconds, and after that the gap is a random 5 to 8 seconds.
	/// </summary>
	private int floatnoticeshow;

	/// <summary>
	/// Bubble child under the fight button, found and hidden in Init and toggled by OnUpdate.
	/// </summary>
	private GameObject fightpaopao;

	/// <summary>
	/// trialInfo and trialFrom are remembered by ToEventStageInfo so that ToTrial can reopen the
	/// same stage info panel with the same origin.
	/// </summary>
	private StageInfo trialInfo;

	private BattleFromType trialFrom;

	private GameObject hintObjOnFirstRechargeBtn;

	private GameObject hintObjOnFriendBtn;

	private GameObject hintObjChat;

	private GameObject hintObjUnion;

	private GameObject hintObj7day;

	private GameObject hintobjsevenday;

	private GameObject hintobjballon;

	private GameObject hintobjwealth;

	/// <summary>
	/// Incremented by one on each FixedUpdate while ui exists, so it counts physics steps rather
	/// than seconds.
	/// </summary>
	private float grabChestTime;

	private TopbarPanel m_topbar;

	private WidgetStateTopbar m_widget_topbar;

	private string mHeroModelName;

	public HeroImage mHeroImage;

	/// <summary>
	/// Time the hero model was last shown or swapped. OnUpdate starts the next swap once more than
	/// 10 seconds have passed since then.
	/// </summary>
	private DateTime heroImageSetTime;

	/// <summary>
	/// True while the fade-out tween of a hero swap is running. It stops OnUpdate from starting a
	/// second tween before endHeroImageAlphaHide clears it.
	/// </summary>
	private bool isHeroImageChanging;

	/// <summary>
	/// Index into userinfo.storyline of the hero model currently displayed. It wraps to 0 at the
	/// end of the lineup.
	/// </summary>
	private int nowHeroNum;

	/// <summary>
	/// Reset in Init and set on the first world boss request, so only one request is sent per entry
	/// into the scene.
	/// </summary>
	public bool isGetWorldBossInfo;

	/// <summary>
	/// Set asynchronously by the world boss response: true when that response lists at least one
	/// friend world boss. While it is false, UpdateUI keeps requesting and keeps the world boss
	/// sprite hidden.
	/// </summary>
	public bool isRaid;

	/// <summary>
	/// Tracks whether HideHero has hidden the model. It blocks the timed hero swap, and
	/// CreateHeroImage and endHeroImageAlphaHide read it to choose visibility.
	/// </summary>
	private bool isHeroHide;

	/// <summary>
	/// Whether the extra-buttons panel is expanded. OnOther flips it and picks the in or out
	/// animation from it.
	/// </summary>
	private bool isOpenOther;

	/// <summary>
	/// Cached by Init because OnUpdate refreshes this button's visibility, countdown text and badge
	/// every frame.
	/// </summary>
	private MenuButton btnOnlineReward;

	public StateMainStage()
	{
	}

	/// <summary>
	/// Takes effect only if called before Init reaches AddChildMenu, because AddChildMenu reads the
	/// value and resets it.
	/// </summary>
	public void SetMainMenuType(MenuType menuType)
	{
		m_menuType = menuType;
	}

	public Camera RenderCamera_UI => mUICamera;

	/// <summary>
	/// Called every frame from OnUpdate. label_time comes from CreateTopBar, so this depends on
	/// Init having created the top bar.
	/// </summary>
	private void UpdateServerTimeUI()
	{
		if (ui != null)
		{
			label_time.text = MyTime.GetServerTime(GameRuntimeData.userinfo.now_server_time);
		}
	}

	/// <summary>
	/// Runs from OnEnter after CreateUI and before Init. It clears isHeroHide so that
	/// CreateHeroImage creates the model visible.
	/// </summary>
	private void InitUI()
	{
		isHeroHide = false;
		ui.pgo_mask.SetActive(value: false);
		ui.pgo_unlock_fx.SetActive(value: false);
	}

	public bool IsInit()
	{
		return mInit;
	}

	/// <summary>
	/// There is no yield before the final yield break, so the whole setup runs inside the
	/// StartCoroutine call in OnEnter. Once it finishes, mInit is true. The body is skipped
	/// entirely when ui is null.
	/// </summary>
	public IEnumerator Init()
	{
		UnityEngine.Debug.Log("StateMainStage::Init()");
		if (!(ui == null))
		{
			passtime = 0f;
			floatnoticeshow = 0;
			fightpaopao = GenericHelper.FindChildByName(ui.btn_fight.gameObject, "eff_risk_paopao", recursively: true);
			fightpaopao.SetActive(value: false);
			mInit = false;
			isOpenOther = false;
			isGetWorldBossInfo = false;
			MusicPlayer2D.share.PlayOnHome();
			// Plays one of two intro animations, chosen by whether userinfo.IsLaw() is true.
			Animator animator = ui.gameObject.GetComponent<Animator>();
			if (animator != null)
			{
				if (GameRuntimeData.userinfo.IsLaw())
				{
					animator.Play("ui_main_scene_mainAnim_God");
				}
				else
				{
					animator.Play("ui_main_scene_mainAnim_Evil");
				}
			}
			// Places the player marker horizontally at spiritPoint / spiritMax * -60 after
			// clamping the point to plus or minus the max. For example, max 100 and point 50 give
			// x = -30. When the configured max is 0, the absolute point becomes the max, so point
			// -20 gives x = 60, the edge. If either value is 0 the marker keeps its position.
			Transform playerMarker = ui.pgo_player.transform;
			if (playerMarker != null)
			{
				float spiritMax = GameInfoDatabase.gameinfoConfig.baseConfig.spirit_point_max;
				float spiritPoint = GameRuntimeData.userinfo.spirit_point;
				if (spiritMax == 0f && spiritPoint != 0f)
				{
					spiritMax = Mathf.Abs(spiritPoint);
				}
				spiritPoint = Mathf.Clamp(spiritPoint, 0f - spiritMax, spiritMax);
				if (spiritMax != 0f && spiritPoint != 0f)
				{
					playerMarker.localPosition = new Vector3(spiritPoint / spiritMax * -60f, 0f);
				}
			}
			// Moves the whole menu to z = 500 before any buttons are wired.
			ui.gameObject.transform.localPosition = new Vector3(0f, 0f, 500f);
			StateManager.share.ShowChatNotice();
			IsclickaniEnd = true;
			IsPlaying = false;
			ui.label_fight_point.text = string.Empty + GameRuntimeData.GetFightPoint(GroupType.group_chuangguan);
			MenuButton playerButton = MenuButton.Get(ui.texture_player.gameObject);
			playerButton.SetOnClick(OnSetting);
			MenuButton announceButton = MenuButton.Get(ui.btn_announce.gameObject);
			announceButton.SetOnClick(OnGameAnnounce);
			MenuButton facebookButton = MenuButton.Get(ui.btn_facebook.gameObject);
			facebookButton.SetActive(!GameInfoDatabase.IOSReview());
			facebookButton.SetOnClick(OnFaceBook);
			MenuButton monthButton = MenuButton.Get(ui.btn_month.gameObject);
			monthButton.SetOnClick(OnMonth);
			monthButton.SetActive(GameRuntimeData.GetMonthState());
			MenuButton chatButton = MenuButton.Get(ui.btn_chat.gameObject);
			chatButton.SetNewMark(bnew: false);
			MenuButton giftButton = MenuButton.Get(ui.btn_gift.gameObject);
			giftButton.SetNewMark(bnew: false);
			giftButton.SetActive(GameRuntimeData.GetGiftState());
			giftButton.SetOnClick(OnGift);
			MenuButton gift2Button = MenuButton.Get(ui.btn_gift2.gameObject);
			gift2Button.SetNewMark(bnew: false);
			gift2Button.SetActive(GameRuntimeData.GetGiftState2());
			gift2Button.SetOnClick(OnGift2);
			MenuButton fundButton = MenuButton.Get(ui.btn_fund.gameObject);
			fundButton.SetNewMark(bnew: false);
			fundButton.SetActive(WidgetStateFunds.IsShowFundBtn());
			fundButton.SetOnClick(OnBtnFunds);
			MenuButton mailboxButton = MenuButton.Get(ui.btn_mailbox.gameObject);
			mailboxButton.SetOnClick(OnBtnMailbox);
			// The mail count badge is shown only when new_mail is positive. UpdateHint later
			// toggles it the same way for players at level 5 or above.
			GameObject mailCount = GenericHelper.FindChildByName(ui.btn_mailbox.gameObject, "MailCount", recursively: true);
			int new_mail = GameRuntimeData.userinfo.new_mail;
			if (new_mail > 0)
			{
				mailCount.SetActive(value: true);
			}
			else
			{
				mailCount.SetActive(value: false);
			}
			MenuButton ranklistButton = MenuButton.Get(ui.btn_ranklist.gameObject);
			ranklistButton.SetOnClick(OnbtnRanklist);
			ranklistButton.SetNewMark(bnew: false);
			// Any one of three conditions hides the ranking button: the configured leaderboard
			// stage exists and is not yet passed, TestHide is set, or IOSReview is true. Nothing
			// in Init shows it again.
			int leadboard_stage_id = GameInfoDatabase.gameinfoConfig.baseConfig.leadboard_stage_id;
			StageInfo rankStage = GameRuntimeData.StoryInfo.GetStageInfo(leadboard_stage_id);
			if (leadboard_stage_id > 0 && rankStage != null && !rankStage.IsPass)
			{
				ranklistButton.SetActive(active: false);
			}
			if (Config.Get().TestHide)
			{
				ranklistButton.SetActive(active: false);
			}
			if (GameInfoDatabase.IOSReview())
			{
				ranklistButton.SetActive(active: false);
			}
			MenuButton friendButton = MenuButton.Get(ui.btn_friend.gameObject);
			friendButton.SetNewMark(bnew: false);
			if (Config.Get().TestHide)
			{
				friendButton.SetActive(active: false);
			}
			MenuButton vipButton = MenuButton.Get(ui.btn_vip.gameObject);
			vipButton.SetOnClick(OnBtnVip);
			SetVIPText(GameRuntimeData.userinfo.vip);
			if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
			{
				vipButton.SetActive(active: false);
			}
			MenuButton inviteButton = MenuButton.Get(ui.btn_invite.gameObject);
			inviteButton.SetOnClick(OnBtnInvite);
			MenuButton fightpointButton = MenuButton.Get(ui.btn_fightpoint.gameObject);
			fightpointButton.SetOnClick(OnBtnFightPoint);
			ui.pgo_fightpoint.SetActive(value: false);
			MenuButton firstButton = MenuButton.Get(ui.btn_first.gameObject);
			firstButton.SetOnClick(OnBtnFirst);
			firstButton.SetNewMark(GameRuntimeData.userinfo.oper_status.first_pay_reward != 0);
			MenuButton secondButton = MenuButton.Get(ui.btn_second.gameObject);
			secondButton.SetOnClick(OnBtnSecond);
			secondButton.SetNewMark(GameRuntimeData.userinfo.oper_status.vip_reward != 0);
			MenuButton sevenDaysRewardButton = MenuButton.Get(ui.btn_7days_reward.gameObject);
			sevenDaysRewardButton.SetNewMark(GameRuntimeData.FindSevenDayHint());
			sevenDaysRewardButton.SetOnClick(OnBtnSevenDay);
			GameObject sevenDaysIcon = GenericHelper.FindChildByName(ui.btn_7days_reward.gameObject, "icon", recursively: true);
			RewardBunner = sevenDaysIcon.GetComponent<UITexture>();
			if (GameRuntimeData.userinfo.seven_days != null)
			{
				ui.label_seventargeticonname.text = MLString.TextSevenTargetName;
				if (WidgetStateSevenDay.Is2thSevenDay())
				{
					RewardBunner.mainTexture = ResManager.LoadTexture("image/banner_biginner3");
				}
				else
				{
					RewardBunner.mainTexture = ResManager.LoadTexture("image/banner_biginner");
				}
			}
			btnOnlineReward = MenuButton.Get(ui.btn_onlinereward.gameObject);
			ui.mltext_onlinereward.gameObject.SetActive(value: false);
			ui.label_onlinereward.text = string.Empty;
			btnOnlineReward.SetNewMark(bnew: false);
			btnOnlineReward.SetActive(WidgetStateOnlineReward.isShow());
			btnOnlineReward.SetOnClick(OnBtnOnlineReward);
			MenuButton battleButton = MenuButton.Get(ui.btn_battle.gameObject);
			// The ranking unlock result also controls the lock mark. A locked battle button gets
			// no click handler from Init.
			UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out var flag, out var _);
			battleButton.SetLockMark(!flag);
			battleButton.SetNewMark(bnew: false);
			if (flag)
			{
				battleButton.SetOnClick(OnBtnBattle);
			}
			Anchor_Left = GenericHelper.FindChildByName(mUIRoot, "Anchor_Left", recursively: true);
			Anchor_Right = GenericHelper.FindChildByName(mUIRoot, "Anchor_right", recursively: true);
			Anchor_Center = GenericHelper.FindChildByName(mUIRoot, "Anchor_Center", recursively: true);
			// UpdateUI runs here before CreateTopBar, so its UpdateTopBar call finds m_topbar null
			// and does nothing. Its world boss request is also skipped because mInit is still
			// false. The first working refresh comes from OnUpdate once data changes.
			UpdateUI();
			MenuButton fightButton = MenuButton.Get(ui.btn_fight.gameObject);
			fightButton.SetNewMark(bnew: false);
			fightButton.SetLockMark(isLock: false);
			fightButton.SetOnClick(OnAdventureMenuButton);
			MenuButton dailyQuestButton = MenuButton.Get(ui.btn_daily_quest.gameObject);
			dailyQuestButton.SetNewMark(bnew: false);
			dailyQuestButton.SetLockMark(isLock: false);
			dailyQuestButton.SetOnClick(OnBtnDailyQuest);
			MenuButton daymissionButton = MenuButton.Get(ui.btn_daymission.gameObject);
			daymissionButton.SetNewMark(WidgetStateDayMission.HasCompleteActive());
			daymissionButton.SetOnClick(OnBtnDayMission);
			MenuButton drawcardButton = MenuButton.Get(ui.btn_drawcard.gameObject);
			// The draw-card badge is on if its badge group is enabled. Failing that, it is on if
			// any of the four listed item ids has a count of at least 10. Each check runs only
			// while bnew is still false.
			bool bnew = BadgeHelper.GetInstance().IsEnabledByGroup(BadgeHelper.GROUP_DRAW_CARD);
			if (!bnew)
			{
				bnew = GameRuntimeData.GetItemCount(200115) >= 10;
			}
			if (!bnew)
			{
				bnew = GameRuntimeData.GetItemCount(200116) >= 10;
			}
			if (!bnew)
			{
				bnew = GameRuntimeData.GetItemCount(900001) >= 10;
			}
			if (!bnew)
			{
				bnew = GameRuntimeData.GetItemCount(110003) >= 10;
			}
			drawcardButton.SetNewMark(bnew);
			// At or above enlistLockLevel the button is unlocked and gets OnButDrawCard. Below it,
			// the button only shows the lock mark here.
			bool enlistLocked = GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel;
			drawcardButton.SetLockMark(enlistLocked);
			if (!enlistLocked)
			{
				drawcardButton.SetOnClick(OnButDrawCard);
			}
			MenuButton scoreButton = MenuButton.Get(ui.btn_score.gameObject);
			scoreButton.SetOnClick(OnButScorering);
			UILabel scoreringDesc = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_scorering_desc", recursively: true);
			// score_type 1 and 2 choose the description text. Any other value leaves the prefab's
			// text in place.
			if (GameRuntimeData.userinfo.score_type == 1)
			{
				scoreringDesc.text = MLString.TextTishengJuewei;
			}
			else if (GameRuntimeData.userinfo.score_type == 2)
			{
				scoreringDesc.text = MLString.TextShiJieBoss;
			}
			// When the score ring is locked, the label shows the StageNumber of the stage that
			// unlocks it. When unlocked, the label is hidden.
			UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out flag, out var _);
			UILabel scoreUnlockInfo = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_unlock_info_score", recursively: true);
			if (!flag)
			{
				int unlockStageId = UnlockHelper.AdventureUnlockId(AdventureType.AdvScoreRing);
				StageInfo unlockStage = GameRuntimeData.StoryInfo.GetStageInfo(unlockStageId);
				scoreUnlockInfo.text = string.Format(MLString.stage_complete_open, unlockStage.StageNumber);
			}
			else
			{
				scoreUnlockInfo.gameObject.SetActive(value: false);
			}
			MenuButton charaButton = MenuButton.Get(ui.btn_chara.gameObject);
			charaButton.SetNewMark(GameRuntimeData.CharaCheckHint());
			// flag is reused here to mean locked by clothLockLevel. A locked chara button gets no
			// click handler in Init.
			flag = GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.clothLockLevel;
			charaButton.SetLockMark(flag);
			if (!flag)
			{
				charaButton.SetOnClick(OnCharaMenuButton);
			}
			MenuButton otherButton = MenuButton.Get(ui.btn_other.gameObject);
			// The badge is on when the fund button is visible and has a hint, or when the activity
			// or day-mission hints are on. UpdateHint recomputes the same expression.
			otherButton.SetNewMark(WidgetStateFunds.IsShowFundBtn() && WidgetStateFunds.IsFundHint() || WidgetStateHuodong.IsHint() || WidgetStateDayMission.HasCompleteActive());
			otherButton.SetOnClick(OnOther);
			MenuButton backpackButton = MenuButton.Get(ui.btn_backpack.gameObject);
			backpackButton.SetNewMark(bnew: false);
			backpackButton.SetLockMark(isLock: false);
			backpackButton.SetOnClick(OnBackpack);
			MenuButton storeButton = MenuButton.Get(ui.btn_store.gameObject);
			storeButton.SetNewMark(bnew: false);
			storeButton.SetLockMark(isLock: false);
			storeButton.SetOnClick(OnShop);
			MenuButton unionButton = MenuButton.Get(ui.btn_union.gameObject);
			unionButton.SetNewMark(bnew: false);
			flag = !UnlockHelper.UnionUnlock();
			unionButton.SetLockMark(flag);
			unionButton.SetOnClick(OnUnion);
			// MineTimer is rebuilt from the current mine's lave_time only when the mine adventure
			// is unlocked and a mine exists. In every other case it is null, and UpdateHint skips
			// the mine badge.
			UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out flag, out var _);
			MenuButton mineButton = MenuButton.Get(ui.btn_mine.gameObject);
			mineButton.SetNewMark(GameRuntimeData.CheckMineHint() && flag);
			mineButton.SetLockMark(!flag);
			mineButton.SetOnClick(OnMine);
			if (flag)
			{
				Card2pb.MineLine currentMine = GameRuntimeData.GetCurrentMine();
				if (currentMine != null)
				{
					MineTimer = null;
					MineTimer = new CountdownTimer();
					MineTimer.Seconds = currentMine.lave_time;
				}
				else
				{
					MineTimer = null;
				}
			}
			else
			{
				MineTimer = null;
			}
			MenuButton pointsraceButton = MenuButton.Get(ui.btn_pointsrace.gameObject);
			// Points race unlocks through the qiyu module config with id 10, which needs a given
			// story and a minimum level. The button also shows as locked while farmshoprefreshtime
			// is positive.
			Card2pb.QiyuModulesConfig qiyuModulesConfig = GameInfoDatabase.gameinfoConfig.qiyuModulesConfig.Find((Card2pb.QiyuModulesConfig x) => x.id == 10);
			if (GameRuntimeData.FindUserStory(qiyuModulesConfig.need_story_id) != null && GameRuntimeData.userinfo.level >= qiyuModulesConfig.need_level)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}
			pointsraceButton.SetNewMark(bnew: false);
			pointsraceButton.SetLockMark(!flag || GameRuntimeData.userinfo.farmshoprefreshtime > 0);
			pointsraceButton.SetOnClick(OnPointsRace);
			MenuButton towerButton = MenuButton.Get(ui.btn_tower.gameObject);
			towerButton.SetLockMark(!UnlockHelper.GetTowerUnlock());
			towerButton.SetNewMark(StateTower.CheckAchieve());
			towerButton.SetOnClick(OnTower);
			MenuButton adButton = MenuButton.Get(ui.btn_ad.gameObject);
			adButton.SetActive(CheckShowAdBtn());
			adButton.SetOnClick(OnAd);
			// The fight effect object is hidden from level 20 up. Below that, Init leaves it as
			// the prefab has it.
			if (GameRuntimeData.userinfo.level >= 20)
			{
				ui.pgo_fight_fx.SetActive(value: false);
			}
			MenuButton pveButton = MenuButton.Get(ui.btn_pve.gameObject);
			pveButton.SetOnClick(OnBtnPVEAdventure);
			Card2pb.QiyuModulesConfig pveModuleConfig = GameInfoDatabase.FindQiyuConfig(3);
			if (pveModuleConfig != null)
			{
				flag = false;
				string message = string.Empty;
				UnlockHelper.AdventureUnlock(pveModuleConfig, out flag, out message);
			}
			MenuButton gonggaoButton = MenuButton.Get(ui.btn_gonggao.gameObject);
			gonggaoButton.SetOnClick(delegate
			{
				StateMainStage.share.ShowGonggao();
			});
			if (GameInfoDatabase.IOSReview())
			{
				gonggaoButton.SetActive(active: false);
			}
			OnUpdateHint();
			CreateTopBar();
			AddChildMenu();
			// OnEnterGame is cleared right away, so this guide repair runs once per game entry. If
			// stage 1101 is unpassed and the player has fewer than two cards, guide group 11 is
			// removed from the save. If the ClickStage3 guide is unfinished, groups 36 and 37, a
			// group that starts from the map, or the next forced group each remove group 66 and
			// restart the fight-button guide.
			if (BattleStatus.OnEnterGame)
			{
				BattleStatus.OnEnterGame = false;
				GuideManager.Share.InitForceGuideGroup();
				StageInfo firstStage = GameRuntimeData.StoryInfo.GetStageInfo(1101);
				if (!firstStage.IsPass && GameRuntimeData.cardlist.Count < 2)
				{
					GuideManager.Share.RemoveGroupFromSave(11);
				}
				if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_4thChuangguan_ClickStage3))
				{
					int unfinishedGroup = GuideManager.Share.CurrentUnfinishGroup();
					if (unfinishedGroup > 0)
					{
						if (GuideManager.Share.GroupStartFromMap(unfinishedGroup))
						{
							GuideManager.Share.RemoveGroupFromSave(66);
							GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_fixchuangguan_Go);
						}
						else if (unfinishedGroup == 36)
						{
							GuideManager.Share.RemoveGroupFromSave(66);
							GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_fixchuangguan_Go);
						}
						else if (unfinishedGroup == 37)
						{
							GuideManager.Share.RemoveGroupFromSave(66);
							GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_fixchuangguan_Go);
						}
					}
					else
					{
						int nextForceGuideGroup = GuideManager.Share.GetNextForceGuideGroup();
						if (nextForceGuideGroup > 0 && GuideManager.Share.GroupStartFromMap(nextForceGuideGroup))
						{
							GuideManager.Share.RemoveGroupFromSave(66);
							GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_fixchuangguan_Go);
						}
					}
				}
			}
			// The chat button opens the panel. Clicking the chat ticker runs OnGoToBoss instead,
			// which goes to the union boss when the ticker mentions one.
			chatPanelNew = ChatPanelNew.Create();
			GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnChatNew);
			chat_info = GenericHelper.FindChildByName(mUIRoot, "chat_info", recursively: true);
			chatscroll = ChatScroll.Attach(chat_info);
			chatscroll.SetChatPanel(chatPanelNew);
			GenericHelper.NGUIOnClickSound(chat_info, OnGoToBoss);
			// The seven-day button is visible only when seven_days data exists and that feature is
			// unlocked.
			ui.btn_7days_reward.gameObject.SetActive(GameRuntimeData.userinfo.seven_days != null && UnlockHelper.Get7DayUnlock());
			// Guide runs after all buttons are bound, because it anchors guides to their
			// transforms. CreateHeroImage must come before the click binding on
			// mHeroImage.mCharaObject.
			Guide();
			SetBattleFailIndicator();
			CreateHeroImage();
			isHeroImageChanging = false;
			GenericHelper.NGUIOnClickSound(mHeroImage.mCharaObject, OnTouchHeroImage);
			if (LoadingUI_Cloud.Share != null)
			{
				LoadingUI_Cloud.Share.CloudOpen();
			}
			LoadingUI.Clear();
			// isShowedHuodong keeps the activity and first-recharge popups to one showing per
			// session, unless NoHuoDong is set in config.
			if (!Config.Get().NoHuoDong && !BattleStatus.isShowedHuodong)
			{
				BattleStatus.isShowedHuodong = true;
				StartCoroutine(ShowHuodong());
			}
			mInit = true;
			// Check_First_Mainmenu is still true on the first Init, so the like-page prompt can
			// appear only on a later entry. It also needs is_share_facebook at or below 0 and no
			// guide running.
			if (!Check_First_Mainmenu && GameRuntimeData.userinfo.is_share_facebook <= 0 && !GuideManager.Share.IsGuiding)
			{
				CheckShowLikeFaceBook();
			}
			Check_First_Mainmenu = false;
		}
		yield break;
	}

	private IEnumerator report_userinfo_delay(float delay)
	{
		yield return new WaitForSeconds(delay);
	}

	/// <summary>
	/// The badge is on when either the seven-day reward hint or the seven-day target hint is on.
	/// </summary>
	public void CheckSevenDayHint()
	{
		if (ui == null)
		{
			return;
		}
		MenuButton sevenDaysRewardButton = MenuButton.Get(ui.btn_7days_reward.gameObject);
		if (sevenDaysRewardButton != null)
		{
			if (GameRuntimeData.FindSevenDayHint() || StateSevenDaysTarget.IsSevenDayTargetHint())
			{
				sevenDaysRewardButton.SetNewMark(bnew: true);
			}
			else
			{
				sevenDaysRewardButton.SetNewMark(bnew: false);
			}
		}
	}

	/// <summary>
	/// Mirrors the left anchor's x to a positive x for the transfer panel, so -480 becomes 480.
	/// Anchor_Left is found in Init, so this must be called after it.
	/// </summary>
	public void UIPosControl()
	{
		Vector3 localPosition = Anchor_Left.transform.localPosition;
		Vector3 localPosition2 = ui.pgo_transfer.transform.localPosition;
		ui.pgo_transfer.transform.localPosition = new Vector3(Math.Abs(localPosition.x), localPosition2.y, localPosition2.z);
	}

	/// <summary>
	/// Does nothing when oper_status is null. The widget's close callback is empty, so ShowHero is
	/// not called from this path.
	/// </summary>
	private void OnBtnWealth(GameObject go)
	{
		if (GameRuntimeData.userinfo.oper_status != null)
		{
			WidgetStateWealth.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
			});
			HideHero();
		}
	}

	private void OnBtnBattle(GameObject go)
	{
		WidgetStateBattleMenu.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
		});
		HideHero();
	}

	private void OnBtnCloseUnionBossWarning(GameObject go)
	{
		ui.pgo_unionwar_warning_panel.SetActive(value: false);
	}

	/// <summary>
	/// Outside a guide, any pending battle-fail tip type is cleared each time the menu initialises.
	/// </summary>
	private void SetBattleFailIndicator()
	{
		if (!GuideManager.Share.IsGuiding)
		{
			GameRuntimeData.BattleFailTipType = BattleFailTipType.None;
		}
	}

	/// <summary>
	/// Checks child labels Label_1 to Label_3. A label counts only if its text is non-empty, its
	/// object is active, and the text contains "BOSS" (case-sensitive). Any match goes to the union
	/// lobby and then to the union boss. Otherwise the chat panel opens with no channel selected.
	/// </summary>
	private void OnGoToBoss(GameObject go)
	{
		bool bossFound = false;
		for (int i = 1; i < 4; i++)
		{
			UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(go, "Label_" + i, recursively: true);
			if (string.IsNullOrEmpty(label.text))
			{
				continue;
			}
			if (!label.gameObject.activeSelf)
			{
				continue;
			}
			if (label.text.Contains("BOSS"))
			{
				bossFound = true;
			}
		}
		if (bossFound)
		{
			StateMainMenu.share.ToUnionLobby();
			if (StateUnionLobby.share != null)
			{
				StateUnionLobby.share.ToUnionBoss();
			}
			bossFound = false;
		}
		else
		{
			chatPanelNew.Show(ChatPanelNew.Channel.None);
			HideHero();
		}
	}

	/// <summary>
	/// Sets the volume on every UIPlaySound, including inactive ones, first under this scene's root
	/// and then under the shared 2D root, so hidden widgets pick up the new volume too.
	/// </summary>
	public void UpdateSoundVolume()
	{
		Transform[] transforms = mUIRoot.GetComponentsInChildren<Transform>(includeInactive: true);
		foreach (Transform child in transforms)
		{
			UIPlaySound playSound = child.gameObject.GetComponent<UIPlaySound>();
			if (playSound != null)
			{
				playSound.volume = SystemSettings.Sound_Volume;
			}
		}
		Transform[] rootTransforms = StateManager.share.ngui_2d_root.GetComponentsInChildren<Transform>(includeInactive: true);
		if (rootTransforms == null)
		{
			return;
		}
		foreach (Transform child in rootTransforms)
		{
			UIPlaySound playSound = child.gameObject.GetComponent<UIPlaySound>();
			if (playSound != null)
			{
				playSound.volume = SystemSettings.Sound_Volume;
			}
		}
	}

	/// <summary>
	/// Polls once per fixed update until every asset bundle has loaded, then waits 0.1 seconds
	/// before showing popups.
	/// </summary>
	private IEnumerator ShowHuodong()
	{
		while (!AssetBundleManager.Get().IsAllLoad())
		{
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(0.1f);
		ShowHuodongImp();
	}

	/// <summary>
	/// Does nothing while a guide is running. Announcements are operations with type 1 and is_show
	/// 1. If any exist, the first-recharge check waits until the announcement widget closes.
	/// Otherwise it runs at once.
	/// </summary>
	public void ShowHuodongImp()
	{
		if (!GuideManager.Share.IsGuiding)
		{
			List<Operation> announcements = new List<Operation>();
			List<Operation> operations = GameRuntimeData.userinfo.operations;
			announcements = operations.FindAll((Operation o) => o != null && o.type == 1 && o.is_show == 1);
			if (announcements.Count > 0)
			{
				ShowGameAnnounce(delegate
				{
					CheckFirstRecharge();
				});
			}
			else
			{
				CheckFirstRecharge();
			}
		}
	}

	public void ShowAnnounce()
	{
		List<Operation> announcements = new List<Operation>();
		List<Operation> operations = GameRuntimeData.userinfo.operations;
		announcements = operations.FindAll((Operation o) => o != null && o.type == 1 && o.is_show == 1);
		if (announcements.Count > 0)
		{
			ShowGameAnnounce();
		}
	}

	/// <summary>
	/// Returns early under iOS review, with no oper_status, or when Recharge is off in config. A
	/// nonzero first_pay_reward opens the first-recharge popup. Otherwise a nonzero vip_reward
	/// opens the second one, and if both are 0 nothing opens.
	/// </summary>
	public void CheckFirstRecharge()
	{
		if (GameInfoDatabase.IOSReview() || GameRuntimeData.userinfo.oper_status == null || !Config.Get().Recharge)
		{
			return;
		}
		if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 0)
		{
			if (GameRuntimeData.userinfo.oper_status.vip_reward != 0)
			{
				ShowSecondRecharge();
			}
		}
		else
		{
			ShowFirstRecharge();
		}
	}

	private void ShowFirstRecharge()
	{
		WidgetStateFirstRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
		});
		HideHero();
	}

	private void ShowSecondRecharge()
	{
		WidgetStateSecondRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
		});
		HideHero();
	}

	/// <summary>
	/// The callback runs when the widget reports back, whatever int it passes.
	/// </summary>
	public void ShowGameAnnounce(Action callback = null)
	{
		WidgetStateGameAnnounce.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int ret)
		{
			if (callback != null)
			{
				callback();
			}
		});
	}

	public void OpenFaceBookURL()
	{
		string url = "https://www.facebook.com/examplegame";
		Application.OpenURL(url);
	}

	/// <summary>
	/// Only outside iOS review and from level 15. Each of the two flags is cleared after its
	/// prompt, so the branch for a cooling timer under 1800 seconds and the branch for 1800 or more
	/// each fire once unless the flags are reset.
	/// </summary>
	public void CheckShowLikeFaceBook()
	{
		if (!GameInfoDatabase.IOSReview() && GameRuntimeData.userinfo.level >= 15)
		{
			if (Show_FaceBook_1 && GameRuntimeData.userinfo.current_time_colling_delta_timer.Seconds < 1800)
			{
				ShowLikeFaceBook();
				Show_FaceBook_1 = false;
			}
			else if (Show_FaceBook_2 && GameRuntimeData.userinfo.current_time_colling_delta_timer.Seconds >= 1800)
			{
				ShowLikeFaceBook();
				Show_FaceBook_2 = false;
			}
		}
	}

	public void ShowLikeFaceBook(Action callback = null)
	{
		WidgetStateLikeFaceBook.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int ret)
		{
			if (callback != null)
			{
				callback();
			}
		});
	}

	/// <summary>
	/// HideHero runs even when operations is null. In that case no widget is created that would
	/// call ShowHero.
	/// </summary>
	public void ShowGonggao(HuodongUIType type = HuodongUIType.huodongNil)
	{
		if (GameRuntimeData.userinfo.operations != null)
		{
			WidgetStateHuodong.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
				ShowHero();
			}, type);
		}
		HideHero();
	}

	private void OnbtnRanklist(GameObject go)
	{
		Rankinglistpanel.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
			ShowHero();
		});
		HideHero();
	}

	/// <summary>
	/// The button and label are hidden first. The tip shown belongs to the last tip in the unbroken
	/// run of passed stages. The list is sorted in place by ascending sort value, and the sort
	/// changes the shared GameInfoDatabase list. For example, with tips A, B, C in order, where A
	/// and B are passed and C is not, B is shown. An icon_content of "0" or empty means no tip.
	/// </summary>
	private void UpdateStepTip()
	{
		ui.btn_step_tip.gameObject.SetActive(value: false);
		GenericHelper.NGUIOnClickSound(ui.btn_step_tip.gameObject, OnStepTipButton);
		ui.label_step_tip.gameObject.SetActive(value: false);
		List<StoryTip> storyTips = GameInfoDatabase.info_story.storyTip;
		if (storyTips.Count == 0)
		{
			return;
		}
		storyTips.Sort((StoryTip rhs, StoryTip lhs) => (rhs.sort > lhs.sort) ? 1 : ((rhs.sort != lhs.sort) ? (-1) : 0));
		int lastPassed = -1;
		// Walks in order and stops at the first stage not passed. lastPassed ends as the last consecutive
		// passed tip, or -1 if the first is unpassed.
		for (int i = 0; i < storyTips.Count; i++)
		{
			StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(storyTips[i].id);
			if (stageInfo == null || !stageInfo.IsPass)
			{
				break;
			}
			lastPassed = i;
		}
		if (lastPassed >= 0 && storyTips[lastPassed].icon_content() != "0" && storyTips[lastPassed].icon_content() != string.Empty)
		{
			ui.btn_step_tip.gameObject.SetActive(value: true);
			UILabel passLabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_step_tip.gameObject, "icon_pass", recursively: true);
			passLabel.text = storyTips[lastPassed].pass();
			UILabel titleLabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_step_tip.gameObject, "icon_title", recursively: true);
			titleLabel.text = storyTips[lastPassed].icon_title();
			UITexture imageTexture = GenericHelper.FindChildWidgetByName<UITexture>(ui.btn_step_tip.gameObject, "texture_image_normal", recursively: true);
			if (imageTexture != null)
			{
				imageTexture.mainTexture = ResManager.LoadTexture(storyTips[lastPassed].icon);
			}
			ui.label_step_tip.text = storyTips[lastPassed].icon_content();
		}
	}

	private void OnStepTipButton(GameObject go)
	{
		ui.label_step_tip.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Tries each guide in priority order. GuideManager.InitData returns true when it starts a
	/// guide, and the first true ends the method, so at most one guide starts per call. While stage
	/// 1101 is unpassed, only the first-draw and first-fight guides are tried. Once it is passed,
	/// those two groups are marked finished so they never trigger again.
	/// </summary>
	public void Guide()
	{
		if (ui == null)
		{
			return;
		}
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1101);
		if (stageInfo == null || !stageInfo.IsPass)
		{
			if (ui.btn_drawcard != null && GameRuntimeData.CanGuideDrawCardForFirstTime() && GuideManager.Share.InitData(ui.btn_drawcard.transform, GuideType.Guide_2ndChuangGuan_GoDrawCard))
			{
				return;
			}
			if (GuideManager.Share.IsGroupFinish(GuideType.Guide_1stChuangGuan_Go))
			{
				GuideManager.Share.RemoveGroupFromSave(63);
			}
			if (GuideManager.Share.InitData(ui.pgo_guide_fight.transform, GuideType.Guide_1stChuangGuan_Go))
			{
				return;
			}
		}
		else
		{
			if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_2ndChuangGuan_GoDrawCard))
			{
				GuideManager.Share.FinishGuideGroup(GuideType.Guide_2ndChuangGuan_GoDrawCard);
			}
			if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_1stChuangGuan_Go))
			{
				GuideManager.Share.FinishGuideGroup(GuideType.Guide_1stChuangGuan_Go);
			}
		}
		// After stage 1121, the second draw-card guide is offered while stage 1102 is unpassed.
		// The second fight guide can start only after that draw-card group is finished.
		stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1121);
		if (stageInfo != null && stageInfo.IsPass)
		{
			stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1102);
			if (stageInfo == null || !stageInfo.IsPass)
			{
				if (ui.btn_drawcard != null && GameRuntimeData.CanGuideDrawCardForSecondTime() && GuideManager.Share.InitData(ui.btn_drawcard.transform, GuideType.Guide_drawcard2_GoDrawCard))
				{
					return;
				}
			}
			if (GuideManager.Share.IsGroupFinish(GuideType.Guide_drawcard2_GoDrawCard) && GuideManager.Share.InitData(ui.pgo_guide_fight.transform, GuideType.Guide_2thChuangGuan_Go))
			{
				return;
			}
		}
		stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1123);
		if (stageInfo != null && stageInfo.IsPass)
		{
			stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1104);
			if ((stageInfo == null || !stageInfo.IsPass) && GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Gear))
			{
				return;
			}
		}
		if (GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Team_Char))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_Team_Fight))
		{
			return;
		}
		// Between passing stage 1105 and passing 1125, the seven-day guide starts if GuideManager
		// is ready for it. Otherwise both seven-day groups are marked finished so they are
		// skipped.
		stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1105);
		if (stageInfo != null && stageInfo.IsPass)
		{
			stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1125);
			if (stageInfo == null || !stageInfo.IsPass)
			{
				if (GuideManager.Share.ReadyFor7Days())
				{
					if (GuideManager.Share.InitData(ui.btn_7days_reward.transform, GuideType.Guide_7Day_Click))
					{
						return;
					}
				}
				else
				{
					GuideManager.Share.FinishGuideGroup(GuideType.Guide_7Day_ToMainMenu);
					GuideManager.Share.FinishGuideGroup(GuideType.Guide_7Day_Click);
				}
			}
		}
		if (GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_7Day_Char))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_friend.transform, GuideType.Guide_Friend_ClickFriend))
		{
			return;
		}
		if (UnlockHelper.EquipCombineUnlock() && GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_equipcompose_Main))
		{
			return;
		}
		// Only right after an arena battle. The 3.5-second delay lets OnUpdate close the notice
		// guide by itself.
		if (BattleStatus.battleType == BattleType.Arena && GuideManager.Share.InitData(mUIRoot.transform, GuideType.Guide_after1stranking_notice))
		{
			GuideNoticeDelayTime = 3.5f;
			return;
		}
		if (UnlockHelper.UnionUnlock() && GuideManager.Share.InitData(ui.btn_union.transform, GuideType.Guide_clickunion))
		{
			return;
		}
		if (UnlockHelper.RewardMissionUnlock() && GuideManager.Share.InitData(ui.btn_daily_quest.transform, GuideType.Guide_RewardMission_Main))
		{
			return;
		}
		if (GuideManager.Share.ReadyForInlay() && GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Inlay_Main))
		{
			return;
		}
		if (GuideManager.Share.ReadyForEquipWash() && GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Wash_Main))
		{
			return;
		}
		if (UnlockHelper.EquipUpgrageUnlock() && GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Upgrade_Main))
		{
			return;
		}
		if (UnlockHelper.GetTowerUnlock() && GuideManager.Share.InitData(ui.btn_tower.transform, GuideType.Guide_Tower_Click))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_EquipRelation_Chara))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_pointsrace.transform, GuideType.Guide_scorering_Go))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_chara.transform, GuideType.Guide_Goods_Chara))
		{
			return;
		}
		GuideManager.Share.InitData(ui.btn_mine.transform, GuideType.Guide_Mine_go);
	}

	/// <summary>
	/// Unlike most handlers, this one passes this scene as owner, and no close callback calls
	/// ShowHero.
	/// </summary>
	private void OnBtnFunds(GameObject go)
	{
		WidgetStateFunds.Create(this, StateManager.share.ngui_2d_root);
		HideHero();
	}

	private void OnChatNew(GameObject go)
	{
		chatPanelNew.Show();
		HideHero();
	}

	/// <summary>
	/// The first check, that menuType is not 0, is already implied by the second. The stage info
	/// panel opens only if the current stage exists. The reset to MainStage makes the request
	/// one-shot.
	/// </summary>
	public void AddChildMenu()
	{
		MenuType menuType = m_menuType;
		if (menuType != 0 && menuType == MenuType.AdventureStageInfo)
		{
			StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
			if (stageInfo != null)
			{
				ToEventStageInfo(stageInfo);
			}
		}
		m_menuType = MenuType.MainStage;
	}

	/// <summary>
	/// SendMessage with DontRequireReceiver triggers the chat button's click handler, which opens
	/// the panel, and raises no error if the button has no receiver. The panel is opened before
	/// switching channel here, but ToPrivateChat switches first.
	/// </summary>
	public void ToWorldChat(string message)
	{
		ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		chatPanelNew.ToWorldChat(message);
	}

	public void ToSystemChat(string message)
	{
		ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		chatPanelNew.ToSystemChat(message);
	}

	public void ToPrivateChat(string name, long userId)
	{
		chatPanelNew.ToPrivateChat(name, userId);
		ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	private void OnBtnFriend(GameObject go)
	{
		if (UnlockHelper.GetFriendUnlockMessage(out var message))
		{
			StateMainMenu.share.ToFriend();
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, message);
		}
	}

	/// <summary>
	/// Closes gaps in front-row positions 0 to 4. For example, positions {1, 2, 4} give count 3 and
	/// max 4, so gap = 1: position 4 maps to 3 and position 2 stays 2. With positions {0, 1, 2},
	/// max + 1 equals the count and every position is returned unchanged.
	/// </summary>
	public int FindIndex(int position)
	{
		List<Lineup> frontLine = new List<Lineup>();
		foreach (Lineup storyline in GameRuntimeData.userinfo.storyline)
		{
			if (storyline.position <= 4)
			{
				frontLine.Add(storyline);
			}
		}
		int maxPosition = 0;
		foreach (Lineup lineup in frontLine)
		{
			if (maxPosition < lineup.position)
			{
				maxPosition = lineup.position;
			}
		}
		if (maxPosition + 1 > frontLine.Count)
		{
			int gap = maxPosition - frontLine.Count;
			if (position > 2)
			{
				return position - gap;
			}
			return position;
		}
		return position;
	}

	private void OnButPray(GameObject go)
	{
		ToPray();
	}

	/// <summary>
	/// Returns early when ui is null. An experience requirement of 0 shows Text00524 in place of
	/// the "exp/need" fraction.
	/// </summary>
	public void UpdateUI()
	{
		if (ui == null)
		{
			return;
		}
		HttpIconManager.Get().LoadIcon(ui.texture_player, GameRuntimeData.userinfo.head);
		ui.label_username.text = GameRuntimeData.userinfo.nickname;
		ui.label_level.text = string.Empty + GameRuntimeData.userinfo.level;
		Card2pb.UserLevel userLevel = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
		int needExp = userLevel.need_exp;
		if (needExp == 0)
		{
			ui.label_exp_n.text = MLString.Text00524;
		}
		else
		{
			ui.label_exp_n.text = GameRuntimeData.userinfo.exp + "/" + needExp;
		}
		ui.slider_exp_bar.value = (float)GameRuntimeData.userinfo.exp / (float)needExp;
		UpdateTopBar();
		SetVIPText(GameRuntimeData.userinfo.vip);
		ui.label_recharge.text = MLString.Text00320;
		operlist = GameRuntimeData.userinfo.operations.FindAll((Operation op) => op.type == 15 || op.type == 16);
		if (GameRuntimeData.userinfo.oper_status != null && GameRuntimeData.userinfo.oper_status.first_pay_reward != 0)
		{
			ui.label_recharge.text = MLString.Text00488;
		}
		// The wealth button is shown only when an operation of type 30 exists and at least one of
		// its rewards has a nonzero status. In every other case it is hidden.
		Operation operation = GameRuntimeData.userinfo.operations.Find((Operation x) => x.type == 30);
		if (operation == null)
		{
			ui.btn_wealthman.gameObject.SetActive(value: false);
		}
		else if (operation.reward_info.Count > 0)
		{
			bool hasReward = false;
			foreach (Card2pb.RewardInfo reward in operation.reward_info)
			{
				if (reward.status != 0)
				{
					hasReward = true;
					break;
				}
			}
			if (!hasReward)
			{
				ui.btn_wealthman.gameObject.SetActive(value: false);
			}
			else
			{
				ui.btn_wealthman.gameObject.SetActive(value: true);
			}
		}
		else
		{
			ui.btn_wealthman.gameObject.SetActive(value: false);
		}
		ui.label_timelimitedrecharge.text = MLString.Promo;
		UpdateHint();
		OnUpdateHint();
		MenuButton monthButton = MenuButton.Get(ui.btn_month.gameObject);
		monthButton.SetNewMark(WidgetStateMonthCard.HasReward());
		// The first- and second-recharge buttons are only hidden here, when their reward state is
		// 0 or under iOS review. ShowFirstAndActivity and OnOther are what turn them back on.
		if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 0)
		{
			ui.btn_first.gameObject.SetActive(value: false);
		}
		if (GameRuntimeData.userinfo.oper_status.vip_reward == 0)
		{
			ui.btn_second.gameObject.SetActive(value: false);
		}
		if (GameInfoDatabase.IOSReview())
		{
			ui.btn_first.gameObject.SetActive(value: false);
			ui.btn_second.gameObject.SetActive(value: false);
		}
		// While isRaid is false, the request is attempted and the world boss sprite is hidden. The
		// response sets isRaid later, and after that neither step runs.
		if (!isRaid)
		{
			GetWorldBossInfo();
		}
		if (!isRaid)
		{
			ui.sprite_worldboss.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// At most one request per Init, because Init resets the flag, and none before mInit is true. A
	/// null response, or one with no friend world bosses, leaves isRaid false.
	/// </summary>
	public void GetWorldBossInfo()
	{
		if (!isGetWorldBossInfo && mInit)
		{
			WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<GetFriendWorldBossResponse>(WWWURL.GetFriendWorldBoss, delegate(GetFriendWorldBossResponse response)
			{
				if (response != null)
				{
					if (response.friendworldboss != null && response.friendworldboss.Count > 0)
					{
						isRaid = true;
					}
					else
					{
						isRaid = false;
					}
				}
				else
				{
					isRaid = false;
				}
			});
			isGetWorldBossInfo = true;
		}
	}

	private void OnUserInfo(GameObject go)
	{
		WidgetStateUserInfoIcon.Create(this, uiParent, true, null, delegate
		{
			ShowHero();
		}, true);
		HideHero();
	}

	/// <summary>
	/// The hero model comes back only when the widget reports 0. Other values leave it hidden.
	/// </summary>
	private void OnSetting(GameObject go)
	{
		WidgetStateUserInfoBase.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int n)
		{
			if (n == 0)
			{
				ShowHero();
			}
		}, true);
		HideHero();
	}

	private void OnGameAnnounce(GameObject go)
	{
		ShowGameAnnounce();
	}

	private void OnFaceBook(GameObject go)
	{
		OpenFaceBookURL();
	}

	private void OnGift(GameObject go)
	{
		WidgetStateGift.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int n)
		{
			if (n == 0)
			{
				ShowHero();
			}
		});
		HideHero();
	}

	private void OnGift2(GameObject go)
	{
		WidgetStateGift2.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int n)
		{
			if (n == 0)
			{
				ShowHero();
			}
		});
		HideHero();
	}

	private void OnMonth(GameObject go)
	{
		WidgetStateMonthCard.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, false, null, delegate
		{
			ShowHero();
		}, true);
		HideHero();
	}

	private void OnBtnHead(GameObject go)
	{
		WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, true, null, null, false);
		HideHero();
	}

	/// <summary>
	/// From stage 1123 on, the fight bubble cycles: it stays visible for 3 seconds, then is hidden
	/// for 3 seconds the first time and a random 5 to 8 seconds after that. Random.Range(1, 4)
	/// returns 1, 2 or 3, which picks one of three notice texts.
	/// </summary>
	public override void OnUpdate()
	{
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(1123);
		if (stageInfo != null && stageInfo.IsPass)
		{
			passtime += Time.deltaTime;
			if (fightpaopao.activeSelf)
			{
				if (passtime >= 3f)
				{
					fightpaopao.SetActive(value: false);
					passtime = 0f;
				}
			}
			else
			{
				int max = 3;
				if (floatnoticeshow > 0)
				{
					max = UnityEngine.Random.Range(5, 9);
				}
				if (passtime >= max)
				{
					passtime = 0f;
					floatnoticeshow++;
					switch (UnityEngine.Random.Range(1, 4))
					{
					case 1:
						ui.label_fightfloatnotice.text = MLString.fightfloatnotice1;
						break;
					case 2:
						ui.label_fightfloatnotice.text = MLString.fightfloatnotice2;
						break;
					case 3:
						ui.label_fightfloatnotice.text = MLString.fightfloatnotice3;
						break;
					}
					fightpaopao.gameObject.SetActive(value: true);
				}
			}
		}
		if (m_stateAdventrueMenu != null)
		{
			m_stateAdventrueMenu.OnUpdate();
		}
		// main2adventure stops the PVE adventure from reopening every frame after a return from a
		// trial. If trials are locked, both flags are cleared.
		if (BattleStatus.backFromShilian && !BattleStatus.main2adventure)
		{
			UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out var trialUnlocked, out var _);
			if (trialUnlocked)
			{
				BattleStatus.main2adventure = true;
				ToPVEAdventrue();
			}
			else
			{
				BattleStatus.backFromShilian = false;
				BattleStatus.main2adventure = false;
			}
		}
		if (chatscroll != null)
		{
			chatscroll.OnUpdate();
		}
		// Counts down the delay set in Guide, and only while that notice guide is the current one.
		GuideType currentGuide = GuideManager.Share.GetCurrentGuide();
		if (currentGuide == GuideType.Guide_after1stranking_notice && GuideNoticeDelayTime > 0f)
		{
			GuideNoticeDelayTime -= Time.deltaTime;
			if (GuideNoticeDelayTime <= 0f)
			{
				GuideManager.Share.FinishCurrentGuide();
			}
		}
		if (GameRuntimeData.CheckValueChanged(ref refUpdateCnt))
		{
			UpdateUI();
			if (WidgetStateUserInfoIcon.share != null)
			{
				WidgetStateUserInfoIcon.share.UpdateIcon();
			}
		}
		if (m_statPray != null)
		{
			m_statPray.DoUpdate();
		}
		// Formats the single time-limited operation's remaining seconds as hh:mm:ss when under a
		// day. For example, 3725 seconds gives 01:02:05. Operation id 3 and a zero timer are
		// skipped.
		if (operlist != null && operlist.Count == 1)
		{
			Operation operation = operlist[0];
			if (operation != null && operation.id != 3 && RechargeOptTimer.Seconds > 0)
			{
				TimeSpan timeSpan = new TimeSpan(0, 0, RechargeOptTimer.Seconds);
				ui.label_timelimitedlefttime.gameObject.SetActive(value: false);
				if (timeSpan.Days == 0)
				{
					ui.label_timelimitedlefttime.text = string.Format("{0:00}:{1:00}:{2:00}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
				}
			}
		}
		// The hero model rotates when it is visible, has been shown for over 10 seconds, no swap
		// is running, and the lineup does not have exactly one card. iTween fades alpha from 1 to
		// 0 over 0.2 seconds through setHeroImageAlpha, then calls endHeroImageAlphaHide.
		if (!isHeroHide && (DateTime.Now - heroImageSetTime).TotalSeconds > 10.0 && !isHeroImageChanging && GameRuntimeData.userinfo.storyline.Count != 1)
		{
			isHeroImageChanging = true;
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.2f, "onupdate", "setHeroImageAlpha", "oncompletetarget", base.gameObject, "oncomplete", "endHeroImageAlphaHide"));
		}
		// Shows the online reward button each frame and, when it is active, updates its countdown
		// text and badge.
		if (!(ui == null))
		{
			btnOnlineReward.SetActive(WidgetStateOnlineReward.isShow());
			if (btnOnlineReward.isActiveAndEnabled && ui != null)
			{
				ui.label_onlinereward.text = WidgetStateOnlineReward.ShowCDTime();
				btnOnlineReward.SetNewMark(WidgetStateOnlineReward.getReward);
			}
			UpdateServerTimeUI();
		}
	}

	/// <summary>
	/// The first button sets RateCountdownTimer to 1800. The second sends the getGoogleReward
	/// request, and its response is ignored.
	/// </summary>
	private void showRateDialog()
	{
		string empty = string.Empty;
		MessageBoxMgr.instance.PopDialog(string.Empty, empty, MLString.Text_ShaoDeng, MLString.Text_QueDing, delegate
		{
			RateCountdownTimer = 1800f;
		}, delegate
		{
			WWWRequestHelper.SendRequest2(WWWURL.getGoogleReward, delegate(PublicResponse r)
			{
			});
		});
	}

	/// <summary>
	/// ui is cleared first so guarded methods and callbacks stop touching the UI. StopAllCoroutines
	/// also ends pending ShowHuodong and ShowFirstAndActivity runs. Banner textures are detached
	/// before their references are dropped.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
		if (m_widget_topbar != null)
		{
			m_widget_topbar.DestroyMe();
			m_widget_topbar = null;
		}
		if (m_topbar != null)
		{
			m_topbar.DestroyMe();
			m_topbar = null;
		}
		StopAllCoroutines();
		if (m_statPray != null)
		{
			m_statPray.OnShutdown(null);
		}
		chatPanelNew = null;
		if (m_stateAdventrueMenu != null)
		{
			m_stateAdventrueMenu.DestroyMe();
		}
		m_stateAdventrueMenu = null;
		if (drawCardReleaseBannerTex != null)
		{
			drawCardReleaseBannerTex.mainTexture = null;
			drawCardReleaseBannerTex = null;
		}
		if (drawCardPickUpBannerTex != null)
		{
			drawCardPickUpBannerTex.mainTexture = null;
			drawCardPickUpBannerTex = null;
		}
	}

	/// <summary>
	/// The close callback checks ui, because the scene may have been left while the mail widget was
	/// open. The mail count badge is cleared on close.
	/// </summary>
	private void OnBtnMailbox(GameObject go)
	{
		WidgetStateMail.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
			if (!(ui == null))
			{
				GameObject mailCount = GenericHelper.FindChildByName(ui.btn_mailbox.gameObject, "MailCount", recursively: true);
				if (mailCount != null)
				{
					mailCount.SetActive(value: false);
				}
				ShowHero();
			}
		}, true);
		HideHero();
	}

	public void ToDailyQuest(WidgetStateMission.MissionType missionType = WidgetStateMission.MissionType.AchieveMission)
	{
		WidgetStateMission.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, missionType, delegate
		{
			ShowHero();
		}, true);
		HideHero();
	}

	public void ToDayMission()
	{
		WidgetStateDayMission.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
			ShowHero();
		}, true);
		HideHero();
	}

	/// <summary>
	/// Sets adeventuretype to 2 here, and to 1 in ToPVEAdventrue, before creating the adventure
	/// widget.
	/// </summary>
	public void ToPVPAdventrue()
	{
		GameRuntimeData.adeventuretype = 2;
		m_stateAdventrue = WidgetStateAdventure.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, instant: true);
		HideHero();
	}

	public void ToPVEAdventrue()
	{
		GameRuntimeData.adeventuretype = 1;
		m_stateAdventrue = WidgetStateAdventure.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, instant: true);
		HideHero();
	}

	public void ToEventStory(bool maskExsit = true)
	{
		m_stateEventStory = WidgetStateEventsStory.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, maskExsit);
	}

	/// <summary>
	/// StatePray is added as a child only once and reused on later calls. OnUpdate drives it
	/// through DoUpdate.
	/// </summary>
	public void ToPray()
	{
		if (m_statPray == null)
		{
			m_statPray = AddChild<StatePray>(StateManager.share.ngui_2d_root);
		}
		ChangeState(m_statPray);
	}

	/// <summary>
	/// Remembers the stage and origin for ToTrial. The close callback only clears
	/// m_stageInfoEvents, so trialInfo survives closing.
	/// </summary>
	public void ToEventStageInfo(StageInfo info, BattleFromType from = BattleFromType.AdventureStageInfo)
	{
		m_stageInfoEvents = WidgetStateStageInfo_Events.Create(mUIRoot, null, info, delegate
		{
			m_stageInfoEvents = null;
		});
		m_stageInfoEvents.from = from;
		trialInfo = info;
		trialFrom = from;
	}

	public void ToTrial()
	{
		ToEventStageInfo(trialInfo, trialFrom);
	}

	public void ToLineup(BattleType type, StateFormat.PrepareFrom from, FormationLimitType limitType)
	{
		StateMainMenu.share.ToLineup(type, from, limitType);
	}

	private void OnBtnSignIn(GameObject go)
	{
		WidgetStateAward.Create(share, StateManager.share.ngui_2d_root, true, null, delegate
		{
		});
		HideHero();
	}

	/// <summary>
	/// num is 1 when the click comes from btn_vip itself, and 0 otherwise. The hero is hidden only
	/// when Recharge is on in config.
	/// </summary>
	private void OnBtnVip(GameObject go)
	{
		int num = 0;
		if (ui.btn_vip.gameObject == go)
		{
			num = 1;
		}
		WidgetStateRecharge.Create(StateMainMenu.share, share.uiroot, true, num, delegate
		{
			UpdateTopBar();
			ShowHero();
		}, false);
		if (Config.Get().Recharge)
		{
			HideHero();
		}
	}

	private void OnBtnInvite(GameObject go)
	{
		PlatformFactory.getPlatformHelper().ShowInvite();
	}

	/// <summary>
	/// With no oper_status or a first_pay_reward of 0, the recharge widget opens under this scene's
	/// root and the first-recharge label is reset. Otherwise GotoRechargeOrTimeLimietedGift is set
	/// to 1 and the first-recharge widget opens.
	/// </summary>
	private void OnBtnRecharge(GameObject go)
	{
		if (GameRuntimeData.userinfo.oper_status == null || GameRuntimeData.userinfo.oper_status.first_pay_reward == 0)
		{
			int num = 0;
			if (ui.btn_vip.gameObject == go)
			{
				num = 1;
			}
			WidgetStateRecharge.Create(this, mUIRoot, true, num, delegate
			{
				UpdateTopBar();
			}, false);
			HideHero();
			GameObject gameObject = GenericHelper.FindChildByName(mUIRoot, "Btn_FirstRecharge");
			UILabel uILabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_recharge");
			uILabel.text = MLString.Text00320;
		}
		else
		{
			GameRuntimeData.GotoRechargeOrTimeLimietedGift = 1;
			WidgetStateFirstRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
			}, false);
			HideHero();
		}
	}

	/// <summary>
	/// Opens the first-recharge widget with GotoRechargeOrTimeLimietedGift set to 2, and only when
	/// type 15 or 16 operations exist.
	/// </summary>
	public void OnBtnTimeLimitedGift(GameObject go = null)
	{
		bool bShowSignIn = false;
		List<Operation> list = new List<Operation>();
		list = GameRuntimeData.userinfo.operations.FindAll((Operation op) => op.type == 15 || op.type == 16);
		if (list.Count > 0)
		{
			GameRuntimeData.GotoRechargeOrTimeLimietedGift = 2;
			WidgetStateFirstRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
			}, false, bShowSignIn);
			HideHero();
		}
		if (bShowSignIn && list.Count <= 0)
		{
			share.ShowGonggao(HuodongUIType.HuodongSignIn);
		}
	}

	private void OnBtn7day(GameObject go)
	{
		StateMainMenu.share.To7day();
	}

	private void OnBtnFirst(GameObject go)
	{
		WidgetStateFirstRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, null, false);
		HideHero();
	}

	private void OnBtnSecond(GameObject go)
	{
		WidgetStateSecondRecharge.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, null, false);
		HideHero();
	}

	private void OnBtnSevenDay(GameObject go)
	{
		if (UnlockHelper.Get7DayUnlock(out var message))
		{
			WidgetStateSevenDay.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
				UpdateTopBar();
				ShowHero();
			}, false);
			HideHero();
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, message);
		}
	}

	private void OnBtnOnlineReward(GameObject go)
	{
		WidgetStateOnlineReward.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate(int n)
		{
			if (n == 0)
			{
				ShowHero();
			}
		}, false);
		HideHero();
	}

	/// <summary>
	/// The level is shown as text, and the label is blanked when enable_vip is 0 in config.
	/// </summary>
	private void SetVIPText(int vipLv)
	{
		if (ui.label_vip != null)
		{
			ui.label_vip.text = string.Empty + vipLv;
			if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
			{
				ui.label_vip.text = string.Empty;
			}
		}
	}

	public void Update7dayHint()
	{
		MenuButton sevenDaysRewardButton = MenuButton.Get(ui.btn_7days_reward.gameObject);
		if (WidgetStateSevenDay.IsHintActive())
		{
			sevenDaysRewardButton.SetNewMark(bnew: true);
			ui.fx_sevenreward.gameObject.SetActive(value: false);
		}
		else
		{
			sevenDaysRewardButton.SetNewMark(bnew: false);
			ui.fx_sevenreward.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Fund and extra-button badges update at every level. Everything else waits until level 5.
	/// Mail count changes only when its current state disagrees with new_mail. The first-recharge
	/// badge is on for reward states 1 or 2 and off for 0, and other values leave it as it was.
	/// </summary>
	private void UpdateHint()
	{
		MenuButton fundButton = MenuButton.Get(ui.btn_fund.gameObject);
		fundButton.SetNewMark(WidgetStateFunds.IsFundHint());
		fundButton.SetActive(WidgetStateFunds.IsShowFundBtn());
		MenuButton otherButton = MenuButton.Get(ui.btn_other.gameObject);
		bool showFund = WidgetStateFunds.IsShowFundBtn();
		bool fundHint = WidgetStateFunds.IsFundHint();
		bool huodongHint = WidgetStateHuodong.IsHint();
		bool dayMissionHint = WidgetStateDayMission.HasCompleteActive();
		otherButton.SetNewMark((showFund && fundHint) || huodongHint || dayMissionHint);
		if (GameRuntimeData.userinfo.level >= 5)
		{
			GameObject mailCount = GenericHelper.FindChildByName(ui.btn_mailbox.gameObject, "MailCount", recursively: true);
			if ((bool)mailCount)
			{
				if (!mailCount.activeSelf && GameRuntimeData.userinfo.new_mail > 0)
				{
					mailCount.SetActive(value: true);
				}
				else if (mailCount.activeSelf && GameRuntimeData.userinfo.new_mail <= 0)
				{
					mailCount.SetActive(value: false);
				}
			}
			MenuButton daymissionButton = MenuButton.Get(ui.btn_daymission.gameObject);
			daymissionButton.SetNewMark(WidgetStateDayMission.HasCompleteActive());
			Update7dayHint();
			MenuButton firstrechargeButton = MenuButton.Get(ui.btn_firstrecharge.gameObject);
			if (GameRuntimeData.userinfo.oper_status != null)
			{
				if (GameRuntimeData.userinfo.oper_status.first_pay_reward != 0)
				{
					if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 2)
					{
						firstrechargeButton.SetNewMark(bnew: true);
					}
					else if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 1)
					{
						firstrechargeButton.SetNewMark(bnew: true);
					}
				}
				else
				{
					firstrechargeButton.SetNewMark(bnew: false);
				}
			}
			MenuButton chatButton = MenuButton.Get(ui.btn_chat.gameObject);
			chatButton.SetNewMark(GameRuntimeData.userinfo.private_chat_msg != 0 || ((bool)chatPanelNew && chatPanelNew.HasNew));
			MenuButton friendButton = MenuButton.Get(ui.btn_friend.gameObject);
			if (UnlockHelper.GetFriendUnlock())
			{
				friendButton.SetLockMark(isLock: false);
				friendButton.SetOnClick(OnBtnFriend);
				friendButton.SetNewMark(StateFriend.IsFriendHint());
			}
			else
			{
				friendButton.SetOnClick(OnBtnFriend);
				friendButton.SetLockMark(isLock: true);
			}
			UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out var unlocked, out var _);
			if (!unlocked || !WidgetStateAdventure.IsHint(QiyuGonfigType.AdvPVP))
			{
				ui.sprite_pvp_bg01.gameObject.SetActive(value: false);
			}
			else
			{
				ui.sprite_pvp_bg01.gameObject.SetActive(value: true);
			}
			UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out unlocked, out var _);
			if (!unlocked || !WidgetStateAdventure.IsHint(QiyuGonfigType.AdvPVE))
			{
				ui.sprite_pve_bg01.gameObject.SetActive(value: false);
			}
			else
			{
				ui.sprite_pve_bg01.gameObject.SetActive(value: true);
			}
			// The score-ring background sprite shows only when the score ring is unlocked and
			// vigor has reached max_vigor.
			UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out unlocked, out var _);
			if (!unlocked || GameRuntimeData.userinfo.vigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor)
			{
				ui.sprite_score_bg01.gameObject.SetActive(value: false);
			}
			else
			{
				ui.sprite_score_bg01.gameObject.SetActive(value: true);
			}
			if (MineTimer != null)
			{
				MenuButton mineButton = MenuButton.Get(ui.btn_mine.gameObject);
				mineButton.SetNewMark(MineTimer.Seconds == 0);
			}
			// This only ever sets the score lock. Nothing in this method clears it once
			// farmshoprefreshtime drops to 0.
			MenuButton scoreButton = MenuButton.Get(ui.btn_score.gameObject);
			if (GameRuntimeData.userinfo.farmshoprefreshtime > 0)
			{
				scoreButton.SetLockMark(isLock: true);
			}
		}
	}

	public void UpdateGrabChestBtn()
	{
		if (ui == null)
		{
			return;
		}
		grabChestTime += 1f;
	}

	private void FixedUpdate()
	{
		if (ui != null)
		{
			UpdateGrabChestBtn();
		}
	}

	/// <summary>
	/// Creates the top bar widget and attaches the top bar panel. It stores the server time label
	/// that UpdateServerTimeUI writes each frame, and moves the "pos" child to a fixed offset.
	/// </summary>
	private void CreateTopBar()
	{
		if (m_widget_topbar != null)
		{
			m_widget_topbar = null;
		}
		m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot);
		m_topbar = TopbarPanel.Attach(mUIRoot);
		label_time = GenericHelper.FindChildWidgetByName<UILabel>(m_topbar.gameObject, "Label_ServerTime", recursively: true);
		GameObject posNode = GenericHelper.FindChildByName(m_topbar.gameObject, "pos", recursively: true);
		if (posNode != null)
		{
			posNode.transform.localPosition = new Vector3(-285f, -30f, 0f);
		}
	}

	public void UpdateTopBar()
	{
		if (m_topbar != null)
		{
			m_topbar.UpdateTopbar();
		}
	}

	/// <summary>
	/// Type 0 totals every lineup card, using ServantFightPoint for servant positions and
	/// FightPoint for the rest. Type 6 totals servants only. Types 1 to 5 total one component over
	/// non-servant cards. Any other type gives 0.
	/// </summary>
	private int TotalFightPoint(int type)
	{
		int result = 0;
		foreach (Lineup storyline in GameRuntimeData.userinfo.storyline)
		{
			UserCardData userCardData = GameRuntimeData.FindUserCard(storyline.id);
			if (type == 0)
			{
				if (GameRuntimeData.IsServant(storyline.position))
				{
					result += userCardData.ServantFightPoint;
				}
				else
				{
					result += userCardData.FightPoint;
				}
				continue;
			}
			if (GameRuntimeData.IsServant(storyline.position))
			{
				if (type == 6)
				{
					result += userCardData.ServantFightPoint;
				}
				continue;
			}
			if (type == 0)
			{
				result += userCardData.FightPoint;
				continue;
			}
			if (type == 1)
			{
				result += userCardData.BaseFightPoint;
				continue;
			}
			if (type == 2)
			{
				result += userCardData.EquipFightPoint;
				continue;
			}
			if (type == 3)
			{
				result += userCardData.SkillFightPoint;
				continue;
			}
			if (type == 4)
			{
				result += userCardData.RelationFightPoint;
				continue;
			}
			if (type == 5)
			{
				result += userCardData.GongHuiFightPoint;
			}
		}
		return result;
	}

	/// <summary>
	/// Each click toggles the panel, and values are computed only when it opens. Skill is the total
	/// minus the other five parts, floored at 0. For example, a total of 1000 with base 400, equip
	/// 300, relation 100, union 50 and servant 50 leaves skill 100, shown as "100  (10.00%)".
	/// Percentages are computed only for positive parts.
	/// </summary>
	private void OnBtnFightPoint(GameObject obj)
	{
		if (ui.pgo_fightpoint.activeSelf)
		{
			ui.pgo_fightpoint.SetActive(value: false);
			return;
		}
		ui.pgo_fightpoint.SetActive(value: true);
		int total = TotalFightPoint(0);
		int basePoint = TotalFightPoint(1);
		int equipPoint = TotalFightPoint(2);
		int relationPoint = TotalFightPoint(4);
		int gongHuiPoint = TotalFightPoint(5);
		int servantPoint = TotalFightPoint(6);
		int skillPoint = total - basePoint - equipPoint - gongHuiPoint - relationPoint - servantPoint;
		if (skillPoint < 0)
		{
			skillPoint = 0;
		}
		float basePercent = 0f;
		float equipPercent = 0f;
		float skillPercent = 0f;
		float relationPercent = 0f;
		float gongHuiPercent = 0f;
		float servantPercent = 0f;
		if (basePoint > 0)
		{
			basePercent = (float)basePoint * 1f / (float)total * 100f;
		}
		if (equipPoint > 0)
		{
			equipPercent = (float)equipPoint * 1f / (float)total * 100f;
		}
		if (skillPoint > 0)
		{
			skillPercent = (float)skillPoint * 1f / (float)total * 100f;
		}
		if (relationPoint > 0)
		{
			relationPercent = (float)relationPoint * 1f / (float)total * 100f;
		}
		if (gongHuiPoint > 0)
		{
			gongHuiPercent = (float)gongHuiPoint * 1f / (float)total * 100f;
		}
		if (servantPoint > 0)
		{
			servantPercent = (float)servantPoint * 1f / (float)total * 100f;
		}
		string format = "{0}  ({1:F2}%)";
		string partText = string.Format(format, basePoint, basePercent);
		ui.label_herofp.text = partText;
		partText = string.Format(format, equipPoint, equipPercent);
		ui.label_equipfp.text = partText;
		partText = string.Format(format, skillPoint, skillPercent);
		ui.label_skillfp.text = partText;
		partText = string.Format(format, relationPoint, relationPercent);
		ui.label_yuanfenfp.text = partText;
		partText = string.Format(format, gongHuiPoint, gongHuiPercent);
		ui.label_gonghuifp.text = partText;
		partText = string.Format(format, servantPoint, servantPercent);
		ui.label_servant.text = partText;
	}

	public void OnAdventureMenuButton(GameObject go)
	{
		m_stateAdventrueMenu = WidgetStateAdventureMenu.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
			m_stateAdventrueMenu = null;
			ShowHero();
		}, "ui_adventureAnimOpen");
		HideHero();
	}

	/// <summary>
	/// Checks the level again at click time. While the warning box is open, this scene's NGUI
	/// objects are disabled, and the box's close callback re-enables them.
	/// </summary>
	private void OnButDrawCard(GameObject go)
	{
		if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel)
		{
			WarningBoxData warningBoxData = new WarningBoxData();
			warningBoxData.head = MLString.Text00003;
			warningBoxData.body = string.Format(MLString.reach_level_enter, GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel);
			GenericHelper.SetEnableNGUIObjs(base.gameObject, false);
			TStateWarningBox.Create(warningBoxData, delegate
			{
				GenericHelper.SetEnableNGUIObjs(base.gameObject, true);
			});
		}
		else
		{
			StateMainMenu.share.ToDrawCard();
		}
	}

	private void OnButNewcall(GameObject go)
	{
		StateMainMenu.share.ToNewCall();
	}

	/// <summary>
	/// While farmshoprefreshtime is positive, only the countdown text appears. score_type 1 opens
	/// the score ring and 2 opens the other mode. Any other value does nothing.
	/// </summary>
	private void OnButScorering(GameObject go)
	{
		if (GameRuntimeData.userinfo.farmshoprefreshtime > 0)
		{
			CountdownTimer countdownTimer = new CountdownTimer();
			countdownTimer.Seconds = GameRuntimeData.userinfo.farmshoprefreshtime;
			FloatTextBox.Create(StateManager.share.uiroot, string.Format(MLString.ScoringStartTime, countdownTimer.ToString()));
			return;
		}
		UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out var unlocked, out var unlockMessage);
		if (!unlocked)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, unlockMessage);
		}
		else if (GameRuntimeData.userinfo.score_type == 1)
		{
			StateMainMenu.share.ToScoreRing();
		}
		else if (GameRuntimeData.userinfo.score_type == 2)
		{
			StateMainMenu.share.ToMoshenLeaving();
		}
	}

	private void OnBtnPVEAdventure(GameObject go)
	{
		UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out var unlocked, out var unlockMessage);
		if (!unlocked)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, unlockMessage);
		}
		else
		{
			share.ToPVEAdventrue();
		}
	}

	private void OnBtnDailyQuest(GameObject go)
	{
		share.ToDailyQuest();
	}

	private void OnBtnDayMission(GameObject go)
	{
		share.ToDayMission();
	}

	private void OnCharaMenuButton(GameObject go)
	{
		if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.clothLockLevel)
		{
			WarningBoxData warningBoxData = new WarningBoxData();
			warningBoxData.head = MLString.Text00003;
			warningBoxData.body = string.Format(MLString.reach_level_enter, GameInfoDatabase.gameinfoConfig.baseConfig.clothLockLevel);
			TStateWarningBox.Create(warningBoxData, delegate
			{
			});
		}
		else
		{
			WidgetStateCharaMenu.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
			{
				ShowHero();
			}, true);
			HideHero();
		}
	}

	private void OnShop(GameObject go)
	{
		StateMainMenu.share.MystcShop.setfrom(StateBaseShop.ShopBackState.StateMainmenu);
		StateMainMenu.share.ToMystcShop();
	}

	private void OnBackpack(GameObject go)
	{
		StateMainMenu.share.ToBackpack();
		StateBackpack.share.firstEnterBag();
	}

	/// <summary>
	/// For union members, a cloud loading screen is made if none exists. With no member data yet,
	/// public chat is fetched first with last_time set to int.MaxValue, and getChatCallback then
	/// opens the lobby. With member data, the lobby opens after the cloud animation.
	/// </summary>
	private void OnUnion(GameObject go)
	{
		if (!UnlockHelper.UnionUnlock())
		{
			string unionUnlockMessage = UnlockHelper.GetUnionUnlockMessage();
			MessageBoxMgr.instance.PopTip(string.Empty, unionUnlockMessage);
		}
		else if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
		{
			if (LoadingUI_Cloud.Share == null)
			{
				LoadingUI_Cloud.Create(delegate
				{
				});
			}
			Dictionary<long, SociatyLeaguerInfo> sociatyLeaguerInfo = GameRuntimeData.GameUserInfo.sociatyLeaguerInfo;
			if (sociatyLeaguerInfo == null || sociatyLeaguerInfo.Count == 0)
			{
				GetPublicChatRequest getPublicChatRequest = new GetPublicChatRequest();
				getPublicChatRequest.last_time = int.MaxValue;
				WWWRequestHelper.SendRequest2<GetPublicChatRequest, GetPublicChatResponse>(WWWURL.game_url + "Chat/getPublicChat", getPublicChatRequest, getChatCallback);
			}
			else
			{
				StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1f, StateMainMenu.share.ToUnionLobby));
			}
		}
		else
		{
			StateMainMenu.share.ToUnion();
		}
	}

	private void getChatCallback(GetPublicChatResponse response)
	{
		StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1f, StateMainMenu.share.ToUnionLobby));
	}

	/// <summary>
	/// Below level 5 no badge here changes. The store badge also needs the level to reach
	/// shopLockLevel.
	/// </summary>
	public void OnUpdateHint()
	{
		if (GameRuntimeData.userinfo.level < 5)
		{
			return;
		}
		MenuButton vipButton = MenuButton.Get(ui.btn_vip.gameObject);
		vipButton.SetNewMark(WidgetStateRecharge.hasVIPGift());
		MenuButton dailyQuestButton = MenuButton.Get(ui.btn_daily_quest.gameObject);
		dailyQuestButton.SetNewMark(WidgetStateMission.HasCompleteMission());
		MenuButton charaButton = MenuButton.Get(ui.btn_chara.gameObject);
		charaButton.SetNewMark(GameRuntimeData.CharaCheckHint());
		MenuButton storeButton = MenuButton.Get(ui.btn_store.gameObject);
		storeButton.SetNewMark(CheckStoreHint() && GameRuntimeData.userinfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.shopLockLevel);
		MenuButton gonggaoButton = MenuButton.Get(ui.btn_gonggao.gameObject);
		gonggaoButton.SetNewMark(WidgetStateHuodong.IsHint());
	}

	/// <summary>
	/// Returns true when an unbought mystery-shop item (is_shop 0) has reward type 16 and is a rune
	/// that fits an empty rune slot of a lineup card with color below 14. Grow config entries 0 to
	/// 3 are compared against rune_1 to rune_4 in turn. The code after the loop returns false on
	/// every path.
	/// </summary>
	private bool CheckStoreHint()
	{
		List<ShopBaseItem> mysteryShop = GameRuntimeData.userinfo.mysteryshop;
		int start = 0;
		int count = mysteryShop.Count;
		for (int i = start; i < count; i++)
		{
			ShopBaseItem shopItem = mysteryShop[i];
			int shopId = shopItem.id;
			int isShop = shopItem.is_shop;
			Shop shop = GameInfoDatabase.FindShop(shopId);
			if (shop == null)
			{
				continue;
			}
			RandRewardDetail reward = RewardUtils.Convert(shop);
			List<UserCard> lineupCards = new List<UserCard>();
			foreach (Lineup storyline in GameRuntimeData.userinfo.storyline)
			{
				UserCard userCard = GameRuntimeData.FindUserCard(storyline.id);
				lineupCards.Add(userCard);
			}
			if (reward.type != 16 || isShop != 0)
			{
				continue;
			}
			Rune rune = GameInfoDatabase.FindRune(reward.object_id);
			if (lineupCards != null && rune != null && IsRuneFitLineupCards())
			{
				return true;
			}
			bool IsRuneFitLineupCards()
			{
				foreach (UserCard card in lineupCards)
				{
					if (card == null || card.color >= 14)
					{
						continue;
					}
					CardColorGrowConfig[] growConfigs = GameInfoDatabase.FindCardColorGrowArray(card.card_id, card.color);
					if (growConfigs != null && growConfigs.Length != 0)
					{
						CardColorGrowConfig growConfig = growConfigs[0];
						if (growConfig.item_id == rune.id && card.rune_1 == 0)
						{
							return true;
						}
						growConfig = growConfigs[1];
						if (growConfig.item_id == rune.id && card.rune_2 == 0)
						{
							return true;
						}
						growConfig = growConfigs[2];
						if (growConfig.item_id == rune.id && card.rune_3 == 0)
						{
							return true;
						}
						growConfig = growConfigs[3];
						if (growConfig.item_id == rune.id && card.rune_4 == 0)
						{
							return true;
						}
					}
				}
				return false;
			}
		}
		if (BattleStatus.IsEneteredMystore)
		{
			return false;
		}
		for (int j = start; j < count; j++)
		{
			ShopBaseItem shopBaseItem = mysteryShop[j];
			int isShop = shopBaseItem.is_shop;
			if (isShop == 1)
			{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Reuses or adds the HeroImage on the pivot and loads the model of the first lineup card. The
	/// model is visible unless the hero is hidden, and the swap timer starts from now.
	/// </summary>
	private void CreateHeroImage()
	{
		mHeroImage = ui.pgo_pivot.GetComponent<HeroImage>();
		if (mHeroImage == null)
		{
			mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
		}
		if (GameRuntimeData.userinfo.storyline == null || GameRuntimeData.userinfo.storyline.Count < 1)
		{
			UnityEngine.Debug.LogError("StateMainStage.CreateHeroImage GameRuntimeData.userinfo.storyline==null or 0");
		}
		UserCardData userCardData = GameRuntimeData.FindUserCard(GameRuntimeData.userinfo.storyline[0].id);
		mHeroModelName = userCardData.GetModel();
		mHeroImage.type = HeroImage.Type.ANIMATION;
		mHeroImage.Init(ui.pgo_pivot, mHeroModelName, !isHeroHide, 1f, "_home", true, 3005);
		heroImageSetTime = DateTime.Now;
	}

	/// <summary>
	/// The mask is turned on even when there is no hero image, but isHeroHide changes only when one
	/// exists. ShowHero also resets the swap timer, so a newly shown hero stays for 10 seconds.
	/// </summary>
	public void HideHero()
	{
		if ((bool)ui)
		{
			ui.pgo_mask.SetActive(value: true);
		}
		if (mHeroImage != null)
		{
			mHeroImage.Hide();
			isHeroHide = true;
		}
	}

	public void ShowHero()
	{
		if ((bool)ui)
		{
			ui.pgo_mask.SetActive(value: false);
		}
		if ((bool)mHeroImage)
		{
			mHeroImage.Show();
			heroImageSetTime = DateTime.Now;
			isHeroHide = false;
		}
	}

	/// <summary>
	/// Random.Range(0, 3) returns 0, 1 or 2, and that number is cast to the voice type played for
	/// the current model.
	/// </summary>
	private void OnTouchHeroImage(GameObject go)
	{
		voiceID = UnityEngine.Random.Range(0, 3);
		SoundPlayer2D.share.PlayVoice(mHeroModelName, (ResManager.VoiceType)voiceID);
	}

	/// <summary>
	/// iTween calls this method and endHeroImageAlphaHide by their string names, so renaming either
	/// one breaks the hero swap.
	/// </summary>
	private void setHeroImageAlpha(float alpha)
	{
		mHeroImage.UpDateTweenColorAlpha(alpha);
	}

	/// <summary>
	/// Advances cyclically through the lineup: with three cards the index goes 0, 1, 2, 0. The
	/// model changes only while ui exists, but the timer and the changing flag are reset either
	/// way, so rotation can continue.
	/// </summary>
	private void endHeroImageAlphaHide()
	{
		nowHeroNum++;
		if (nowHeroNum >= GameRuntimeData.userinfo.storyline.Count)
		{
			nowHeroNum = 0;
		}
		UserCardData userCardData = GameRuntimeData.FindUserCard(GameRuntimeData.userinfo.storyline[nowHeroNum].id);
		mHeroModelName = userCardData.GetModel();
		if (ui != null)
		{
			mHeroImage.type = HeroImage.Type.ANIMATION;
			mHeroImage.Change(ui.pgo_pivot, mHeroModelName, !isHeroHide, 1f, "_home");
		}
		heroImageSetTime = DateTime.Now;
		isHeroImageChanging = false;
	}

	public void hideAdventrueMenu()
	{
		if (m_stateAdventrueMenu != null)
		{
			m_stateAdventrueMenu.hideAdventrueMenu();
		}
	}

	/// <summary>
	/// Reuses an open menu when there is one. Otherwise it creates the menu with the wait animation
	/// and hides the hero.
	/// </summary>
	public void showAdventrueMenu()
	{
		if (m_stateAdventrueMenu != null)
		{
			m_stateAdventrueMenu.showAdventrueMenu();
			return;
		}
		m_stateAdventrueMenu = WidgetStateAdventureMenu.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, delegate
		{
			m_stateAdventrueMenu = null;
			ShowHero();
		}, "ui_adventureAnimWait");
		HideHero();
	}

	/// <summary>
	/// When season_desc has not been loaded, the score points are requested first, and the score
	/// ring opens in the response callback.
	/// </summary>
	public void OnPointsRace(GameObject go)
	{
		if (GameRuntimeData.userinfo.farmshoprefreshtime > 0)
		{
			CountdownTimer countdownTimer = new CountdownTimer();
			countdownTimer.Seconds = GameRuntimeData.userinfo.farmshoprefreshtime;
			FloatTextBox.Create(StateManager.share.uiroot, string.Format(MLString.ScoringStartTime, countdownTimer.ToString()));
			return;
		}
		UnlockHelper.AdventureUnlock(AdventureType.AdvScoreRing, out var unlocked, out var unlockMessage);
		if (unlocked)
		{
			if (GameRuntimeData.userinfo.season_desc == null)
			{
				WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getScorePoints, delegate
				{
					StateMainMenu.share.ToScoreRing();
				});
			}
			else
			{
				StateMainMenu.share.ToScoreRing();
			}
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, unlockMessage);
		}
	}

	public void OnMine(GameObject go)
	{
		UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out var unlocked, out var unlockMessage);
		if (unlocked)
		{
			StateMainMenu.share.ToMineBattle();
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, unlockMessage);
		}
	}

	public void OnTower(GameObject go)
	{
		UnlockHelper.AdventureUnlock(AdventureType.AdvTower, out var unlocked, out var unlockMessage);
		if (unlocked)
		{
			StateMainMenu.share.ToTower();
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, unlockMessage);
		}
	}

	/// <summary>
	/// question_id at or beyond the five ad ids means all ads have been watched.
	/// </summary>
	public void OnAd(GameObject go)
	{
		if (GameRuntimeData.userinfo.question_id < ralvilorAd.Length)
		{
			CreatAdPanel();
		}
		else
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.HaveSeeAllAds);
		}
	}

	public void CreatAdPanel()
	{
		WidgetShowAd.Create(StateMainMenu.share, StateManager.share.ngui_2d_root);
	}

	/// <summary>
	/// Collapsing plays the out animation and restarts ShowFirstAndActivity by name, since
	/// StopCoroutine with a string stops only coroutines started by that name. Expanding
	/// repositions the button grid, cancels any pending restore, and hides the first, second and
	/// activity buttons.
	/// </summary>
	public void OnOther(GameObject go)
	{
		if (isOpenOther)
		{
			isOpenOther = false;
			Animator animator = ui.pgo_otherbuttons.gameObject.GetComponent<Animator>();
			animator.Play("ui_other_buttons_6part_out");
			ui.btn_other.GetComponent<UISprite>().spriteName = "main_btn_other_up";
			StopCoroutine("ShowFirstAndActivity");
			StartCoroutine("ShowFirstAndActivity");
		}
		else
		{
			isOpenOther = true;
			Animator animator = ui.pgo_otherbuttons.gameObject.GetComponent<Animator>();
			animator.Play("ui_other_buttons_6part_in");
			ui.btn_other.GetComponent<UISprite>().spriteName = "main_btn_other_down";
			if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 0)
			{
				ui.btn_first.gameObject.SetActive(value: false);
			}
			if (GameRuntimeData.userinfo.oper_status.vip_reward == 0)
			{
				ui.btn_second.gameObject.SetActive(value: false);
			}
			else
			{
				ui.btn_second.gameObject.SetActive(value: true);
			}
			GameObject gridObject = GenericHelper.FindChildByName(ui.pgo_otherbuttons.gameObject, "grid_btns", recursively: true);
			UIGrid grid = gridObject.GetComponent<UIGrid>();
			grid.enabled = true;
			grid.repositionNow = true;
			StopCoroutine("ShowFirstAndActivity");
			HideFirstAndActivity();
		}
	}

	/// <summary>
	/// Waits 0.5 seconds for the collapse animation. Under iOS review all three buttons stay
	/// hidden. Otherwise each recharge button is shown only when its reward state is nonzero.
	/// </summary>
	private IEnumerator ShowFirstAndActivity()
	{
		yield return new WaitForSeconds(0.5f);
		if (GameInfoDatabase.IOSReview())
		{
			ui.btn_first.gameObject.SetActive(value: false);
			ui.btn_second.gameObject.SetActive(value: false);
			ui.btn_gonggao.gameObject.SetActive(value: false);
			yield break;
		}
		ui.btn_first.gameObject.SetActive(value: true);
		ui.btn_second.gameObject.SetActive(value: true);
		ui.btn_gonggao.gameObject.SetActive(value: true);
		if (GameRuntimeData.userinfo.oper_status.first_pay_reward == 0)
		{
			ui.btn_first.gameObject.SetActive(value: false);
		}
		if (GameRuntimeData.userinfo.oper_status.vip_reward == 0)
		{
			ui.btn_second.gameObject.SetActive(value: false);
		}
		else
		{
			ui.btn_second.gameObject.SetActive(value: true);
		}
	}

	private void HideFirstAndActivity()
	{
		ui.btn_first.gameObject.SetActive(value: false);
		ui.btn_second.gameObject.SetActive(value: false);
		ui.btn_gonggao.gameObject.SetActive(value: false);
	}

	private bool CheckShowAdBtn()
	{
		if (GameInfoDatabase.IOSReview())
		{
			return false;
		}
		if (!GameRuntimeData.IsShowAd())
		{
			return false;
		}
		if (GameRuntimeData.userinfo.question_id >= ralvilorAd.Length)
		{
			return false;
		}
		return CheckRalvilorAd(ralvilorAd[GameRuntimeData.userinfo.question_id]);
	}

	/// <summary>
	/// Hides the ad button, then shows it if the store reports this ad as ready. If not, it asks
	/// the platform to load the ad, and ShowAdBtnWhenLoadFinish can show the button once loading
	/// completes.
	/// </summary>
	private bool CheckRalvilorAd(string Ad_Id)
	{
		ui.btn_ad.gameObject.SetActive(value: false);
		if (Store.CheckAdShow(Ad_Id))
		{
			ui.btn_ad.gameObject.SetActive(value: true);
			return true;
		}
		PlatformFactory.getPlatformHelper().LoadAd(Ad_Id);
		return false;
	}

	public void ShowAdBtnWhenLoadFinish()
	{
		Logger.Out("GameRuntimeData.userinfo.question_id" + GameRuntimeData.userinfo.question_id);
		ui.btn_ad.gameObject.SetActive(value: false);
		if (GameRuntimeData.userinfo.question_id < ralvilorAd.Length && Store.CheckAdShow(ralvilorAd[GameRuntimeData.userinfo.question_id]))
		{
			ui.btn_ad.gameObject.SetActive(value: true);
			GameObject gridObject = GenericHelper.FindChildByName(ui.pgo_otherbuttons.gameObject, "grid_btns", recursively: true);
			UIGrid grid = gridObject.GetComponent<UIGrid>();
			grid.enabled = true;
			grid.repositionNow = true;
		}
	}

	/// <summary>
	/// Hides the button and re-lays out the grid, then preloads the ad at the current question_id
	/// if one remains.
	/// </summary>
	public void LoadNextRalvilorAdWhenShowAd()
	{
		ui.btn_ad.gameObject.SetActive(value: false);
		GameObject gridObject = GenericHelper.FindChildByName(ui.pgo_otherbuttons.gameObject, "grid_btns", recursively: true);
		UIGrid grid = gridObject.GetComponent<UIGrid>();
		grid.enabled = true;
		grid.repositionNow = true;
		Logger.Out("GameRuntimeData.userinfo.question_id" + GameRuntimeData.userinfo.question_id);
		if (GameRuntimeData.userinfo.question_id < ralvilorAd.Length)
		{
			PlatformFactory.getPlatformHelper().LoadAd(ralvilorAd[GameRuntimeData.userinfo.question_id]);
		}
	}

	public void ReloadRalvilorAdWhenClose()
	{
		LoadNextRalvilorAdWhenShowAd();
	}

	/// <summary>
	/// Priority order: the open chat panel first, then the stage info panel, then a child
	/// StateUnion. The base back action runs only when none of the listed popups is open, and its
	/// ShowHero callback brings the hero back.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (chatPanelNew.isShow)
		{
			if (chatPanelNew.chattab.share != null)
			{
				chatPanelNew.chattab.share.OnClose(null);
			}
			else
			{
				chatPanelNew.OnCloseClick();
			}
		}
		else if (m_stageInfoEvents != null)
		{
			m_stageInfoEvents.OnBackKey(leftAction, rightAction);
		}
		else if (mCurrent != null && mCurrent.GetType() == typeof(StateUnion))
		{
			mCurrent.OnBackKey(leftAction, rightAction);
		}
		else if (!(WidgetStateUserInfoBase.share != null) && !(WidgetStateRecharge.share != null) && WidgetStateAlchemy.share == null && WidgetStateHuodong.share == null && !(WidgetStateMission.share != null) && !(WidgetStateUserInfoIcon.share != null) && !(WidgetStateMail.Share != null) && !(Rankinglistpanel.share != null) && !(WidgetStateCharaMenu.share != null) && !(WidgetStateAdventureMenu.share != null) && !TopbarPanel.isPopupUseItemDialog)
		{
			HideHero();
			base.OnBackKey(ShowHero);
		}
	}

	/// <summary>
	/// share must be set before Init, because handlers and callbacks reach the scene through it.
	/// The UI must exist before InitUI and Init touch it.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		InitUI();
		StartCoroutine(Init());
	}

	private void ToState()
	{
	}

	public static StateMainStage share => mShare;

	/// <summary>
	/// ui stays null if the root lacks ui_scene_main_menu, and Init then skips all setup.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_scene_main_menu");
		ui = uiroot.GetComponent<ui_scene_main_menu>();
	}
}
