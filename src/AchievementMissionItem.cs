/*
 * Shows one achievement or daily task as a list row and acts on its button. Init must run before
 * InitUI, because InitUI reads the stored progress record, the task definition and the completion
 * flag that Init computes. The button has two uses. When the task is complete, it claims the
 * reward, and the server response leads to ShowReward. Otherwise it casts the task's type to
 * GotoType and moves to the matching screen. Both paths work through the shared
 * WidgetStateMission.share panel, which is destroyed or refreshed afterwards.
 */
using UnityEngine;
using System.Linq;
using Pathfinding;

public class AchievementMissionItem : MissionItem {
	/// <summary>
	/// Values match the integer in mMissionInfo.type, which OnBtnAction casts straight to this
	/// enum, so the numbers must stay as they are.
	/// </summary>
	public enum GotoType
	{
		Null = 0,
		Stage = 1,
		UserLevel = 2,
		HeroCollection = 3,
		HeroUpgradeColor = 4,
		StoneCollection = 5,
		HeroUpgradeStar = 6,
		HeroStage = 7,
		VIP = 8,
		Intimacy = 9,
		StagePerfect=10,
        jewcombine =11,
        skillup = 12,
		MigrationData = 13,
	}
	
	//++++++++成就/日常任务显示+++++++
	private Card2pb.UserGrow mMissionIndex; 
	/// <summary>
	/// Static task definition: target count (time), navigation type, reward_id and display text.
	/// </summary>
	private Card2pb.Task mMissionInfo;
	static System.Action blh=null;
    public AchievementMissionItem() { }

	public void Init(Card2pb.UserGrow index, Card2pb.Task task, System.Action _selectItemAction = null, System.Action _destroyAction = null){
		this.mMissionIndex = index;
		this.mMissionInfo = task;
		this.selectItemAction = _selectItemAction;
		this.destroyAction = _destroyAction;
		// Completion is a count comparison: with current_time 5 and time 5 the task is complete;
		// with 4 it is not.
		this.mComplete = this.mMissionIndex.current_time >= this.mMissionInfo.time; //完成条件 时间
	}
	
	protected override void InitUI() {
		base.InitUI ();
		
		UILabel mTitle = GenericHelper.FindChildWidgetByName<UILabel> (this.gameObject, "Label_Title");
		mTitle.text = mMissionInfo.name();
		
		UILabel mContent = GenericHelper.FindChildWidgetByName<UILabel> (this.gameObject, "Label_Content");
		mContent.text = mMissionInfo.describe();

		UITexture mIcon = GenericHelper.FindChildWidgetByName<UITexture>(this.gameObject, "Icon");
		mIcon.mainTexture = ResManager.LoadTexture(mMissionInfo.image);
		
		this.mBtnGoto = GenericHelper.FindChildByName(this.gameObject, "Btn_Goto_Achieve"); 
		GameObject lb = GenericHelper.FindChildByName(this.mBtnGoto, "bg01");
		bool isSpecial = false;
		// The button is wired only if it can do something: claim a completed reward, or go to a
		// screen for a nonzero type. Otherwise it is hidden.
		if (this.mMissionInfo.type > 0 || this.mComplete) {
			GenericHelper.NGUIOnClickSound( this.mBtnGoto, this.OnBtnAction, string.Empty);
			
			UILabel lblGoto = GenericHelper.FindChildWidgetByName<UILabel>(this.mBtnGoto, "Label_Goto", true);
			if (this.mComplete) {
				// Registers the claim button as the target for the reward-claim guide step.
				GuideManager.Share.InitData (this.mBtnGoto.transform, GuideType.Guide_Mission_GetReward);
				lblGoto.text = MLString.Text_LingJiang;
				UISprite background = GenericHelper.FindChildWidgetByName<UISprite>(this.mBtnGoto, "background");
				background.spriteName = MissionItem.RewardBtnIcon;
                this.mBtnGoto.GetComponent<UIButton>().normalSprite = MissionItem.RewardBtnIcon;
				isSpecial = true;
			} else {
				lblGoto.text = MLString.Text_QianWang;
			}
		} else {
			this.mBtnGoto.SetActive(false);
		}
		
		// The "bg01" child is shown only when the button is in its claim state.
		lb.SetActive(isSpecial);
		
		//--成就-次数--
		UILabel mLabelComplete = GenericHelper.FindChildWidgetByName<UILabel> (this.gameObject, "Label_Complete");
		// A target of zero or less hides the progress text. Otherwise progress is capped at the
		// target, so current_time 7 with time 5 shows "5/5".
		if (this.mMissionInfo.time > 0) {
			mLabelComplete.text = string.Format("{0}/{1}", 
				Mathf.Min(this.mMissionIndex.current_time, this.mMissionInfo.time), 
				this.mMissionInfo.time);
		}
		else
		{
			mLabelComplete.gameObject.SetActive(false);
			GenericHelper.FindChildByName(this.gameObject, "Label_CompleteText").SetActive(false);
		}
		
		this.CreateRewardList ();
	}

    private void CreateRewardList()
    {
        // Each reward is laid out by SetRewardInfo, which gets the running x position and returns
        // the next one so entries sit side by side.
        var rewards = GameInfoDatabase.FindReward(this.mMissionInfo.reward_id);
        if (rewards.Count < 1)
        {
            this.mRewardSample.SetActive(false);
            return;
        }

        float currentX = 0;
        foreach (var reward in rewards)
        {
            RewardInfo rewardInfo = new RewardInfo(reward);
            if (rewardInfo == null) continue;

            currentX = SetRewardInfo(rewardInfo, currentX, false);
            mRewardInfo.Add(rewardInfo);
        }

        // The sample is hidden after the loop as well as in the empty case.
        this.mRewardSample.SetActive(false);
    }

    /// <summary>
    /// Builds display data for one reward by its type. Types without a case return null.
    /// </summary>
    private RewardInfo1 GetRewardInfo(Card2pb.RandRewardDetail reward)
    {
        RewardInfo1 riItem = null;
        RewardType rtype = (RewardType)reward.type;
        switch (rtype)
        {
            case RewardType.Card:
                Card2pb.Card card = GameInfoDatabase.FindCard(reward.object_id);
                if (card != null)
                {
                    int maxGrade = card.grade;
                    UserCardData userCard = GameRuntimeData.FindUserCardWithCardID(card.id);
                    // A card the user already owns is shown with its name and a scrap amount
                    // instead of a card count: a CardToScrap value of 10 with object_num 2 shows
                    // 20.
                    if (userCard != null)
                    {
                        riItem = new RewardInfo1(card.image, "bg_" + maxGrade, card.name(), GenericHelper.CardToScrap(card) * reward.object_num);
                    }
                    else
                    {
                        riItem = new RewardInfo1(card.image, "bg_" + maxGrade, null, reward.object_num);
                    }
                }
                break;
            case RewardType.CardPart:
                Card2pb.Card pCard = GameInfoDatabase.FindCard(reward.object_id);
                if (pCard != null)
                {
                    riItem = new RewardInfo1(pCard.image, "bg_" + pCard.grade, null, reward.object_num);
                }
                break;
            case RewardType.Item:
                Card2pb.Item item = GameInfoDatabase.FindItem(reward.object_id);
                if (item != null)
                {
                    riItem = new RewardInfo1(item.image, null, null, reward.object_num);
                }
                break;
            case RewardType.UserExp:
                riItem = new RewardInfo1(null, null, "zhanli_exp", reward.object_num);
                break;
            case RewardType.Gold:
                riItem = new RewardInfo1(null, string.Empty, "normalgold_icon", reward.object_num);
                break;
            case RewardType.Gem:
                riItem = new RewardInfo1(null, null, "main_icon_zs", reward.object_num);
                break;
            case RewardType.ActionPoint:
                riItem = new RewardInfo1(null, null, "main_icon_tl", reward.object_num);
                break;
        }
        return riItem;
    }
    protected void Goto(GotoType type)
	{
        // Defaults to closing the mission panel after navigation; only the migration case turns
        // this off.
        destorySelf = true;
        // Runs before the switch, whose branches choose between the level-select scene and the
        // main menu by reading mIsInStateMainMenu.
        IsInStateMainMenu ();
        
        switch(type)
        {
            case GotoType.Stage:
            case GotoType.UserLevel:
            case GotoType.HeroStage:
			case GotoType.StagePerfect:
                GotoStage(this.mMissionInfo.conditions);
                break;
            case GotoType.HeroCollection:
            case GotoType.StoneCollection:
                if (!mIsInStateMainMenu)
                {
                    StateLevelSelectScene.share.toDrawCard();
                }
                else
                {
                    if (StateMainMenu.share != null)
                        StateMainMenu.share.ToDrawCard();
                }
                break;
            case GotoType.HeroUpgradeColor:
                GotoHeroColor ();
                break;
            case GotoType.HeroUpgradeStar:
                GotoHeroStar();
                break;
            case GotoType.VIP:
                GotoVIP();
                break;
            case GotoType.Intimacy:
                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.ToFriend();
                    }
                    else
                    {
                        StateMainMenu.share.ToFriend();
                    }
               
                break;
            // While gem enchasing is locked, this only shows a floating hint naming the stage that
            // unlocks it, yet the mission panel is still destroyed afterwards.
            case GotoType.jewcombine:
                if (!UnlockHelper.EquipEnchaseUnlock())
                {
                    StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(GameInfoDatabase.gameinfoConfig.equipJewelConfig.unlock_story_id);
                    FloatTextBox.Create(StateManager.share.ngui_2d_root, string.Format(MLString.stage_complete_open, info.StageNumber));
                   
                }
                else
                {
                    
                    if (!mIsInStateMainMenu)
                    {
                        StateLevelSelectScene.share.Equip();
                    }
                    else
                    {
                        StateMainMenu.share.ToEquipNew();
                    }
                }
                break;
            case GotoType.skillup:
               if (!mIsInStateMainMenu)
                {
                    StateLevelSelectScene.share.ToheroSkillUp();
                }
                else
                {
                    StateMainMenu.share.ToHero();
                    // The skill tab is opened only if the hero screen exists and the current card
                    // data is not fake.
                    if (StateHero.share != null &&
                        !GameRuntimeData.currentUserCardData.isFakeData)
                    {
                        StateHero.share.ToHeroSkill();
                        StateHero.share.OnToggleSkill();
                        if (StateHeroSkill.share != null)
                        {
                            StateHeroSkill.share.ToHeroTab(null);
                        }
                    }
                }
				break;
			case GotoType.MigrationData:
				// Opens on top of the mission panel, so that panel must stay alive.
				WidgetStateMigrationData.Create(WidgetStateMission.share, null,null);
				destorySelf = false;
				break;
				
        }
        // Types with no case, such as Null, navigate nowhere but still close the panel here.
        if (destorySelf) WidgetStateMission.share.DestroyMe ();
	}
    /// <summary>
    /// Switches the hero screen to its skill tab, and does nothing if that screen does not exist.
    /// </summary>
    private void OntoggleHeroSkill()
    {
        if (StateHero.share != null)
        {
            StateHero.share.ToHeroSkill();
            StateHero.share.OnToggleSkill();
        }
    }

    /// <summary>
    /// Switches the hero screen to its upgrade tab, and does nothing if that screen does not exist.
    /// </summary>
    private void OntoggleHeroUpgrade()
    {
        if (StateHero.share != null)
        {
            StateHero.share.ToHeroUpgrade();
            StateHero.share.OnToggleUpgrade();
        }
    }

    /// <summary>
    /// Claiming takes priority over navigation: once complete, the task's type is ignored.
    /// </summary>
    private void OnBtnAction(GameObject go) {
		if (this.mComplete) {
			this.RequestGetReward();
		}
		else {
			this.Goto((GotoType)this.mMissionInfo.type);
		}
	}
	
	private void RequestGetReward() {
		// Called before the request is sent; the callback later compares the user's level with the
		// panel's LastUserLevel to detect a level-up caused by the reward.
		WidgetStateMission.share.NoteUserInfo();
		RewardShow.NoteOwnRewardCard(mMissionInfo.reward_id);
		
		Card2pb.ActRewardRequest requestData = new Card2pb.ActRewardRequest();
		// The server identifies the task by the progress record's task_id, not by the task
		// definition.
		requestData.id = this.mMissionIndex.task_id;

		WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.ActRewardRequest, Card2pb.ActRewardResponse>(WWWURL.GrowReward, requestData, this.RequestGetAchieveRewardCallback, true, true, 100f);
	}

	protected void RequestGetAchieveRewardCallback(Card2pb.ActRewardResponse response) {
        // A null response or a failed status check stops here, so no reward is shown and no list
        // is refreshed.
        if (response == null) { Logger.Out(this.GetType(), LogLevel.DEBUG, "ActRewardResponse response is null", null); return; }
        if (!CheckNetWork(response.status))
            return;

		System.Action callback = null;
		// A level-up popup is queued as the reward window's callback, so it appears after the
		// reward is shown, using the level and action points noted before the request.
		if (GameRuntimeData.userinfo.level > (WidgetStateMission.share).LastUserLevel) {
			callback = () => {
				PlayerLevelUp.Create ((WidgetStateMission.share).LastUserLevel, (WidgetStateMission.share).LastActionPoint, null);
			};
		}
		ShowReward (callback);
		//主界面信息刷新.
		StateMainStage.share.UpdateTopBar();
	}
	
	/// <summary>
	/// Opens the reward window for the task's reward_id, then rebuilds the achievement list and
	/// completion hint, since the claimed task's state has changed.
	/// </summary>
	protected override void ShowReward(System.Action callback=null,Card2pb.RandReward aReward=null){
		RewardShow.Create(WidgetStateMission.share.uiroot).Init(this.mMissionInfo.reward_id, callback);
		WidgetStateMission.share.UpdateAchievementItemList ();
        //是否需要刷新按钮的状态
        WidgetStateMission.share.ShowAchievementCompleteHint();
        // Notifies the owner of the claim last, after the panel is refreshed.
        if (this.selectItemAction != null)
            this.selectItemAction();
	}
}
