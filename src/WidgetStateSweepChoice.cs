/*
 * Runs the sweep dialog for one story stage: CreateUI fills the name and cost from the StageInfo
 * input, and UpdateUI computes how many sweeps remain and what the multi-sweep button offers. A
 * sweep goes from Sweep to FindLack, which stores the first missing resource, and then to
 * CheckLack. CheckLack either opens the dialog for that resource and stops, or lets doSweep send
 * the clean request and open the result widget. isPopUp stays raised while these dialogs are open
 * so the back key does nothing, and the dialogs' close callbacks lower it.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateSweepChoice : WidgetState
{
	/// <summary>
	/// Null means nothing is missing. FindLack sets the other values, checking challenge times,
	/// then action points, then tickets, and stopping at the first shortage.
	/// </summary>
	private enum LackType
	{
		Null,
		ChallengeTime,
		ActionPoint,
		Ticket
	}

	private StageInfo mStageInfo;

	/// <summary>
	/// Filled from the double_reward list of the latest sweep response. It is cleared before each
	/// request, and the result widget is created with this instance afterwards.
	/// </summary>
	public List<int> doublehuodongitemtypelist = new List<int>();

	/// <summary>
	/// Filled from the act list of the latest sweep response and cleared before each request, like
	/// the double list.
	/// </summary>
	public List<int> specialhuodongitemtypelist = new List<int>();

	private UIButton mBtnReset;

	private UILabel mLabelLeaveTime;

	private UILabel mLabelBtnSweep10Text;

	private UILabel mLabelSweepTicketCount;

	private UILabel mLabelSaoDangQuan;

	/// <summary>
	/// Written by FindLack just before CheckLack reads it. doSweep also reads it to decide whether
	/// to record gem spending.
	/// </summary>
	private WidgetStateSweepChoice.LackType mLackType;

	/// <summary>
	/// Tickets still needed when FindLack picks Ticket. It is not reset otherwise, so it only has
	/// meaning together with that lack type.
	/// </summary>
	private int mLackSweepTicket;

	/// <summary>
	/// Count offered by the multi-sweep button, set by UpdateUI and always at least 1.
	/// </summary>
	private int mMaxSweepTimes;

	/// <summary>
	/// Set by Create and cleared by OnLeave. GotoRecharge uses it as the parent state of the
	/// recharge widget.
	/// </summary>
	public static WidgetStateSweepChoice share;

	private ui_widget_sweep_choice ui;

	private bool isPopUp;

	/// <summary>
	/// The three recharge delegates are created on first use and reused by every later dialog.
	/// </summary>
	private static Action sOnRechargeForVip;

	private static Action sOnRechargeForElite;

	private static Action sOnRechargeForHard;

	/// <summary>
	/// Creates the widget, publishes it through share and hooks the device back key to OnBackKey.
	/// </summary>
	public static WidgetStateSweepChoice Create(GameObject parentObj, SceneState state, object input, Action<int> callback)
	{
		WidgetStateSweepChoice widget = WidgetState.CreateWidget<WidgetStateSweepChoice>(state, parentObj, input, callback);
		WidgetStateSweepChoice.share = widget;
		WidgetStateBackKey.Attach(WidgetStateSweepChoice.share.gameObject, new Action<Action, Action>(WidgetStateSweepChoice.share.OnBackKey));
		return widget;
	}

	public StageInfo stageInfo
	{
		get
		{
			return this.mStageInfo;
		}
	}

	private void Update()
	{
		this.OnUpdate();
	}

	public override void OnEnter()
	{
		// The input passed to Create must be a StageInfo, because the cast throws otherwise and
		// every later method reads mStageInfo.
		this.mStageInfo = (StageInfo)this.m_data;
		this.CreateUI();
	}

	public override void OnLeave()
	{
		// Clearing share lets the next Create publish a fresh instance. The UI root is destroyed
		// only when it exists.
		WidgetStateSweepChoice.share = null;
		if (null != this.mUIRoot)
		{
			UnityEngine.Object.Destroy(this.mUIRoot);
		}
	}

	public override void OnUpdate()
	{
	}

	private void CreateUI()
	{
		base.CreateUIRoot("ui_new/ui_widget_sweep_choice");
		this.ui = this.mUIRoot.GetComponent<ui_widget_sweep_choice>();
		UILabel stageNameLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_StageName", false);
		UILabel stageDescLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_StageDesc", false);
		UILabel costLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_ActionPointCost", false);
		this.mLabelSweepTicketCount = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_SweepTicketCount", false);
		GameObject closeButton = GenericHelper.FindChildByName(this.mUIRoot, "Btn_Close", false);
		GenericHelper.NGUIOnClickSound(closeButton, new UIEventListener.VoidDelegate(this.OnBtnClose), string.Empty);
		GameObject sweep10Button = GenericHelper.FindChildByName(this.mUIRoot, "Btn_Sweep10", false);
		GenericHelper.NGUIOnClickSound(sweep10Button, new UIEventListener.VoidDelegate(this.OnBtnSweep10), string.Empty);
		this.mLabelBtnSweep10Text = GenericHelper.FindChildWidgetByName<UILabel>(sweep10Button, "Label", false);
		this.mLabelSaoDangQuan = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "Label_SaoDangQuan", false);
		GameObject sweep1Button = GenericHelper.FindChildByName(this.mUIRoot, "Btn_Sweep1", false);
		GenericHelper.NGUIOnClickSound(sweep1Button, new UIEventListener.VoidDelegate(this.OnBtnSweep1), string.Empty);
		GameObject resetBlock = GenericHelper.FindChildByName(this.mUIRoot, "Obj_Reset", false);
		this.mLabelLeaveTime = GenericHelper.FindChildWidgetByName<UILabel>(resetBlock, "Label_LeaveTime", false);
		// Stages that are not main, or that have is_challenge 2, keep the leave-time label but
		// lose the reset button. All other stages hide the whole reset block.
		if (!this.mStageInfo.IsMain || this.mStageInfo.StoryStage.is_challenge == 2)
		{
			GenericHelper.FindChildByName(resetBlock, "Btn_Reset", false).SetActive(false);
		}
		else
		{
			resetBlock.SetActive(false);
		}
		Card2pb.StoryStage storyStage = this.mStageInfo.StoryStage;
		stageNameLabel.text = storyStage.prefix_name() + storyStage.name();
		stageDescLabel.text = storyStage.desc();
		costLabel.text = string.Format(MLString.Text00117, storyStage.cost);
		// The counts and the sweep button label depend on runtime data, and UpdateUI refreshes
		// them again after each sweep or reset.
		this.UpdateUI();
	}

	/// <summary>
	/// Buys one more reset of the stage's challenge count. With VIP enabled, it first requires a
	/// VIP allowance of at least 1 (otherwise it offers recharge) and fewer past resets than that
	/// allowance. The price comes from the refresh-shop entry looked up with 11 and the current
	/// reset count, so each reset can cost differently. A confirmation dialog then sends the reset
	/// request, and the callback runs only on a successful response.
	/// </summary>
	public void ResetEliteChallengeTime(StageInfo stageInfo, Action callback = null)
	{
		Card2pb.ZhiXian zhiXian = GameRuntimeData.FindUserZhiXian(this.mStageInfo.StoryStage.chapter_id, this.mStageInfo.StoryStage.stage_id);
		if (zhiXian == null)
		{
			return;
		}
		int reset = zhiXian.reset;
		int reset_elite_story = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].reset_elite_story;
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip != 0)
		{
			if (reset_elite_story < 1)
			{
				MessageBoxMgr messageBoxMgr = MessageBoxMgr.instance;
				string content = MLString.Text00141;
				string confirmText = MLString.qubuzuan;
				if (WidgetStateSweepChoice.sOnRechargeForVip == null)
				{
					WidgetStateSweepChoice.sOnRechargeForVip = delegate
					{
						WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
					};
				}
				messageBoxMgr.PopDialog(content, confirmText, WidgetStateSweepChoice.sOnRechargeForVip, null);
				return;
			}
			if (reset >= reset_elite_story)
			{
				WarningBoxData warningBoxData = new WarningBoxData();
				warningBoxData.head = MLString.Text00143;
				warningBoxData.body = string.Format(MLString.Text00143, reset, reset_elite_story);
				warningBoxData.Button1String = MLString.Text_QueDing;
				TStateWarningBox.Create(warningBoxData, null);
				return;
			}
		}
		Card2pb.ShopRefresh shopRefersh = GameInfoDatabase.FindRefreshShop(11, reset);
		int cost = shopRefersh.spendnumber;
		string currencyName = MLString.Text00007;
		// Spend types that match no case keep the default currency name.
		switch (shopRefersh.spendtype)
		{
		case 1:
			currencyName = ":jq";
			break;
		case 2:
			currencyName = ":zs";
			break;
		case 3:
			currencyName = MLString.Text00144;
			break;
		case 4:
			currencyName = MLString.Text00015;
			break;
		case 5:
			currencyName = MLString.Text00017;
			break;
		}
		// Only spend type 2 is checked against the user's gem balance, and other currencies go
		// straight to confirmation.
		if (shopRefersh.spendtype == 2)
		{
			if (GameRuntimeData.userinfo.gem < cost)
			{
				MessageBoxMgr messageBoxMgr = MessageBoxMgr.instance;
				string content = MLString.Text00689;
				string confirmText = MLString.qubuzuan;
				if (WidgetStateSweepChoice.sOnRechargeForElite == null)
				{
					WidgetStateSweepChoice.sOnRechargeForElite = delegate
					{
						WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
					};
				}
				messageBoxMgr.PopDialog(content, confirmText, WidgetStateSweepChoice.sOnRechargeForElite, null);
				return;
			}
		}
		string timesText = MLString.Text00145;
		int times = zhiXian.times;
		// A daily limit of 3 with 1 use gives 2 left and the formatted Text00146 prefix. Zero or
		// fewer keeps the unformatted Text00145.
		int timesLeft = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes - times;
		if (timesLeft > 0)
		{
			timesText = string.Format(MLString.Text00146, timesLeft);
		}
		MessageBoxMgr.instance.PopDialog(string.Format(timesText + MLString.Text00147, cost, currencyName), delegate
		{
			// Gem spending is reported to the tracker only for that third-party type, and only
			// after the user confirms.
			if (Config.Get().ThirdParty == ThirdPartyType.fenvevia && shopRefersh.spendtype == 2)
			{
				UniCloudHelper.trackconsumecoin(MLString.Text00007, cost, "consume_coin", "consume_coin");
			}
			Card2pb.ResetEliteRequest request = new Card2pb.ResetEliteRequest();
			request.storyid = this.mStageInfo.StoryStage.id;
			WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<Card2pb.ResetEliteRequest, Card2pb.PublicResponse>(WWWURL.resetElite, request, delegate(Card2pb.PublicResponse response)
			{
				if (response == null)
				{
					Logger.Out("ResetEliteChallengeTime ResetEliteRequest response is null", LogLevel.ERROR, null);
					return;
				}
				if (!response.status)
				{
					WarningBoxData warningBoxData = new WarningBoxData();
					warningBoxData.body = MLString.Text00148;
					TStateWarningBox.Create(warningBoxData, null);
					return;
				}
				if (callback != null)
				{
					callback();
				}
			}, true, true, 100f);
		});
	}

	/// <summary>
	/// Follows the same path as ResetEliteChallengeTime but checks the reset_diff_story VIP
	/// allowance. An allowance below 1 gets a warning box instead of a recharge offer, and gem
	/// spending is not reported. It sends the same reset request and builds the remaining-times
	/// text from the same daily limit.
	/// </summary>
	public void ResetHardChallengeTime(StageInfo stageInfo, Action callback = null)
	{
		Card2pb.ZhiXian zhiXian = GameRuntimeData.FindUserZhiXian(this.mStageInfo.StoryStage.chapter_id, this.mStageInfo.StoryStage.stage_id);
		if (zhiXian == null)
		{
			return;
		}
		int reset = zhiXian.reset;
		int reset_diff_story = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].reset_diff_story;
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip != 0)
		{
			if (reset_diff_story < 1)
			{
				WarningBoxData warningBoxData = new WarningBoxData();
				warningBoxData.head = MLString.Text00143;
				warningBoxData.body = string.Format(MLString.Text00143, reset, reset_diff_story);
				warningBoxData.Button1String = MLString.Text_QueDing;
				TStateWarningBox.Create(warningBoxData, null);
				return;
			}
			if (reset >= reset_diff_story)
			{
				WarningBoxData warningBoxData = new WarningBoxData();
				warningBoxData.body = string.Format(MLString.Text00143, reset, reset_diff_story);
				warningBoxData.Button1String = MLString.Text_QueDing;
				TStateWarningBox.Create(warningBoxData, null);
				return;
			}
		}
		Card2pb.ShopRefresh shopRefersh = GameInfoDatabase.FindRefreshShop(11, reset);
		int cost = shopRefersh.spendnumber;
		string currencyName = MLString.Text00007;
		switch (shopRefersh.spendtype)
		{
		case 1:
			currencyName = ":jq";
			break;
		case 2:
			currencyName = ":zs";
			break;
		case 3:
			currencyName = MLString.Text00144;
			break;
		case 4:
			currencyName = MLString.Text00015;
			break;
		case 5:
			currencyName = MLString.Text00017;
			break;
		}
		if (shopRefersh.spendtype == 2)
		{
			if (GameRuntimeData.userinfo.gem < cost)
			{
				MessageBoxMgr messageBoxMgr = MessageBoxMgr.instance;
				string content = MLString.Text00689;
				string confirmText = MLString.qubuzuan;
				if (WidgetStateSweepChoice.sOnRechargeForHard == null)
				{
					WidgetStateSweepChoice.sOnRechargeForHard = delegate
					{
						WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
					};
				}
				messageBoxMgr.PopDialog(content, confirmText, WidgetStateSweepChoice.sOnRechargeForHard, null);
				return;
			}
		}
		string timesText = MLString.Text00145;
		int times = zhiXian.times;
		int timesLeft = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes - times;
		if (timesLeft > 0)
		{
			timesText = string.Format(MLString.Text00146, timesLeft);
		}
		MessageBoxMgr.instance.PopDialog(string.Format(timesText + MLString.Text00147, cost, currencyName), delegate
		{
			Card2pb.ResetEliteRequest request = new Card2pb.ResetEliteRequest();
			request.storyid = this.mStageInfo.StoryStage.id;
			WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<Card2pb.ResetEliteRequest, Card2pb.PublicResponse>(WWWURL.resetElite, request, delegate(Card2pb.PublicResponse response)
			{
				if (response == null)
				{
					Logger.Out("ResetEliteChallengeTime ResetEliteRequest response is null", LogLevel.ERROR, null);
					return;
				}
				if (!response.status)
				{
					WarningBoxData warningBoxData = new WarningBoxData();
					warningBoxData.body = MLString.Text00148;
					TStateWarningBox.Create(warningBoxData, null);
					return;
				}
				if (callback != null)
				{
					callback();
				}
			}, true, true, 100f);
		});
	}

	private void LackTipBox()
	{
	}

	private void OnBtnClose(GameObject go)
	{
		this.DestroyMe();
	}

	private void OnBtnReset(GameObject go)
	{
	}

	private void OnBtnSweep10(GameObject go)
	{
		this.Sweep(this.mMaxSweepTimes);
	}

	private void OnBtnSweep1(GameObject go)
	{
		this.Sweep(1);
	}

	/// <summary>
	/// Opened from the VIP prompt in Sweep. Closing the recharge widget lowers isPopUp again.
	/// </summary>
	private void GotoRecharge()
	{
		WidgetStateRecharge.Create(WidgetStateSweepChoice.share, StateManager.share.ngui_2d_root, false, null, delegate(int i)
		{
			this.isPopUp = false;
		}, true);
	}

	private void Sweep(int time)
	{
		// Stages with fewer than 3 stars, other than is_challenge 2 stages, can be swept only when
		// three conditions hold: VIP is enabled, GetSweepAllowVipLevel returns a level above -1,
		// and the user has reached that level. Below that level the user is offered a VIP upgrade.
		// When VIP sweeping is off, a floating message is shown instead.
		if (this.mStageInfo.UserStory.score < 3 && this.mStageInfo.StoryStage.is_challenge != 2)
		{
			bool vipSweepAllowed = GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip > 0;
			int sweepAllowVipLevel = GameInfoDatabase.GetSweepAllowVipLevel();
			vipSweepAllowed = (vipSweepAllowed && sweepAllowVipLevel > -1);
			if (vipSweepAllowed)
			{
				if (GameRuntimeData.userinfo.vip < sweepAllowVipLevel)
				{
					string content = string.Format(MLString.TextXuyaoZuanshi, sweepAllowVipLevel);
					this.isPopUp = true;
					MessageBoxMgr.instance.PopDialog(content, MLString.TextTishengVIP, new Action(this.GotoRecharge), null);
					return;
				}
			}
			else
			{
				this.isPopUp = true;
				FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.TextXYSXSD);
				return;
			}
		}
		// isPopUp is raised before the lack checks because CheckLack may open a dialog. FindLack
		// must run first, since CheckLack only reads its stored result.
		this.isPopUp = true;
		this.FindLack(time);
		if (this.CheckLack(time))
		{
			return;
		}
		this.doSweep(time);
	}

	/// <summary>
	/// Returns true whenever a lack was found, even for a ticket shortage whose dialog can still
	/// start the sweep later, so Sweep itself calls doSweep only when nothing is missing.
	/// </summary>
	private bool CheckLack(int time)
	{
		if (this.mLackType != WidgetStateSweepChoice.LackType.Null)
		{
			WidgetStateSweepChoice.LackType lackType = this.mLackType;
			if (lackType != WidgetStateSweepChoice.LackType.ChallengeTime)
			{
				if (lackType != WidgetStateSweepChoice.LackType.ActionPoint)
				{
					if (lackType == WidgetStateSweepChoice.LackType.Ticket)
					{
						// Missing tickets are paid for with gems: 10 sweeps with 4 tickets leaves
						// 6 missing, which costs 12 gems at clean_story_gem 2. The balance is
						// checked again only when the user confirms.
						int gemNum = this.mLackSweepTicket * GameInfoDatabase.gameinfoConfig.baseConfig.clean_story_gem;
						string content = string.Format(MLString.TextCrusadeSweepGem, gemNum);
						MessageBoxMgr.instance.PopDialog(content, MLString.TextCrusadeGoSweep, delegate
						{
							if (GameRuntimeData.userinfo.gem >= gemNum)
							{
								this.doSweep(time);
								return;
							}
							MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, delegate
							{
								WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, delegate(int i)
								{
									this.isPopUp = false;
								}, true);
							}, delegate
							{
								this.isPopUp = false;
							});
						}, delegate
						{
							this.isPopUp = false;
						});
					}
				}
				else
				{
					// After action points are bought, the UI is refreshed but the sweep is not
					// retried, so the user must press a sweep button again.
					TopbarPanel.BuyActionPoint(delegate
					{
						this.UpdateUI();
						this.isPopUp = false;
					}, MLString.Text00118, true);
				}
			}
			else if (this.mStageInfo.StoryStage.is_challenge == 1)
			{
				this.ResetEliteChallengeTime(this.mStageInfo, new Action(this.UpdateUI));
			}
			else if (this.mStageInfo.StoryStage.is_challenge == 9)
			{
				this.ResetHardChallengeTime(this.mStageInfo, new Action(this.UpdateUI));
			}
			else if (this.mStageInfo.StoryStage.is_challenge == 10)
			{
				this.ResetHardChallengeTime(this.mStageInfo, new Action(this.UpdateUI));
			}
			else if (this.mStageInfo.StoryStage.is_challenge == 2)
			{
				FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Text00145);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sends the clean request for time sweeps and hands a successful response to a new
	/// WidgetStateSweepResult.
	/// </summary>
	private void doSweep(int time)
	{
		if (Config.Get().ThirdParty == ThirdPartyType.fenvevia && this.mLackType == WidgetStateSweepChoice.LackType.Ticket)
		{
			int gemNum = this.mLackSweepTicket * GameInfoDatabase.gameinfoConfig.baseConfig.clean_story_gem;
			UniCloudHelper.trackconsumecoin(MLString.Text00007, gemNum, "consume_coin", "consume_coin");
		}
		GameRuntimeData.currentStage = this.mStageInfo.StoryStage.id;
		UserRuntimeData.Share.LastUserLevel = GameRuntimeData.userinfo.level;
		// Expected action points after the sweep, stored before the request is sent; 100 points, a
		// cost of 6 and 10 sweeps give 40.
		UserRuntimeData.Share.LastActionPoint = GameRuntimeData.userinfo.action_point - this.mStageInfo.StoryStage.cost * time;
		Card2pb.StoryCleanRequest request = new Card2pb.StoryCleanRequest();
		request.story_id = this.mStageInfo.StoryStage.id;
		request.count = time;
		// Clearing the lists before the request means a failed response leaves them empty instead
		// of holding the previous sweep's types.
		this.doublehuodongitemtypelist.Clear();
		this.specialhuodongitemtypelist.Clear();
		WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<Card2pb.StoryCleanRequest, Card2pb.StoryCleanResponse>(WWWURL.storyClean, request, delegate(Card2pb.StoryCleanResponse response)
		{
			// On a null or failed response only a debug log is written and no result widget opens.
			if (response == null)
			{
				Logger.Out(base.GetType(), LogLevel.DEBUG, "StoryCleanRequest response is null!", null);
				return;
			}
			if (!response.status)
			{
				Logger.Out(base.GetType(), LogLevel.DEBUG, "StoryCleanRequest response status is false!", null);
				return;
			}
			if (response.double_reward != null && response.double_reward.Count > 0)
			{
				using (List<int>.Enumerator enumerator = response.double_reward.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int doubleItemType = enumerator.Current;
						this.doublehuodongitemtypelist.Add(doubleItemType);
					}
				}
			}
			if (response.act != null && response.act.Count > 0)
			{
				using (List<int>.Enumerator enumerator2 = response.act.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						int specialItemType = enumerator2.Current;
						this.specialhuodongitemtypelist.Add(specialItemType);
					}
				}
			}
			// Closing the result widget lowers isPopUp. UpdateUI runs right away so the counts
			// reflect the sweep.
			WidgetStateSweepResult.Create(this.mUIRoot, this, response, delegate(int i)
			{
				this.isPopUp = false;
			});
			this.UpdateUI();
		}, true, true, 100f);
	}

	public void UpdateUI()
	{
		// Stages outside is_challenge 1, 2, 9 and 10, and is_challenge 2 stages without activity
		// data, start from 10 sweeps.
		int sweepTimes = 10;
		int chapter_id = this.mStageInfo.StoryStage.chapter_id;
		if (this.mStageInfo.StoryStage.is_challenge == 1 || this.mStageInfo.StoryStage.is_challenge == 9 || this.mStageInfo.StoryStage.is_challenge == 10)
		{
			int times = 0;
			int stage_id = this.mStageInfo.StoryStage.stage_id;
			Card2pb.ZhiXian zhiXian = GameRuntimeData.FindUserZhiXian(chapter_id, stage_id);
			if (zhiXian != null)
			{
				times = zhiXian.times;
			}
			int timesLimit = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes;
			if (this.mStageInfo.StoryStage.is_challenge == 10)
			{
				timesLimit = this.mStageInfo.StoryStage.challenge_time;
			}
			else if (this.mStageInfo.StoryStage.is_challenge == 9)
			{
				timesLimit = this.mStageInfo.StoryStage.challenge_time;
			}
			else
			{
				timesLimit = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes;
			}
			// The leave-time label shows this raw value before any clamping, so a limit of 3 with
			// 3 used shows 0/3 while the button still offers 1.
			sweepTimes = timesLimit - times;
			this.mLabelLeaveTime.text = string.Format("{0}/{1}", sweepTimes, timesLimit);
		}
		else if (this.mStageInfo.StoryStage.is_challenge == 2)
		{
			Card2pb.Activitystage activitystage = GameRuntimeData.FindActivitystage(chapter_id);
			if (activitystage != null)
			{
				sweepTimes = activitystage.lavetime;
				this.mLabelLeaveTime.gameObject.SetActive(true);
				// The denominator uses eliteStoryMaxDailyTimes for these stages as well.
				int max = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes;
				this.mLabelLeaveTime.text = string.Format("{0}/{1}", sweepTimes, max);
			}
			else
			{
				this.mLabelLeaveTime.gameObject.SetActive(false);
			}
		}
		this.mLabelSaoDangQuan.text = MLString.saodangquan;
		int ticketCount = GameRuntimeData.GetItemCount(GameInfoDatabase.sweepTicketItemID);
		this.mLabelSweepTicketCount.text = ticketCount.ToString();
		// Below Sweep10VIPLv the button offers a single sweep. Any result below 1 is raised to 1,
		// so the button always offers at least one sweep and FindLack then reports any shortage.
		if (GameRuntimeData.userinfo.vip < GameInfoDatabase.Sweep10VIPLv && sweepTimes > 1)
		{
			sweepTimes = 1;
		}
		if (sweepTimes < 1)
		{
			sweepTimes = 1;
		}
		this.mLabelBtnSweep10Text.text = string.Format(MLString.Text00120, sweepTimes);
		this.mMaxSweepTimes = sweepTimes;
	}

	/// <summary>
	/// Repeats UpdateUI's count of sweeps left without touching the labels, then picks the first
	/// shortage for sweepTimes sweeps.
	/// </summary>
	public void FindLack(int sweepTimes)
	{
		int timesLeft = 10;
		int chapter_id = this.mStageInfo.StoryStage.chapter_id;
		if (this.mStageInfo.StoryStage.is_challenge == 1 || this.mStageInfo.StoryStage.is_challenge == 9 || this.mStageInfo.StoryStage.is_challenge == 10)
		{
			int times = 0;
			int stage_id = this.mStageInfo.StoryStage.stage_id;
			Card2pb.ZhiXian zhiXian = GameRuntimeData.FindUserZhiXian(chapter_id, stage_id);
			if (zhiXian != null)
			{
				times = zhiXian.times;
			}
			int timesLimit = 0;
			switch (this.mStageInfo.StoryStage.is_challenge)
			{
			case 9:
			case 10:
				timesLimit = this.mStageInfo.StoryStage.challenge_time;
				break;
			default:
				timesLimit = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes;
				break;
			}
			timesLeft = timesLimit - times;
		}
		else if (this.mStageInfo.StoryStage.is_challenge == 2)
		{
			Card2pb.Activitystage activitystage = GameRuntimeData.FindActivitystage(chapter_id);
			if (activitystage != null)
			{
				timesLeft = activitystage.lavetime;
			}
		}
		int itemCount = GameRuntimeData.GetItemCount(GameInfoDatabase.sweepTicketItemID);
		// Too few challenge times returns at once, so action points and tickets are not checked in
		// that case.
		if (timesLeft < sweepTimes)
		{
			this.mLackType = WidgetStateSweepChoice.LackType.ChallengeTime;
			return;
		}
		this.mLackType = WidgetStateSweepChoice.LackType.Null;
		// A cost of 6 times 10 sweeps is 60, which exceeds 50 action points and selects
		// ActionPoint.
		if (this.mStageInfo.StoryStage.cost * sweepTimes > GameRuntimeData.userinfo.action_point)
		{
			this.mLackType = WidgetStateSweepChoice.LackType.ActionPoint;
			return;
		}
		// The ticket check comes last and stores the difference; 10 sweeps with 4 tickets gives 6.
		if (sweepTimes > itemCount)
		{
			this.mLackSweepTicket = sweepTimes - itemCount;
			this.mLackType = WidgetStateSweepChoice.LackType.Ticket;
		}
	}

	/// <summary>
	/// Back closes the dialog only while no sweep, reset or recharge flow has isPopUp raised.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (!this.isPopUp)
		{
			this.OnBtnClose(null);
		}
	}
}
