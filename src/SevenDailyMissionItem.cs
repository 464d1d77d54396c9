/*
 * Row for one seven-day event task. Init must be called before Start, because InitUI reads the
 * task config, the player's progress and the tab type to set up texts, progress and the action
 * button. The progress flag drives everything: below 0 hides the button, 1 means complete and
 * waiting to be claimed, 2 means claimed, and any other value lets the button go to the task's
 * screen. Reward-tab tasks also wait until the event has reached their day. Claiming sends the
 * task id, marks the local flag as claimed and refreshes the event widget's hints.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class SevenDailyMissionItem : DailyMissionItem
{
	public void Init(SevenDayConfig info, conditions aUserInfo, WidgetStateSevenDay.MissionType aMissionType, Action _selectItemAction = null, Action _destroyAction = null)
	{
		this.dayInfo = info;
		this.selectItemAction = _selectItemAction;
		this.destroyAction = _destroyAction;
		this.userInfo = aUserInfo;
		this.missionType = aMissionType;
		// mComplete is fixed here from the flag. The claim callback later changes the flag to 2
		// but does not reset mComplete.
		this.mComplete = (this.userInfo.flag == 1);
	}

	protected override void InitUI()
	{
		GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Title", false).text = MLExtension.name(this.dayInfo);
		GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Content", false).text = MLExtension.content(this.dayInfo);
		GenericHelper.FindChildWidgetByName<UITexture>(base.gameObject, "Icon", false).mainTexture = ResManager.LoadTexture(this.dayInfo.icon);
		this.mBtnGoto = GenericHelper.FindChildByName(base.gameObject, "Btn_Goto_Achieve", false);
		GameObject goBg = GenericHelper.FindChildByName(this.mBtnGoto, "bg01", false);
		bool isSpecialBg = false;
		// A negative flag hides the button entirely, and the special background stays off.
		if (this.userInfo.flag >= 0)
		{
			if (this.missionType == WidgetStateSevenDay.MissionType.Reward)
			{
				// Reward-tab tasks are clickable only once the event's day count reaches the
				// task's day. Before then the button shows a label but has no click handler.
				if (GameRuntimeData.userinfo.seven_days.diff_day >= this.dayInfo.day)
				{
					GenericHelper.NGUIOnClickSound(this.mBtnGoto, new UIEventListener.VoidDelegate(this.OnBtnAction), string.Empty);
					UILabel btnGotoText = GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", false);
					UILabel uiGetAlreadyText = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "label_geted", true);
					if (this.mComplete)
					{
						btnGotoText.text = MLString.Text_LingJiang;
						GenericHelper.FindChildWidgetByName<UISprite>(this.mBtnGoto, "background", false).spriteName = RewardBtnIcon;
						this.mBtnGoto.GetComponent<UIButton>().normalSprite = RewardBtnIcon;
						isSpecialBg = true;
						// Only the task with id 1 registers its claim button with the claim guide.
						if (this.dayInfo.id == 1)
						{
							GuideManager.Share.InitData(this.mBtnGoto.transform, GuideType.Guide_7Day_Claim);
						}
					}
					else if (this.userInfo.flag == 2)
					{
						this.mBtnGoto.SetActive(false);
						uiGetAlreadyText.text = MLString.Text_YiLingJiang;
						uiGetAlreadyText.gameObject.SetActive(true);
					}
					else
					{
						btnGotoText.text = MLString.Text00309;
					}
				}
				else
				{
					UILabel btnGotoText = GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", false);
					btnGotoText.text = MLString.Text00034;
				}
			}
			else
			{
				GenericHelper.NGUIOnClickSound(this.mBtnGoto, new UIEventListener.VoidDelegate(this.OnBtnAction), string.Empty);
				UILabel btnGotoText = GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", false);
				UILabel uiGetAlreadyText = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "label_geted", true);
				if (this.mComplete)
				{
					btnGotoText.text = MLString.Text_LingJiang;
					GenericHelper.FindChildWidgetByName<UISprite>(this.mBtnGoto, "background", false).spriteName = RewardBtnIcon;
					this.mBtnGoto.GetComponent<UIButton>().normalSprite = RewardBtnIcon;
					isSpecialBg = true;
				}
				else if (this.userInfo.flag == 2)
				{
					this.mBtnGoto.SetActive(false);
					uiGetAlreadyText.text = MLString.Text_YiLingJiang;
					uiGetAlreadyText.gameObject.SetActive(true);
				}
				else
				{
					btnGotoText.text = MLString.Text_QianWang;
				}
			}
		}
		else
		{
			this.mBtnGoto.SetActive(false);
		}
		goBg.SetActive(isSpecialBg);
		UILabel phaseText = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_Complete", false);
		// Progress is shown only when task_value_2 is above 0. Task types 1 and 8 show 0/1 or 1/1
		// from the flag, capped at 1. Other types cap the condition count at the target, so
		// condition 7 with target 5 shows 5/5.
		if (this.dayInfo.task_value_2 > 0)
		{
			if (this.dayInfo.task_type == 1 || this.dayInfo.task_type == 8)
			{
				phaseText.text = string.Format("{0}/{1}", Mathf.Min(this.userInfo.flag, 1), 1);
			}
			else
			{
				phaseText.text = string.Format("{0}/{1}", Mathf.Min(this.userInfo.condition, this.dayInfo.task_value_2), this.dayInfo.task_value_2);
			}
		}
		else
		{
			GenericHelper.FindChildByName(base.gameObject, "complete_text", false).SetActive(false);
		}
		this.CreateRewardList();
	}

	private void CreateRewardList()
	{
		List<RandRewardDetail> reward = GameInfoDatabase.FindReward(this.dayInfo.reward_id);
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

	/// <summary>
	/// Complete tasks claim their reward. Flags below 1 go to the task's screen. A flag of 2 does
	/// nothing, since its button is hidden.
	/// </summary>
	private void OnBtnAction(GameObject go)
	{
		if (this.mComplete)
		{
			this.RequestGetReward();
		}
		else if (this.userInfo.flag < 1)
		{
			this.GotoTarget((WidgetStateSevenDay.SevenType)this.dayInfo.task_type);
		}
	}

    /// <summary>
    /// Sets destorySelf and refreshes the main-menu flag before dispatching, because the Goto
    /// helpers read that flag and GotoStage may clear destorySelf. The event widget closes
    /// afterwards unless it was cleared, including for task types the switch does not handle.
    /// </summary>
    private void GotoTarget(WidgetStateSevenDay.SevenType sevenType)
    {
        destorySelf = true;
        base.IsInStateMainMenu();
        switch (sevenType)
        {
            case WidgetStateSevenDay.SevenType.Gift:
                base.GotoVIP();
                break;
            case WidgetStateSevenDay.SevenType.Stage:
                base.GotoStage(this.dayInfo.task_value_2);
                break;
            case WidgetStateSevenDay.SevenType.PlayerLevel:
                // Passes -1 rather than a stage id, so GotoStage goes down its newest-stage path
                // if no StageInfo is found for it.
                base.GotoStage(-1);
                break;
            case WidgetStateSevenDay.SevenType.HeroColor:
                base.GotoHeroColor();
                break;
            case WidgetStateSevenDay.SevenType.HeroStar:
                base.GotoHeroStar();
                break;
            case WidgetStateSevenDay.SevenType.EquipColor:
            case WidgetStateSevenDay.SevenType.EquipStr:
            case WidgetStateSevenDay.SevenType.EquipStar:
                base.GotoEquipUpgrade();
                break;
            case WidgetStateSevenDay.SevenType.FightPoint:
                base.GotoHero();
                break;
            case WidgetStateSevenDay.SevenType.Asernal:
                base.GotoArena();
                break;
            case WidgetStateSevenDay.SevenType.Challenge:
                base.GotoRelayChallenge();
                break;
            case WidgetStateSevenDay.SevenType.Goods:
                base.GotoGoods();
                break;
        }
        if (destorySelf)
        {
            WidgetStateSevenDay.share.DestroyMe();
        }
    }

    /// <summary>
    /// Sends only the task's config id as the request key. The reply goes to
    /// RequestGetRewardCallback.
    /// </summary>
    protected override void RequestGetReward()
    {
		GetEventRewardsRequest request = new GetEventRewardsRequest();
		request.key =  this.dayInfo.id;
		WWWRequest www = WWWRequestHelper.SendRequest2<GetEventRewardsRequest, GetEventRewardsResponse>(WWWURL.getsevendayreward, request, new Action<GetEventRewardsResponse>(this.RequestGetRewardCallback), true, true, 100f);
	}

    /// <summary>
    /// Only a null reply is checked; there is no status check here. The popup's callback is the
    /// destroy action given to Init. The flag is set to 2 locally so the event widget's hint
    /// updates count this task as claimed.
    /// </summary>
    protected void RequestGetRewardCallback(GetEventRewardsResponse response)
    {
		if (response == null)
		{
			Logger.Out(base.GetType(), LogLevel.DEBUG, "ActRewardResponse response is null", null);
			return;
		}
		Action cb = null;
		cb = this.destroyAction;
		this.ShowReward(cb, null);
		this.userInfo.flag = 2;
		WidgetStateSevenDay.share.UpdateRewardHint();
		WidgetStateSevenDay.share.UpdateMission1Hint();
		WidgetStateSevenDay.share.UpdateMission2Hint();
		StateMainStage.share.UpdateTopBar();
	}

	/// <summary>
	/// Ignores aReward and shows the reward built from the config's reward_id. The popup is
	/// initialised only if that conversion returns a reward. The select callback runs even when it
	/// does not.
	/// </summary>
	protected override void ShowReward(Action callback = null, Card2pb.RandReward aReward = null)
	{
		this.rewardShow = RewardShow.Create(WidgetStateSevenDay.share.uiroot, false, false, string.Empty);
		Card2pb.RandReward reward = RewardUtils.Convert(this.dayInfo.reward_id);
		if (reward != null)
		{
			this.rewardShow.Init(reward, callback);
		}
		if (this.selectItemAction != null)
		{
			this.selectItemAction();
		}
	}

	private SevenDayConfig dayInfo;

	private conditions userInfo;

	private WidgetStateSevenDay.MissionType missionType;
}
