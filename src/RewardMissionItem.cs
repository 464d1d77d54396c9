/*
 * Row for one bounty task. Init must store the task before Start, because InitUI reads it to find
 * the task's config entry by id, fill in the texts and icon, lay out the rewards and wire the
 * buttons by task state. An open task can start its battle or be finished at once for gems. A
 * finished task's button claims the reward, and the server reply goes through CheckNetWork, which
 * removes the row before the reward popup is shown.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class RewardMissionItem : MissionItem
{
	protected override void InitUI()
	{
		base.InitUI();
		this.MissionName = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Title", false);
		this.MissionContent = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Content", false);
		this.MissionIcon = GenericHelper.FindChildWidgetByName<UITexture>(base.gameObject, "Icon", false);
		this.MissionStar = GenericHelper.FindChildWidgetByName<UISprite>(base.gameObject, "missionStar", false);
		this.ButtonDoIt = GenericHelper.FindChildByName(base.gameObject, "Btn_FinishUseDiamond", false);
		this.FinishFlag = GenericHelper.FindChildByName(base.gameObject, "Btn_Finished", false);
		this.mBtnGoto = GenericHelper.FindChildByName(base.gameObject, "Btn_Goto_Reward", false);
		this.MissionValue = GenericHelper.FindChildWidgetByName<UILabel>(this.ButtonDoIt, "Label_DiamondNum", false);
		this.MissionValue.gameObject.SetActive(false);
		this.MissionTimer = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "mltext_Timer", false);
		UILabel doItText = GenericHelper.FindChildWidgetByName<UILabel>(this.ButtonDoIt, "Label_Goto", true);
		UILabel diamondText = GenericHelper.FindChildWidgetByName<UILabel>(this.ButtonDoIt, "Diamond", true);
		UILabel btnGotoText = GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", true);
		UILabel finishText = GenericHelper.FindChildWidgetByName<UILabel>(this.FinishFlag, "Label_Goto", true);
		UILabel mltext_Rewards = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "mltext_Rewards", true);
		mltext_Rewards.text = MLString.Text_JiangLi;
		doItText.text = MLString.quickcomplete;
		btnGotoText.text = MLString.Text_QianWang;
		finishText.text = MLString.TextAlreadyFinished;
		// The star value also indexes the gem cost table as star - 1, so star 1 reads gem[0]. A
		// star of 0 would fall outside the table.
		this.MissionStar.spriteName = "star" + this.mTask.star;
		List<BountyTask> bountyTask = GameInfoDatabase.info.bountyTask;
		this.mTaskInfo = bountyTask.Find((BountyTask s) => s.id == this.mTask.id);
		// This default cost text stays only when no config entry matches the task id. In that case
		// the row is left without texts, rewards or button handlers.
		diamondText.text = string.Format(MLString.Text_XiaoHao + ": 0", new object[0]);
		if (this.mTaskInfo != null)
		{
			this.MissionName.text = MLExtension.name(this.mTaskInfo);
			this.MissionContent.text = MLExtension.desc(this.mTaskInfo);
			int nNeedGem = GameInfoDatabase.gameinfoConfig.bounty_task.gem[this.mTask.star - 1];
			diamondText.text = string.Format(MLString.Text_XiaoHao + ": {0}", nNeedGem);
			this.MissionIcon.mainTexture = ResManager.LoadTexture(this.mTaskInfo.image);
			this.CreateRewardList();
			this.FinishFlag.SetActive(false);
			// State 0 is open: one button starts the battle and the other finishes it for gems.
			// State 1 relabels the goto button to claim and hides the gem button. Any other state
			// hides both buttons and shows the finished flag.
			if (this.mTask.state == 0)
			{
				GenericHelper.NGUIOnClickSound(this.mBtnGoto, new UIEventListener.VoidDelegate(this.OnBtnAction), string.Empty);
				GenericHelper.NGUIOnClickSound(this.ButtonDoIt, new UIEventListener.VoidDelegate(this.OnBtnGetRewardByUseDiamond), string.Empty);
			}
			else if (this.mTask.state == 1)
			{
				GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", false).text = MLString.RewardMissionGetReward;
				GenericHelper.NGUIOnClickSound(this.mBtnGoto, new UIEventListener.VoidDelegate(this.OnBtnGetReward), string.Empty);
				this.ButtonDoIt.SetActive(false);
			}
			else
			{
				this.mBtnGoto.SetActive(false);
				this.ButtonDoIt.SetActive(false);
				this.FinishFlag.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Lays out the rewards left to right, each starting at the x returned for the one before. The
	/// template is hidden afterwards, and also when there are no rewards, so it never shows as an
	/// extra reward.
	/// </summary>
	private void CreateRewardList()
	{
		List<RandRewardDetail> reward = RewardUtils.Convert(this.mTask.reward);
		if (reward.Count < 1)
		{
			this.mRewardSample.SetActive(false);
			return;
		}
		float posX = 0f;
		for (int i = 0; i < reward.Count; i++)
		{
			RewardInfo info = new RewardInfo(reward[i]);
			if (info != null)
			{
				posX = base.SetRewardInfo(info, posX, false);
				this.mRewardInfo.Add(info);
			}
		}
		this.mRewardSample.SetActive(false);
	}

	private void OnBtnAction(GameObject go)
	{
		// The loading overlay is registered with the request error cleaner, so a failed request
		// also removes it. Otherwise it stays until the state change.
		LoadingUI loadingUI = LoadingUI.Create(true);
		WWWCleaner.Get.AddErrorDestroyObject(loadingUI.gameObject);
		this.RequestBattle();
		// Runs right after the request is sent, before its callback, clearing any instance stage
		// id left from an earlier battle.
		GameRuntimeData.currentInstanceStageId = -1;
	}

    protected void RequestBattle()
    {
		BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
		// The task's conditions value is used both as the enemy id sent to the server and as the
		// current stage for the battle.
		request.enemy_id = GameRuntimeData.currentStage = this.mTaskInfo.conditions;
		GameRuntimeData.currentMissionRewardId = this.mTask.id;
		GameRuntimeData.currentFriend = 0;
		request.type = "bounty_task";
		// On success the battle is set up as a non-realtime reward-mission battle, the mission
		// widget closes, and the game switches to battle.
		WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request, delegate(BattleCardsPropertyResponse response)
		{
			if (response == null)
			{
				Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR, null);
				return;
			}
			response = BattleManager.share.JsonResponse(response);
			BattleStatus.battleInfo = response;
			BattleStatus.battleType = BattleType.RewardMission;
			BattleStatus.isRealtime = false;
			if (WidgetStateMission.share != null)
			{
				WidgetStateMission.share.DestroyMe();
			}
			StateManager.share.ToBattleManager();
		}, true, true, 100f);
		// Checked right after sending. If the request already failed, the mission widget is
		// closed.
		if (www.state == WWWRequest.State.Error)
		{
			WidgetStateMission.share.DestroyMe();
		}
	}

	/// <summary>
	/// A normal claim sends 2 as the request count. The paid quick-finish path sends 3 through the
	/// same request.
	/// </summary>
	private void OnBtnGetReward(GameObject go)
	{
		this.RequestGetReward(2);
	}

	private void OnBtnGetRewardByUseDiamond(GameObject go)
	{
		// The cost is read from the same star-indexed table the button text shows. The confirm
		// dialog appears only when the player has enough gems.
		int nNeedGem = GameInfoDatabase.gameinfoConfig.bounty_task.gem[this.mTask.star - 1];
		if ((long)GameRuntimeData.userinfo.gem < (long)nNeedGem)
		{
			TopbarPanel.PopupTip(string.Empty, MLString.Text_ZuanShiBuZu, null, null);
			return;
		}
		TopbarPanel.PopupDialog(string.Empty, string.Format(MLString.Text_RewardMissionUseDiamond, nNeedGem), MLString.Text_QuXiao, MLString.Text_QueDing, null, delegate
		{
			this.RequestGetReward(3);
		}, null);
	}

    private void RequestGetReward(int requestId = 2)
    {
		// Snapshots the player's info before the request. The callback compares the new level with
		// that snapshot to decide whether to show the level-up screen.
		WidgetStateMission.share.NoteUserInfo();
		RewardShow.NoteOwnRewardCard(this.mTaskInfo.reward_id);
		StoryCleanRequest request = new StoryCleanRequest();
		request.count = requestId;
		request.story_id = this.mTask.id;
		WWWRequest www = WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(WWWURL.crossBountyTask, request, new Action<StoryCleanResponse>(this.RequestGetMissionRewardCallback), true, true, 100f);
	}

	protected void RequestGetMissionRewardCallback(StoryCleanResponse response)
	{
		if (response == null)
		{
			Logger.Out(base.GetType(), LogLevel.DEBUG, "ActRewardResponse response is null", null);
			return;
		}
		// Stops on a failed status, which shows a warning, or when this row was already destroyed.
		// On success the row is being destroyed, but this frame's code still runs.
		if (!this.CheckNetWork(response.status))
		{
			return;
		}
		Action cb = null;
		if (GameRuntimeData.userinfo.level > WidgetStateMission.share.LastUserLevel)
		{
			// The level-up screen is passed to the reward popup as its callback, so it appears
			// only after the rewards are shown.
			cb = delegate
			{
				PlayerLevelUp.Create(WidgetStateMission.share.LastUserLevel, WidgetStateMission.share.LastActionPoint, null);
			};
		}
		this.ShowReward(cb, response.otherReward);
		StateMainStage.share.UpdateTopBar();
	}

	/// <summary>
	/// Shows the server's reward in a popup on the mission widget, then rebuilds the reward list
	/// and updates the completion hint.
	/// </summary>
	protected override void ShowReward(Action callback = null, Card2pb.RandReward aReward = null)
	{
		RewardShow randShow = RewardShow.Create(WidgetStateMission.share.uiroot, false, false, string.Empty);
		randShow.Init(aReward, callback);
		WidgetStateMission.share.UpdateRewardItemList();
		WidgetStateMission.share.ShowRewardMissionCompleteHint();
	}

	public void Init(BountyTasks currentTask)
	{
		this.mTask = currentTask;
	}

	private UILabel MissionName;

	private UILabel MissionContent;

	private UISprite MissionStar;

	private UITexture MissionIcon;

	private UILabel MissionValue;

	private UILabel MissionTimer;

	private GameObject ButtonDoIt;

	private GameObject FinishFlag;

	private BountyTasks mTask;

	private BountyTask mTaskInfo;
}
