/*
 * Runs the boss-dream stage screen. On entry it builds the UI and adds a team child state. It
 * loads every stage whose challenge type is Ysera, lays them out in rows of three with a title row
 * before each difficulty group, and fills the right panel for the selected stage. The selection
 * lives in CurrentStoryStage and CurrentStageInfo, which item clicks, the fight and sweep actions
 * and the power label all read, so they must be kept in step. Press handlers on reward icons and
 * stage items show one shared tip, with a half-second delay for enemy tips.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Card2pb;

public class StateBossDream : SceneState
{
	/// <summary>
	/// Selected stage. The scroll-view build sets it to the first stage of the first non-empty row
	/// only when it is null, and OnLeave clears it so the next entry picks again. UpdateRightPanel,
	/// UpdateBpLabel, GotoBattle and GotoSweep all dereference it.
	/// </summary>
	public StoryStage CurrentStoryStage;
	/// <summary>
	/// Runtime info for CurrentStoryStage. It is reassigned at each place the selection changes,
	/// and OnBtnSweep reads IsPass and UserStory.score from it.
	/// </summary>
	StageInfo CurrentStageInfo;
	protected LoadingUI mLoadingUI;
	/// <summary>
	/// One tip popup shared by both ShowTip overloads. It is created on first use and destroyed in
	/// OnLeave.
	/// </summary>
	CommonTip mTip;
	protected  static StateBossDream                 mShare = null;
	protected   StateTeam                            mStateTeam;
	/// <summary>
	/// Reward detail picked by the last reward-item press. A press on a GameObject matching none of
	/// the four items reuses the previous value.
	/// </summary>
	RandRewardDetail mdetail;
	protected ui_widget_trial_boss ui;
	List<StoryStage> YseraStoryStages = new List<StoryStage>();
	List<GameObject> DreamObjList = new List<GameObject>();
	List<YseraDreamItem> DreamItemlist = new List<YseraDreamItem>();
	int CurrentDiff = 1;
	/// <summary>
	/// One Yserascrollview per row, title rows included, in display order. Highlighting, enemy tips
	/// and the scroll offset all walk this list.
	/// </summary>
	List<Yserascrollview> mscrolllist = new List<Yserascrollview>();
	/// <summary>
	/// Reward details of the current stage; index i feeds pgo_rewarditem_i.
	/// </summary>
	List<RandRewardDetail> mrewardlist = new List<RandRewardDetail>();
	/// <summary>
	/// Handle of the pending delayed enemy tip, so that a new press or a release can stop it.
	/// </summary>
	Coroutine mCoShowEquipTip;
	bool isclick;//是否点住头像上

	#region 继承StateBase的方法
	/// <summary>
	/// Order matters: CreateUI sets ui, AddStates adds the child state, and Init then reads ui and
	/// fills the screen.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		AddStates();
		Init();
	}

	/// <summary>
	/// Hands the fight button to GuideManager for the boss-dream fight guide step. The return value
	/// only selects the early return, and nothing follows it either way.
	/// </summary>
	private void Guide()
	{
		if (GuideManager.Share.InitData(ui.btn_fight.transform, GuideType.Guide_BossDream_ClickcFight))
		{
			return;
		}
	}
	/// <summary>
	/// Clearing CurrentStoryStage lets the next entry choose its default stage again.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
		CurrentStoryStage = null;
		if (mTip != null)
		{
			GameObject.Destroy(mTip.gameObject);
			mTip = null;
		}
	}
	
	/// <summary>
	/// Forwards the per-frame update to the active child state, if there is one.
	/// </summary>
	public override void OnUpdate()
	{
		if (current)
		{
			current.OnUpdate();
		}
	}
	#endregion
	/// <summary>
	/// GetYseraStageinfo must run first. The row build sets CurrentStoryStage, which
	/// UpdateRightPanel and UpdateBpLabel then read.
	/// </summary>
	void Init()
	{
		GetYseraStageinfo();
		InitYseraScrollViewByDifficulty(1);
		UpdateRightPanel(CurrentStoryStage);
		UpdateBtnBuyTimes();
		CurrentDiff = (int)Difficulty.CommonDiff;
		UpdateBpLabel();
		GenericHelper.NGUIOnClickSound(ui.btn_fight.gameObject, OnBtnFight);
		GenericHelper.NGUIOnClickSound(ui.btn_buy_times.gameObject, OnBtnBuyTimes);
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.button_selectcard.gameObject, OnBtnFormat);
		GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnBtnHelp);
	}

	/// <summary>
	/// Shows only the checkmark that matches diff. A value with no checkmark, such as HellDiff,
	/// hides all three.
	/// </summary>
	void UpdateDiffcultyItem(int diff)
	{
		ui.pgo_checkmark_normal.SetActive(diff == (int)Difficulty.CommonDiff);
		ui.pgo_checkmark_hard.SetActive(diff == (int)Difficulty.HardDiff);
		ui.pgo_checkmark_veryhard.SetActive(diff == (int)Difficulty.VeryHardDiff);
	}

	/// <summary>
	/// A null reward does nothing. Otherwise the shared tip is created once, then reused and
	/// refilled.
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
			mTip.gameObject.SetActive(false);
	}

	/// <summary>
	/// Maps the pressed reward widget to the same index in mrewardlist. A press shows the tip and a
	/// release hides it, and the RewardInfo is built on both.
	/// </summary>
	private void Ontips(GameObject go ,  bool ispressed)
	{
		if (go == ui.pgo_rewarditem_0)
		{
			mdetail = mrewardlist[0];
		}
		else if (go == ui.pgo_rewarditem_1)
		{
			mdetail = mrewardlist[1];
		}
		else if (go == ui.pgo_rewarditem_2)
		{
			mdetail = mrewardlist[2];
		}
		else if (go == ui.pgo_rewarditem_3)
		{
			mdetail = mrewardlist[3];
		}
		
		RewardInfo gg =new RewardInfo(mdetail);
		
		if (ispressed)//判断按下状态
		{
			ShowTip(gg);
		}
		else
		{
			HideTip();
		}
	}

	void GetYseraStageinfo()
	{
		// Keeps the stages in table order; later grouping and the last-stage check depend on that
		// order.
		YseraStoryStages =  GameInfoDatabase.info_story.storyStage.FindAll(x =>x.is_challenge == (int)ChallengeType.Ysera);
	}
	void ToState()
	{
		ChangeState(null);
	}

	//由关卡锁增加一个副本
	StoryStage GetNewCurrentStage(int id)
	{
		// Finds the first stage whose lock_storyid is id, that is, the stage unlocked by id. If
		// there is none and the stored stage id is the last entry of YseraStoryStages, the stage
		// id itself is returned so the view stays on it; otherwise the result is null.
		StoryStage nextstory = YseraStoryStages.Find(x => x.lock_storyid == id);
		//如果关卡为该副本的最后一关时，没有下一关,跳回当前关
		if (nextstory == null && GameRuntimeData.BossDreamCurrentStoryStageid == YseraStoryStages[YseraStoryStages.Count - 1].id)
		{
			nextstory = YseraStoryStages.Find(x => x.id == id);
		}
		return nextstory;
	}
	//提取副本类关卡信息
	void InitYseraScrollViewByDifficulty(int diff)
	{
		List<StoryStage> storystagelist1 = new List<StoryStage>();
		// Each difficulty group keeps table order, which becomes the row order on screen.
		storystagelist1 = YseraStoryStages.FindAll(x => x.difficulty == (int)Difficulty.CommonDiff);
		
		List<StoryStage> storystagelist2 = new List<StoryStage>();
		storystagelist2 = YseraStoryStages.FindAll(x => x.difficulty == (int)Difficulty.HardDiff);
		
		List<StoryStage> storystagelist3 = new List<StoryStage>();
		storystagelist3 = YseraStoryStages.FindAll(x => x.difficulty == (int)Difficulty.VeryHardDiff);
		
		List<StoryStage> storystagelist4 = new List<StoryStage>();
		storystagelist4 = YseraStoryStages.FindAll(x => x.difficulty == (int)Difficulty.HellDiff);
		
		// Row count is count divided by 3, rounded up; for 7 stages, 7/3 = 2 plus 1 for the
		// remainder gives 3.
		int line1 = storystagelist1.Count/3 + (storystagelist1.Count%3 == 0 ? 0:1);
		int line2 = storystagelist2.Count/3 + (storystagelist2.Count%3 == 0 ? 0:1);
		int line3 = storystagelist3.Count/3 + (storystagelist3.Count%3 == 0 ? 0:1);
		int line4 = storystagelist4.Count/3 + (storystagelist4.Count%3 == 0 ? 0:1);
		
		List<List<StoryStage>> stagelist1 = new List<List<StoryStage>>();
		List<List<StoryStage>> stagelist2 = new List<List<StoryStage>>();
		List<List<StoryStage>> stagelist3 = new List<List<StoryStage>>();
		List<List<StoryStage>> stagelist4 = new List<List<StoryStage>>();
		
		// InitThreeItemList produces the same rows, e.g. 7 stages become [3, 3, 1].
		stagelist1 = InitThreeItemList(storystagelist1);
		stagelist2 = InitThreeItemList(storystagelist2);
		stagelist3 = InitThreeItemList(storystagelist3);
		stagelist4 = InitThreeItemList(storystagelist4);
		
		//生成多个副本item
		mscrolllist.Clear();
		// A null entry marks a title row placed before each non-empty group. For example, 4 normal
		// and 2 hard stages give [null, [a,b,c], [d], null, [e,f]].
		List<List<StoryStage>> resultstorystagelist = new List<List<StoryStage>>();
		
		if(stagelist1 != null && stagelist1.Count >0)
		{
			resultstorystagelist.Add(null);
			resultstorystagelist.AddRange(stagelist1);
		}
		if(stagelist2 != null && stagelist2.Count >0)
		{
			resultstorystagelist.Add(null);
			resultstorystagelist.AddRange(stagelist2);
		}
		if(stagelist3 != null && stagelist3.Count >0)
		{
			resultstorystagelist.Add(null);
			resultstorystagelist.AddRange(stagelist3);
		}
		if(stagelist4 != null && stagelist4.Count >0)
		{
			resultstorystagelist.Add(null);
			resultstorystagelist.AddRange(stagelist4);
		}
		
		// Counts title rows already placed: the first gets TitleC, the second TitleB, the third
		// TitleA and the fourth TitleS. Empty groups are skipped, so if the normal group is empty
		// the hard group takes TitleC.
		int n = 1;
		// Row index passed to InitItem; title rows are counted too.
		int boundary = 0;
		foreach(List<StoryStage> storystagelist in resultstorystagelist)
		{
			// Only the first non-null row sets the default, so an existing selection survives a
			// rebuild.
			if(CurrentStoryStage == null && storystagelist != null  )
			{
				CurrentStoryStage = storystagelist[0];
				CurrentStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(CurrentStoryStage.id);
			}
			GameObject obj = NGUITools.AddChild(ui.pgo_table_yseraitem.gameObject,ui.widget_yseraitemlist);
			Yserascrollview ss = obj.AddComponent<Yserascrollview>();
			mscrolllist.Add(ss);
			if(storystagelist == null)
			{
				if(n == 3)
				{
					ss.InitItem(Yserascrollview.BossDreamType.TitleA,null,boundary);
					n++;
				}
				else if(n == 2)
				{
					ss.InitItem(Yserascrollview.BossDreamType.TitleB,null,boundary);
					n++;
				}
				else if(n == 1)
				{
					ss.InitItem(Yserascrollview.BossDreamType.TitleC,null,boundary);
					n++;
				}
				else if(n == 4)
				{
					ss.InitItem(Yserascrollview.BossDreamType.TitleS,null,boundary);
					n++;
				}
			}
			else
			{
				ss.InitItem(Yserascrollview.BossDreamType.Item,storystagelist,boundary);
			}
			boundary++;
			// Asks the UITable to lay the rows out again on its next update.
			ui.pgo_table_yseraitem.GetComponent<UITable>().repositionNow = true;
		}

		//应对从关卡中直接挑战副本的情况，如果有缓存，直接跳转进去.需要获取副本名和关卡，至少需要两个缓存,这段代码必须放在最后
		if (GameRuntimeData.BossDreamCurrentStoryStageid != 0 && CurrentStoryStage != null)
		{
			//根据关卡锁找到对应副本
			StoryStage nextstory = GetNewCurrentStage(GameRuntimeData.BossDreamCurrentStoryStageid);
			//如果对应关卡已经通过，则跳到下一个副本。假如多个副本有同一个关卡锁，先进入第一个
			if (nextstory != null && GameRuntimeData.IsBossDreamJumpToNextStage)
			{
				// With a jump requested, the next stage is taken only if its lock stage has been
				// passed; otherwise the default first stage stays selected.
				StageInfo nextinfo = GameRuntimeData.StoryInfo.GetStageInfo(nextstory.lock_storyid);
				if (nextinfo.IsPass)
				{
					CurrentStoryStage = GetNewCurrentStage(GameRuntimeData.BossDreamCurrentStoryStageid);
				}
			}
			else if (nextstory != null && !GameRuntimeData.IsBossDreamJumpToNextStage)
			{
				// Without a jump, the stored stage itself is selected.
				CurrentStoryStage = YseraStoryStages.Find(x => x.id == GameRuntimeData.BossDreamCurrentStoryStageid);
			}
			// The stored id and the jump flag are cleared so that later rebuilds do not jump
			// again.
			CurrentStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(CurrentStoryStage.id);
			GameRuntimeData.BossDreamCurrentStoryStageid = 0;
			GameRuntimeData.IsBossDreamJumpToNextStage = false;

			// Scrolls the list to the row that holds the selected stage.
			GameObject sc = GenericHelper.FindChildByName(mUIRoot, "ScrollViewHero", false);
			SetScrollViewOffset(sc.GetComponent<UIScrollView>());

			// Clears every highlight, then highlights the matching slot. The Count checks keep a
			// row shorter than three from reading slots it has no stage for.
			CloseAllHighLightItem();

			foreach (Yserascrollview yscroll in mscrolllist)
			{
				if (yscroll.list !=null )
				{
					if (yscroll.list.Count > 0 && yscroll.ui.widget_yesraitem_1.GetComponent<YseraDreamItem>().mStoryStage == CurrentStoryStage)
					{
						yscroll.ui.widget_yesraitem_1.GetComponent<YseraDreamItem>().DreamUi.pgo_selectedhilight.gameObject.SetActive(true);
					}
					if (yscroll.list.Count > 1 && yscroll.ui.widget_yesraitem_2.GetComponent<YseraDreamItem>().mStoryStage == CurrentStoryStage)
					{
						yscroll.ui.widget_yesraitem_2.GetComponent<YseraDreamItem>().DreamUi.pgo_selectedhilight.gameObject.SetActive(true);
					}
					if (yscroll.list.Count > 2 && yscroll.ui.widget_yesraitem_3.GetComponent<YseraDreamItem>().mStoryStage == CurrentStoryStage)
					{
						yscroll.ui.widget_yesraitem_3.GetComponent<YseraDreamItem>().DreamUi.pgo_selectedhilight.gameObject.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits the list into consecutive rows of at most three, keeping order. An empty input gives
	/// an empty result.
	/// </summary>
	List<List<StoryStage>> InitThreeItemList(List<StoryStage> storystagelist)
	{
		List<List<StoryStage>> stagelist = new List<List<StoryStage>>();
		List<StoryStage> stagelistname = new List<StoryStage>();
		int num = 0;
		foreach(StoryStage stage in storystagelist)
		{
			if(num < 3)
			{
				stagelistname.Add(stage);
				num ++;
			}
			else
			{
				stagelist.Add(stagelistname);
				stagelistname = new List<StoryStage>();
				stagelistname.Clear();
				num = 0;
				stagelistname.Add(stage);
				num ++ ;
			}
		}
		// Adds the last, possibly partial, row.
		if(stagelistname != null && stagelistname.Count >0)
			stagelist.Add(stagelistname);
		return stagelist;
	}


	//从包含Item的类设置右半部内容
	public void OnBtnClickYseraItem(YseraDreamItem dreamitem)
	{
		// The item is selected even when its lock sprite is showing; UpdateRightPanel then hides
		// the buttons for a locked stage.
		if (dreamitem.DreamUi.sprite_lock.gameObject.activeSelf)
		{
		}
		CurrentStoryStage = dreamitem.mStoryStage;
		CurrentStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(CurrentStoryStage.id);
		UpdateRightPanel(CurrentStoryStage);
		UpdateBpLabel();
		CloseAllHighLightItem();
		// Highlight is cleared everywhere first, so only the clicked item stays lit.
		dreamitem.DreamUi.pgo_selectedhilight.gameObject.SetActive(true);
	}
	
	void CloseAllHighLightItem()
	{
		// Besides hiding the highlights, this is the only place OnBosstips is attached to the item
		// slots, so enemy tips work only after it has run.
		if (mscrolllist == null || mscrolllist.Count == 0)
		{
			return;
		}
		foreach (Yserascrollview yscroll in mscrolllist)
		{
			if(yscroll!= null)
			{
				yscroll.ui.widget_yesraitem_1.GetComponent<yesraitem>().pgo_selectedhilight.gameObject.SetActive(false);
				UIEventListener.Get(yscroll.ui.widget_yesraitem_1).onPress =  OnBosstips;
				yscroll.ui.widget_yesraitem_2.GetComponent<yesraitem>().pgo_selectedhilight.gameObject.SetActive(false);
				UIEventListener.Get(yscroll.ui.widget_yesraitem_2).onPress =  OnBosstips;
				yscroll.ui.widget_yesraitem_3.GetComponent<yesraitem>().pgo_selectedhilight.gameObject.SetActive(false);
				UIEventListener.Get(yscroll.ui.widget_yesraitem_3).onPress =  OnBosstips;
			}
		}
	}

	//刷新右半部分,根据storystage（副本内小关）
	void UpdateRightPanel(StoryStage storystage)
	{
		// Right panel for the given stage: text, rewards, sweep mask, star conditions and lock
		// state.
		ui.label_stage_desc1.text = storystage.desc();//显示描述信息
		ui.label_stagename.text = storystage.name();//显示名称

		//根据两种奖励生成列表,遍历奖励Id取出副本玩家每日首次通关奖励和最后一个关卡通关奖励对应的奖励
		mrewardlist.Clear();
		// Matches either the boss or the global reward id, in table order; only the first four are
		// shown.
		List<RandRewardDetail> rewardlist = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id == storystage.boss_reward_id || x.reward_id == storystage.global_reward_id);
		mrewardlist = rewardlist;

		// All four slots are hidden first, then one is shown and bound for each reward present.
		ui.pgo_rewarditem_0.gameObject.SetActive(false);
		ui.pgo_rewarditem_1.gameObject.SetActive(false);
		ui.pgo_rewarditem_2.gameObject.SetActive(false);
		ui.pgo_rewarditem_3.gameObject.SetActive(false);
		
		GameObject icon = GenericHelper.FindChildByName(ui.pgo_rewarditem_0, "icon", true);
		Icons icons0 = Icons.Get(icon);
		icon = GenericHelper.FindChildByName(ui.pgo_rewarditem_1, "icon", true);
		Icons icons1 = Icons.Get(icon);
		icon = GenericHelper.FindChildByName(ui.pgo_rewarditem_2, "icon", true);
		Icons icons2 = Icons.Get(icon);
		icon = GenericHelper.FindChildByName(ui.pgo_rewarditem_3, "icon", true);
		Icons icons3 = Icons.Get(icon);
		
		// The lock text is set here but shown only when the stage is still locked, at the end.
		ui.label_lockstory.text = MLString.TextBossDreamLocked;
		if (rewardlist != null && rewardlist.Count > 0)
		{
			icons0.Init(rewardlist[0]);
			icons0.TipText = rewardlist[0].object_num.ToString();
			ui.pgo_rewarditem_0.gameObject.SetActive(true);
			UIEventListener.Get(ui.pgo_rewarditem_0.gameObject).onPress = Ontips;
		}
		if (rewardlist != null && rewardlist.Count > 1)
		{
			icons1.Init(rewardlist[1]);
			icons1.TipText = rewardlist[1].object_num.ToString();
			ui.pgo_rewarditem_1.gameObject.SetActive(true);
			UIEventListener.Get(ui.pgo_rewarditem_1.gameObject).onPress = Ontips;
		}
		if (rewardlist != null && rewardlist.Count > 2)
		{
			icons2.Init(rewardlist[2]);
			icons2.TipText = rewardlist[2].object_num.ToString();
			ui.pgo_rewarditem_2.gameObject.SetActive(true);
			UIEventListener.Get(ui.pgo_rewarditem_2.gameObject).onPress = Ontips;
		}
		if (rewardlist != null && rewardlist.Count > 3)
		{
			icons3.Init(rewardlist[3]);
			icons3.TipText = rewardlist[3].object_num.ToString();
			ui.pgo_rewarditem_3.gameObject.SetActive(true);
			UIEventListener.Get(ui.pgo_rewarditem_3.gameObject).onPress = Ontips;
		}

		// 判断是否达到三星
		UserStory userStory = GameRuntimeData.FindUserStory(storystage.id);
		StageInfo currentStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(storystage.id);
		// The sweep mask stays on unless a user story exists, the stage is passed and the score is
		// at least 3; a score of 2 keeps it on.
		ui.pgo_sweeplockicon.SetActive(true);	// 显示遮罩
		if (userStory != null)
		{
			ui.pgo_sweeplockicon.SetActive(!currentStageInfo.IsPass || userStory.score < 3);	// true显示遮罩
		}

		// Button handlers are bound again on every refresh.
		GenericHelper.NGUIOnClickSound(ui.btn_notice.gameObject, OnBtnPassRequire);
		GenericHelper.NGUIOnClickSound(ui.btn_sweep.gameObject, OnBtnSweep);
		GenericHelper.NGUIOnClickSound(ui.btn_fight.gameObject, OnBtnFight);
		GenericHelper.NGUIOnClickSound(ui.pgo_panelmask.gameObject, OnBtnClosePassRequire);

		// 取出通关条件
		StoryStarup starup0 = GameInfoDatabase.FindStarup(storystage.diff_grow_star_1);
		StoryStarup starup1 = GameInfoDatabase.FindStarup(storystage.diff_grow_star_2);
		StoryStarup starup2 = GameInfoDatabase.FindStarup(storystage.diff_grow_star_3);

		// 判断是否通过了对应的条件
		bool rqt_condition1, rqt_condition2, rqt_condition3;
		// A condition is met when its starup id appears in star_condition; a missing starup counts
		// as unmet. The labels get placeholder text here, and each existing starup overwrites its
		// label below.
		if (userStory != null && currentStageInfo.UserStory != null)
		{
			rqt_condition1 = starup0 != null && currentStageInfo.UserStory.star_condition.Contains(starup0.id);
			rqt_condition2 = starup1 != null && currentStageInfo.UserStory.star_condition.Contains(starup1.id);
			rqt_condition3 = starup2 != null && currentStageInfo.UserStory.star_condition.Contains(starup2.id);

			ui.label_0.text = MLString.WuTongGuanTiaoJian;
			ui.label_1.text = MLString.WuTongGuanTiaoJian;
			ui.label_2.text = MLString.WuTongGuanTiaoJian;
			ui.sprite_complish_0.gameObject.SetActive(rqt_condition1);
			ui.sprite_complish_1.gameObject.SetActive(rqt_condition2);
			ui.sprite_complish_2.gameObject.SetActive(rqt_condition3);
		}
		else
		{
			ui.sprite_complish_0.gameObject.SetActive(false);
			ui.sprite_complish_1.gameObject.SetActive(false);
			ui.sprite_complish_2.gameObject.SetActive(false);
		}

		if (starup0 != null)
		{
			ui.label_0.text = starup0.desc();
		}
		if (starup1 != null)
		{
			ui.label_1.text = starup1.desc();
		}
		if (starup2 != null)
		{
			ui.label_2.text = starup2.desc();
		}

		// Unlocked when the lock stage has no info or is passed, or when AutoUnlock is on.
		// Unlocked shows the button panel; locked shows the lock label instead.
		StageInfo lockstage = GameRuntimeData.StoryInfo.GetStageInfo(storystage.lock_storyid); // 前关卡
		bool unlock = lockstage == null || lockstage.IsPass;
		if (Config.Get().AutoUnlock)
			unlock = true;
		ui.pgo_btnpanel.SetActive(unlock);
		ui.label_lockstory.gameObject.SetActive(!unlock);
	}
	
	void OnBtnPassRequire(GameObject go)
	{
		ui.pgo_passrequire.gameObject.SetActive(true);
	}
	void OnBtnClosePassRequire(GameObject go)
	{
		ui.pgo_passrequire.gameObject.SetActive(false);
	}
	/// <summary>
	/// Sweep needs the stage passed with score 3 or more. Remaining attempts are daily count minus
	/// used plus bought, e.g. 5 - 5 + 1 = 1, which still allows one sweep.
	/// </summary>
	void OnBtnSweep(GameObject go)
	{
		if (!CurrentStageInfo.IsPass)
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice,MLString.TextXYSXSD, null, null);
			return;
		}
		if (CurrentStageInfo.UserStory.score < 3)
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice,MLString.TextXYSXSD, null, null);
			return;
		}
		if(GameInfoDatabase.gameinfoConfig.bossDreamTime -GameRuntimeData.userinfo.boss_dream_num +GameRuntimeData.userinfo.boss_dream_buy_num <1)
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice,MLString.TextToDayAlreadyNoTimes, null, null);
			return;
		}
		GotoSweep();
	}
	/// <summary>
	/// Same remaining count, e.g. 5 + 0 - 5 = 0, which blocks the fight.
	/// </summary>
	void OnBtnFight(GameObject go)
	{
		if (GameInfoDatabase.gameinfoConfig.bossDreamTime + GameRuntimeData.userinfo.boss_dream_buy_num - GameRuntimeData.userinfo.boss_dream_num <=0 )
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice, MLString.TextToDayAlreadyNoTimes,null,null);
			return;
		}
		GotoBattle();
	}
	void OnBtnFormat(GameObject go)
	{
	}

	/// <summary>
	/// Switching needs every stage of the previous difficulty passed; then the checkmarks are
	/// updated and the rows rebuilt.
	/// </summary>
	void OnBtnChooseDiff(int Diff)
	{
		if (!IsLastStagePass(Diff))
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice, MLString.TextNeedPassAllLastBoss,null,null);
			return;
		}
		
		CurrentDiff = Diff;
		UpdateDiffcultyItem(Diff);
		InitYseraScrollViewByDifficulty(Diff);
	}

	//进入本难度前，需要通关上个难度的全部关卡
	bool IsLastStagePass(int Diff)
	{
		// Returns true at once when Diff - 1 is below CommonDiff. Otherwise every stage of
		// difficulty Diff - 1 must be passed, and an empty group passes.
		bool IsPass = true;
		int d = Diff - 1;
		if (d < (int)Difficulty.CommonDiff)
		{
			return IsPass;
		}
		List<StoryStage> thestorystages = new List<StoryStage>();
		thestorystages = YseraStoryStages.FindAll(x => x.difficulty == d);
		foreach(StoryStage yserastage in thestorystages)
		{
			StageInfo thestageinfo = GameRuntimeData.StoryInfo.GetStageInfo(yserastage.id);
			if (!thestageinfo.IsPass)
			{
				return false;
			}
		}
		return IsPass;
	}

	#region Action
	protected virtual void GotoBattle()
	{
		// The loading UI and the screen root are registered with WWWCleaner before the request is
		// sent.
		mLoadingUI = LoadingUI.Create();
		WWWCleaner.Get.AddErrorDestroyObject(mLoadingUI.gameObject);
		WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);
		
		CurrentStageInfo = GameRuntimeData.StoryInfo.GetStageInfo(CurrentStoryStage.id);
		RequestBattle(CurrentStageInfo);
	}
	/// <summary>
	/// Requests battle card data with the stage id as enemy id. On a response it stores the battle
	/// info, marks the battle as DreamBoss, records the stage and switches to the battle manager. A
	/// null response is only logged.
	/// </summary>
	protected void RequestBattle(StageInfo info)
	{
		BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
		request.enemy_id = info.StoryStage.id;
		GameRuntimeData.currentFriend = 0;
		request.type = WWWRequestHelper.BATTLETYPE_STORY;
		WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request,
		    (BattleCardsPropertyResponse response) =>
		    {
			if (response == null)
			{
				Logger.Out("can not parse BattleCardsPropertyRangeResponse");
				return;
			}
			response = BattleManager.share.JsonResponse(response);
			BattleStatus.battleInfo = response;
			BattleStatus.battleType = BattleType.DreamBoss;
			GameRuntimeData.currentStage = info.StoryStage.id;
			BattleStatus.isRealtime = false;
			BattleStatus.from = BattleFromType.Default;
			StateManager.share.ToBattleManager();
			return;
		    });
	}
	
	void GotoSweep()
	{
		// Sweeps once. On success it refreshes the counters and shows the first reward; a null or
		// failed response is only logged.
		StoryCleanRequest request = new StoryCleanRequest();
		request.story_id = CurrentStoryStage.id;
		request.count = 1;
		WWWRequest www = WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(WWWURL.storyClean, request,
		    (StoryCleanResponse response) =>
		    {
			if (response == null)
			{
				Logger.Out(GetType(), LogLevel.DEBUG, "StoryCleanRequest response is null!");
				return;
			}
			if (response.status == false)
			{
				Logger.Out(GetType(), LogLevel.DEBUG, "StoryCleanRequest response status is false!");
				return;
			}
			UpdateBtnBuyTimes();
			RewardShow.Create(StateManager.share.ngui_2d_root).Init(response.reward[0]);
		    });
	}
	
	void OnBtnBuyTimes(GameObject go)
	{
		// Three checks run in order: VIP below the lowest level that can buy; buys already at this
		// VIP's allowance, where the message names the level needed for the next buy; and gems
		// below the price, which offers recharge. Otherwise the buy request is sent.
		if(GameRuntimeData .userinfo .vip <GetVip ())
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice,string .Format( MLString.TextOnlyVip5CanBuy,GetVip ()), null, null);//vip5才可以购买
			return;
		}
		if(GameRuntimeData .userinfo .boss_dream_buy_num>=GetBuyTimesByVip (GameRuntimeData .userinfo.vip))
		{
			MessageBoxMgr.instance.PopTip(MLString.TextGameNotice,string .Format (MLString.TextOnlyVipXCanBuy,GetVip (GameRuntimeData .userinfo.boss_dream_buy_num+1),GameRuntimeData .userinfo.boss_dream_buy_num+1), null, null);

			return;
		}
		if(GameRuntimeData.userinfo.gem < GameRuntimeData.userinfo.boss_dream_buy_price)
		{
			MessageBoxMgr.instance.PopDialog(MLString.TextGameNotice, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, GotoRecharge);
		}
		else
		{
			WWWRequest www = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.BuyBossDreamTimes,
			(PublicResponse r) =>
			{
				UpdateBtnBuyTimes();
				return;
			});
		}
	}

	void UpdateBtnBuyTimes()
	{
		// Shows remaining out of the daily count; daily 5, used 3, bought 1 shows "3/5". The buy
		// button appears only when exactly 0 remain.
		ui.label_costnum.text = GameRuntimeData.userinfo.boss_dream_buy_price.ToString();
		ui.label_challangetimes.text = string.Format("{0}/{1}", GameInfoDatabase.gameinfoConfig.bossDreamTime - GameRuntimeData.userinfo.boss_dream_num+ GameRuntimeData .userinfo.boss_dream_buy_num, GameInfoDatabase.gameinfoConfig.bossDreamTime);
		ui.btn_buy_times.gameObject.SetActive(GameInfoDatabase.gameinfoConfig.bossDreamTime - GameRuntimeData.userinfo.boss_dream_num + GameRuntimeData.userinfo.boss_dream_buy_num ==0);
	}

	//获取可买次数多于times的最低vip等级，如果传入0，则获取可以购买的最低vip等级
	int GetVip(int times = 0)
	{
		// Takes the first entry in VIPInfo.Values order with an allowance above times, or 0 if
		// there is none. GetVip(2) gives the first level that allows 3 buys.
		int minvip = 0;
		foreach(Vip v in GameInfoDatabase .VIPInfo.Values )
		{
			if (v.boss_dream_num > times)
			{
				minvip = v.vip;
				break;
			}
		}
		return minvip;
	}
	
	int GetBuyTimesByVip(int vip)
	{
		// Allowance for exactly this VIP level. It is 0 when no entry matches, and the last match
		// wins.
		int bossdreamtimes = 0;
		foreach(Vip v in GameInfoDatabase .VIPInfo.Values )
		{
			if (v.vip == vip)
			{
				bossdreamtimes = v.boss_dream_num;
			}
		}
		return bossdreamtimes;
	}

	/// <summary>
	/// Confirm callback for the not-enough-gems dialog.
	/// </summary>
	void GotoRecharge() {
		WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
	}
	
	void OnBtnBack(GameObject go)
	{
		StateMainMenu.share.ToMainStage();
	}
	#endregion

	/// <summary>
	/// Green when team power is at least the stage's recomlevel, red otherwise.
	/// </summary>
	void UpdateBpLabel()
	{
		int recommandBPLabel = CurrentStoryStage.recomlevel;
		int currentBP = CaculateFightpoint();
		ui.label_requirebp.text = recommandBPLabel.ToString();
		ui.label_requirebp.color = currentBP >= recommandBPLabel ? Color.green : Color.red;
	}
	
	/// <summary>
	/// Sums power over the boss-dream lineup; servant positions count ServantFightPoint, and cards
	/// that are not found are skipped.
	/// </summary>
	int CaculateFightpoint()//计算我的战力
	{
		int fightpoint = 0;
		foreach(Lineup lineup in GameRuntimeData.userinfo.bossdreamline) {
			UserCardData cardData = GameRuntimeData.FindUserCard(lineup.id);
			if(cardData != null) {
				if(GameRuntimeData.IsServant(lineup.position) == true) {
					fightpoint += cardData.ServantFightPoint;
				} else {
					fightpoint += cardData.FightPoint;
				}
			}
		}
		
		return fightpoint;
	}
	
	void OnBtnHelp(GameObject go)
	{
		WidgetStateHelp.Create(this, MLString.TextBossDreamHelpTip);
	}

	//根据CurrentStory的位置来设定ScrollView的位置
	void SetScrollViewOffset(UIScrollView sc)
	{
		// Offset and position follow the row: row 3 gives offset (0, -270) and position (-3, 198,
		// 0).
		if (sc != null)
		{
			sc.offset = new Vector2(0, -InitLine() * 90);
			sc.transform.localPosition = new Vector3(-3, -72 + InitLine() * 90, 0);
		}
	}
	/// <summary>
	/// Line of the last row holding CurrentStoryStage, or 0 if none. Row 1 also maps to 0, so the
	/// first row is not offset.
	/// </summary>
	int InitLine()
	{
		int line = 0;
		foreach (Yserascrollview yscroll in mscrolllist)
		{
			if (yscroll != null && yscroll.list!=null && yscroll.list.Count > 0)
			{
				foreach(StoryStage story in yscroll.list)
				{
					if(story == CurrentStoryStage)
					{
						line = yscroll.Line;
					}
				}
			}
		}
		if(line == 1)
			line = 0;
		return line;
	}
	
	#region EnemyInfo
	/// <summary>
	/// Same lazy, shared tip as the reward overload.
	/// </summary>
	public void ShowTip(EnemyInfo enemyInfo)
	{
		if (enemyInfo == null)
		{
			return;
		}
		if (mTip == null)
		{
			mTip = CommonTip.Create();
		}
		
		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(enemyInfo);
	}

	/// <summary>
	/// Takes the first enemy of the pressed slot's stage; the loop keeps going, so the last
	/// matching row wins. A press restarts the 0.5 s coroutine; a release stops it and hides the
	/// tip.
	/// </summary>
	private void OnBosstips(GameObject go ,  bool ispressed)
	{
		EnemyInfo einfo = null;
		foreach (Yserascrollview yscroll in mscrolllist)
		{
			if(go == yscroll.ui.widget_yesraitem_1 )
			{
				einfo = GetEnemyInfos(yscroll.list[0])[0];

			}
			else if(go == yscroll.ui.widget_yesraitem_2)
			{
				einfo = GetEnemyInfos(yscroll.list[1])[0];
			}
			else if(go == yscroll.ui.widget_yesraitem_3)
			{
				einfo = GetEnemyInfos(yscroll.list[2])[0];
			}
		}

		
		if (ispressed)//判断按下状态
		{
			if (mCoShowEquipTip != null)
				StopCoroutine(mCoShowEquipTip);
			
			isclick = true;
			mCoShowEquipTip = StartCoroutine(ShowTipLater(0.5f, einfo));//.5秒钟后显示
		}
		else
		{
			if (mCoShowEquipTip != null)
				StopCoroutine(mCoShowEquipTip);
			
			isclick = false;
			HideTip();
		}
	}
	
	/// <summary>
	/// Shows the tip only if the item is still held once the delay ends.
	/// </summary>
	IEnumerator ShowTipLater(float delay , EnemyInfo currentEnemy)
	{
		yield return new WaitForSeconds(delay);
		if (isclick == true)
		{
			ShowTip (currentEnemy);
		}
	}

	/// <summary>
	/// Collects enemies from the stage's enemy rows, then from its event ids. Ids are recorded
	/// before the image check, so an id seen in both parts is used once, and enemies that are
	/// missing or have no image are skipped. An event_id that is empty or "0" ends the search after
	/// the first part.
	/// </summary>
	List<EnemyInfo> GetEnemyInfos(StoryStage storyStage)
	{
		List<EnemyInfo> result = new List<EnemyInfo>();
		
		List<int> ids = new List<int>();
		
		List<StoryEnemy> storyEnemys = GameInfoDatabase.info_story.storyEnemy.FindAll(
		    x => x.story_id == storyStage.id);
		if (storyEnemys != null)
		{
			foreach (StoryEnemy storyEnemy in storyEnemys)
			{
				int enemyId = storyEnemy.enemy_id;
				if (ids.Contains(enemyId))
					continue;
				else
					ids.Add(enemyId);
				
				Enemy enemy = GameInfoDatabase.FindEnemy(enemyId);
				if (enemy == null
				    || string.IsNullOrEmpty(enemy.image))
					continue;
				
				EnemyInfo enemyInfo = new EnemyInfo();
				enemyInfo.Enemy = enemy;
				enemyInfo.Name = storyEnemy.name();
				enemyInfo.Level = storyEnemy.enemy_level;
				enemyInfo.Desc = storyEnemy.enemy_tips();
				result.Add(enemyInfo);
			}
		}
		
		
		string event_id = storyStage.event_id;
		if (string.IsNullOrEmpty(event_id)
		    || event_id == "0")
			return result;
		
		List<int> eventIds = GenericHelper.ParseStringToIntList(event_id);
		if (eventIds == null)
			return result;
		
		foreach (int eventId in eventIds)
		{
			StoryEvent storyEvent = GameInfoDatabase.FindStoryEvent(eventId);
			if (storyEvent == null)
				continue;
			
			int objectId = storyEvent.object_id;
			if (ids.Contains(objectId))
				continue;
			else
				ids.Add(objectId);
			
			Enemy enemy = GameInfoDatabase.FindEnemy(objectId);
			if (enemy == null
			    || string.IsNullOrEmpty(enemy.image))
				continue;
			
			EnemyInfo enemyInfo = new EnemyInfo();
			enemyInfo.Enemy = enemy;
			enemyInfo.Name = storyEvent.name();
			enemyInfo.Level = storyEvent.object_level;
			enemyInfo.Desc = String.Empty;
			result.Add(enemyInfo);
		}

		return result;
	}
	#endregion

	/// <summary>
	/// The instance that last ran OnEnter.
	/// </summary>
	public static StateBossDream share
	{
		get { return mShare; }
	}
	public void ToTeam()
	{
		ChangeState(mStateTeam);
	}

	public void ToNull()
	{
		ChangeState(null);
	}

	protected void AddStates()
	{
		// The team state is added, then ToState clears the active child, so the screen starts with
		// none.
		mStateTeam = AddChild<StateTeam>(null);
		ToState();
	}
	
	protected void CreateUI()
	{
		// Must run before Init, which reads ui everywhere.
		CreateUIRoot("ui_new/ui_widget_trial_boss");
		ui = uiroot.GetComponent<ui_widget_trial_boss>();
	}

}
