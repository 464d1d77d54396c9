/*
 * Stage info panel for main story stages, built on WidgetStateStageInfo. Create builds it through
 * CreateWidget, and when no scene state or parent is given it uses StateManager.share and its NGUI
 * root. CreateUI wires the sweep button and the star-requirement panel, UpdateBaseUI fills in the
 * three star conditions, and SetBtn decides whether sweeping is possible and, for limited stages,
 * shows the attempts left. SetChallengeTime loads the stage's per-stage record into m_zhixianInfo,
 * works out the remaining attempts, and binds the fight and sweep buttons either to their normal
 * handlers or to OnReset when none are left. OnReset picks one of two reset flows. Both read
 * m_zhixianInfo, check the VIP limits, the cost and the gem balance, confirm with the player, send
 * a resetElite request, and on success call back into SetChallengeTime.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;

public class WidgetStateStageInfo_Main : WidgetStateStageInfo
{
    private UISprite mBtnSweepLockIcon;    

    private int mStarCount;

    private GameObject passrequirepanel;
	private ZhiXian m_zhixianInfo = null;
	private UISprite mBtnFightBg;
	
    public static WidgetStateStageInfo_Main Create( GameObject parentObj
                                                  , System.Action changeFormationAct = null
                                                  , SceneState state = null
                                                  , object input = null
                                                  , System.Action<int> callback = null
                                                  , int RewardMissionTaskId = 0)
    {
        SceneState cState = (state == null) ? StateManager.share : state;
        GameObject cParentObj = (parentObj == null) ? StateManager.share.ngui_2d_root : parentObj;
        WidgetStateStageInfo_Main mInstance = CreateWidget<WidgetStateStageInfo_Main>(cState, cParentObj, input, callback);
        mInstance.mChangeFormationAct = changeFormationAct;

        return mInstance;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnUpdate()
    {
    }

	static System.Action bcb; 
	static System.Action bcc; 
	static System.Action bcd; 

	private int mLeftChallengeTime = -1;

    protected class PassRequire
    {
        public UILabel mRequire;
        public GameObject mOverFlag;
        public UISprite mFinishLabel;
    }

    /// <summary>
    /// Three requirement slots, matching the Label_0 to Label_2 widgets and the diff_grow_star_1 to
    /// diff_grow_star_3 condition ids.
    /// </summary>
    private PassRequire[] mPassRequire = new PassRequire[3];

    protected UISprite[] mStars = new UISprite[3];

    protected override void CreateUI()
    {
        base.CreateUI();
		
        int i = 0;

        GenericHelper.NGUIOnClickSound(mBtnSweep, OnBtnSweep, string.Empty);
        // The requirement panel starts open. The mask closes it and the star border opens it
        // again.
        passrequirepanel = GenericHelper.FindChildByName(mUIRoot, "PassRequire", true);
        passrequirepanel.SetActive(true);
        GameObject  startborder = GenericHelper.FindChildByName(mUIRoot, "StarBorder", true);
        GenericHelper.NGUIOnClickSound(startborder, OnBtnShowStar, string.Empty);

        GameObject panelmask = GenericHelper.FindChildByName(passrequirepanel, "PanelMask", true);
        GenericHelper.NGUIOnClickSound(panelmask, OnBtnMask, string.Empty);
        for (i = 0; i < 3; ++i)
        {
            mPassRequire[i] = new PassRequire();
            mPassRequire[i].mRequire = GenericHelper.FindChildWidgetByName<UILabel>(mPassRequireObj, "Label_" + i, true);
            mPassRequire[i].mFinishLabel = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Label_Complish_" + i, true);
        }

        mBtnSweepLockIcon = GenericHelper.FindChildWidgetByName<UISprite>(mBtnSweep, "lockIcon", true);

        mLabelNoRequire.gameObject.SetActive(false);

        mLeftTime.gameObject.SetActive(false);

        m_difficultSelectObj.SetActive(false);

		mBtnFightBg	= GenericHelper.FindChildWidgetByName<UISprite>(mBtnFight, "background", false);
    }

    void OnBtnMask(GameObject go)
    {
        passrequirepanel.SetActive(false);
    }

    void OnBtnShowStar(GameObject go)
    {
        passrequirepanel.SetActive(true);
    }
    void CaculateStars()
    {
        UserStory pu = GameRuntimeData.FindUserStory(1);
    }

    protected override void UpdateBaseUI()
    {
        base.UpdateBaseUI();
        SetStarRequire();
        GameObject  startborder = GenericHelper.FindChildByName(mUIRoot, "StarBorder", true);
        // Stages of type passing_ hide the star border, and no line here shows it again.
        if (mStageInfo.StoryStage.battle_type == (int)StageType.passing_)
        {
            startborder.SetActive(false);
        }
    }

    protected override void CloseUI()
    {
        DestroyMe();
    }

    void OnBtnSweep(GameObject go)
    {
        // Sweeping needs a passed stage and a player level of at least 10, the same conditions
        // SetBtn uses to enable the sweep UI.
        if (!mStageInfo.IsPass || GameRuntimeData.userinfo.level < 10)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.stage_info_main_sweep_unlock);
            return;
        }
        mStarCount = !mStageInfo.IsPass ? 0 : mStageInfo.UserStory.score;
        // OnSweepEnd is passed as the completion callback, so attempt counts refresh after a
        // sweep.
        WidgetStateSweepChoice.Create(mUIRoot, this, mStageInfo, OnSweepEnd);
        GameRuntimeData.currentInstanceStageId = -1;
    }

    void OnSweepEnd(int n)
    {
        // Uses the same stage conditions SetBtn uses to show the attempts-left label, so only
        // stages that display a count refresh it.
        if (mStageInfo.StoryStage.battle_type == (int)StageType.hero_)
        {
            SetChallengeTime();
        }
        if(mStageInfo.StoryStage.is_challenge == 9 || mStageInfo.StoryStage.is_challenge == 10)
        {
            SetChallengeTime();
        }

    }

    /// <summary>
    /// Fills one requirement slot. Isshow false hides its label. An unknown condition id shows the
    /// "no condition" text. Otherwise the slot shows the condition's description, and it turns
    /// green with its finish icon shown when the user's star_condition list contains that
    /// condition.
    /// </summary>
    void SetStarRequire(int index, int conditionId, bool Isshow = true)
    {
        if (Isshow == false)
        {
            mPassRequire[index].mRequire.gameObject.SetActive(false);
            return;
        }
        StoryStarup starupconfig = GameInfoDatabase.FindStarup(conditionId);
        if (starupconfig == null)
        {
            mPassRequire[index].mRequire.text = MLString.WuTongGuanTiaoJian;
            return;
        }

        bool yes = false;
        if (mStageInfo.UserStory != null && mStageInfo.UserStory.star_condition != null)
        {
            yes = mStageInfo.UserStory.star_condition.Contains(starupconfig.id);
        }

        mPassRequire[index].mRequire.text = starupconfig.desc();
        if (yes)
        {
            mPassRequire[index].mRequire.color = Color.green;
            mPassRequire[index].mFinishLabel.gameObject.SetActive(true);
        }
        else
        {
            mPassRequire[index].mFinishLabel.gameObject.SetActive(false);
        }
    }

    void SetStarRequire()
    {
        SetStarRequire(0, mStageInfo.StoryStage.diff_grow_star_1);
        // Stages of type passing_ show only the first condition and hide the other two.
        if (mStageInfo.StoryStage.battle_type == (int)StageType.passing_)
        {
            SetStarRequire(1, mStageInfo.StoryStage.diff_grow_star_2, false);
            SetStarRequire(2, mStageInfo.StoryStage.diff_grow_star_3, false);
        }
        else
        {
            SetStarRequire(1, mStageInfo.StoryStage.diff_grow_star_2);
            SetStarRequire(2, mStageInfo.StoryStage.diff_grow_star_3);
        }
    }

    protected override void SetBtn()
    {
        base.SetBtn();

        // An unpassed stage counts as 0 stars, and a passed one takes the stored score.
        mStarCount = !mStageInfo.IsPass ? 0 : mStageInfo.UserStory.score;

        if (!mStageInfo.IsPass)
        {
            SetSaodangAbleUI(false);
        }
        else if (GameRuntimeData.userinfo.level < 10)
        {
            SetSaodangAbleUI(false);
        }
        else
        {
            SetSaodangAbleUI(true);
        }

        // These stages have a daily attempt limit, so the count label is shown and filled in.
        if(mStageInfo.StoryStage.battle_type == (int)StageType.hero_ || mStageInfo.StoryStage.is_challenge == 9 || mStageInfo.StoryStage.is_challenge == 10)
        {
            mLeftTime.gameObject.SetActive(true);
            SetChallengeTime();
        }
    }

    void OnReset(GameObject go)
    {

		// Difficulty values 1 and 2 use RestHardTime, and any other value uses
		// ResetEliteChallengeTime. In every case the callback refreshes the count once the server
		// confirms the reset.
		if(StateStageSelect.InHardDiff == 2)
		{
			RestHardTime(mStageInfo, delegate() {
                SetChallengeTime();
			});	        
		}
		else if(StateStageSelect.InHardDiff == 1)
		{
			RestHardTime(mStageInfo, delegate() {
                SetChallengeTime();
			});	
		}
		else
		{
	        ResetEliteChallengeTime(mStageInfo,delegate() {
                SetChallengeTime();
	        });
		}

    }

    void SetChallengeTime()
    {
        int tryTime = 0;
        // Per-stage record for this chapter and stage. When there is none, the used attempts count
        // as 0.
        m_zhixianInfo = GameRuntimeData.FindUserZhiXian(mStageInfo.StoryStage.chapter_id, mStageInfo.StoryStage.stage_id);
        if (m_zhixianInfo != null)
        {
            tryTime = m_zhixianInfo.times;
        }

        int maxtime= 0;
        // Values 9 and 10 take their limit from the stage's own challenge_time, and every other
        // stage uses the global elite daily limit.
        switch (mStageInfo.StoryStage.is_challenge)
        {
            case 9:
                maxtime = mStageInfo.StoryStage.challenge_time;
                break;
            case 10:
                maxtime = mStageInfo.StoryStage.challenge_time;
                break;
            default:
                maxtime = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes;
                break;
        }
        mLeftChallengeTime = maxtime - tryTime;
        // Example: a limit of 5 with 5 attempts used leaves 0, so both buttons go to OnReset. With
        // 3 used, 2 are left and the normal handlers are bound.
        if (mLeftChallengeTime <= 0)
        {
            GenericHelper.NGUIOnClickSound(mBtnFight, OnReset, string.Empty);
			GenericHelper.NGUIOnClickSound(mBtnSweep, OnReset, string.Empty);
        }
        else 
        {
            GenericHelper.NGUIOnClickSound(mBtnFight, OnBtnFight, string.Empty);
			GenericHelper.NGUIOnClickSound(mBtnSweep, OnBtnSweep, string.Empty);
        }
        // The NGUI colour tag applies to the "/max" part only, e.g. "2[FEFACD]/5".
        mLeftTime.text = string.Format("{0}[FEFACD]/{1}", mLeftChallengeTime, maxtime);
    }

    public void RestHardTime(StageInfo stageInfo, System.Action callback = null)
    {
		// m_zhixianInfo is the record SetChallengeTime loaded. OnReset is bound only from there,
		// so the record is already set when this runs.
		int resettimes = m_zhixianInfo.reset;
        int maxResetTimes = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].reset_diff_story;
		// The VIP limit checks apply only when the enable_vip setting is non-zero. A VIP level
		// allowing fewer than 1 reset offers the recharge screen, and reaching the limit shows a
		// warning box.
		if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip != 0)
		{
			if(maxResetTimes < 1)
			{
				MessageBoxMgr.instance.PopDialog(MLString.Text00141, MLString.qubuzuan, () =>
	            {
	                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true , null, null, false);
					return;
	            });
				return;
			}
			else
			{
				if( resettimes >= maxResetTimes)
				{
			        WarningBoxData m_inputData = new WarningBoxData();
					m_inputData.head = MLString.Text00143;
			        m_inputData.body = string.Format(MLString.Text00143, resettimes, maxResetTimes);
			        m_inputData.Button1String = MLString.Text_QueDing;
			        TStateWarningBox.Create(m_inputData, null);
					return ;
				}
			}
			
		}

        // The cost row is looked up by how many resets are already done, so successive resets can
        // cost different amounts.
        ShopRefresh shopRefersh = GameInfoDatabase.FindRefreshShop(11, resettimes);
        int cost = shopRefersh.spendnumber;
        string unit = MLString.Text00007;
        switch (shopRefersh.spendtype)
        {
            // Picks the currency text shown in the prompt, and unknown spend types keep the
            // default text.
            case 1:
                unit = ":jq";
                break;
            case 2:
                unit = ":zs";
                break;
            case 3:
                unit = MLString.Text00144;
                break;
            case 4:
                unit = MLString.Text00015;
                break;
            case 5:
                unit = MLString.Text00017;
                break;
        }

        // The balance is checked only when the cost is paid in gems (spend type 2). A shortfall
        // offers the recharge screen instead of the confirm prompt.
        if (shopRefersh.spendtype == 2 && GameRuntimeData.userinfo.gem < cost)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, () => 
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
            });
            return;
        }

		string leftresetstring = MLString.Text00145;
		int alreadyresettime = m_zhixianInfo.times;
		// The remaining-attempts text is used only when the result is positive, and otherwise the
		// default text stays.
		int leftResetTimes = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes - alreadyresettime;
		if (leftResetTimes > 0)
		{
			leftresetstring = string.Format(MLString.Text00146, leftResetTimes);
		}

        // The combined text is formatted with the cost and the currency text as its arguments.
        // Only confirming the dialog sends the request.
        MessageBoxMgr.instance.PopDialog(string.Format(leftresetstring + MLString.Text00147, cost, unit),() => 
        {
        ResetEliteRequest req = new ResetEliteRequest();
        req.storyid = mStageInfo.StoryStage.id;
		// A null response is logged, and a failed status shows a warning. The callback runs only
		// on success.
		WWWRequest request = WWWRequestHelper.SendRequest2<ResetEliteRequest, PublicResponse>(WWWURL.resetElite, req, (PublicResponse response) =>
        {
            if (response == null)
            {
                Logger.Out("ResetEliteChallengeTime ResetEliteRequest response is null", LogLevel.ERROR);
                return;
            }
            if (!response.status)
            {
				WarningBoxData m_inputData = new WarningBoxData();
				m_inputData.body = MLString.Text00148;
                TStateWarningBox.Create(m_inputData, null);
                return;
            }
            if (callback != null)
            {
                callback();
            }
            // Gem spend is reported to the analytics helper only on the fenvevia third-party build.
            if (Config.Get().ThirdParty == ThirdPartyType.fenvevia && shopRefersh.spendtype == 2)
            {
                // Gem spending is reported only for the matching third-party build type, and only
                // after the server has confirmed the reset.
                int tmpcost = cost;
                UniCloudHelper.trackconsumecoin(MLString.Text00007,tmpcost, "consume_coin", "consume_coin");
            }
        });
        });


    }

    /// <summary>
    /// Same reset flow as RestHardTime, but it takes the limit from the VIP reset_elite_story
    /// value. A VIP level allowing fewer than 1 reset shows a warning box instead of offering
    /// recharge, and the confirm prompt puts a line break between its two parts.
    /// </summary>
    public void ResetEliteChallengeTime(StageInfo stageInfo, System.Action callback = null)
    {

        int resettimes = m_zhixianInfo.reset;
        int maxResetTimes = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].reset_elite_story;

        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip != 0)
        {
            if (maxResetTimes < 1)
            {
                WarningBoxData m_inputData = new WarningBoxData();
                m_inputData.head = MLString.Text00143;
                m_inputData.body = string.Format(MLString.Text00143, resettimes, maxResetTimes);
                m_inputData.Button1String = MLString.Text_QueDing;
                TStateWarningBox.Create(m_inputData, null);
                return;
            }
            else
            {
                if (resettimes >= maxResetTimes)
                {
                    WarningBoxData m_inputData = new WarningBoxData();
                    m_inputData.body = string.Format(MLString.Text00143, resettimes, maxResetTimes);
                    m_inputData.Button1String = MLString.Text_QueDing;
                    TStateWarningBox.Create(m_inputData, null);
                    return;
                }
            }
        }

        // The cost again depends on the resets already done, and spend type 2 is paid in gems and
        // checked against the balance below.
        ShopRefresh shopRefersh = GameInfoDatabase.FindRefreshShop(11, resettimes);
        int cost = shopRefersh.spendnumber;
        string unit = MLString.Text00007;
        switch (shopRefersh.spendtype)
        {
            case 1:
                unit = ":jq";
                break;
            case 2:
                unit = ":zs";
                break;
            case 3:
                unit = MLString.Text00144;
                break;
            case 4:
                unit = MLString.Text00015;
                break;
            case 5:
                unit = MLString.Text00017;
                break;
        }

        if (shopRefersh.spendtype == 2 && GameRuntimeData.userinfo.gem < cost)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, null, false);
            });
            return;
        }

        string leftresetstring = MLString.Text00145;
		int alreadyresettime = m_zhixianInfo.times;
		int leftResetTimes = GameInfoDatabase.gameinfoConfig.baseConfig.eliteStoryMaxDailyTimes - alreadyresettime;
		if (leftResetTimes > 0)
		{
			leftresetstring = string.Format(MLString.Text00146, leftResetTimes);
		}

        MessageBoxMgr.instance.PopDialog(string.Format(leftresetstring + "\n" + MLString.Text00147, cost, unit), () =>
        {
            ResetEliteRequest req = new ResetEliteRequest();
            req.storyid = mStageInfo.StoryStage.id;
            // The story id comes from the panel's current stage. A null response is logged, a
            // failed status warns, and success runs the callback before the gem-spend report.
            WWWRequest request = WWWRequestHelper.SendRequest2<ResetEliteRequest, PublicResponse>(WWWURL.resetElite, req, (PublicResponse response) =>
            {
                if (response == null)
                {
                    Logger.Out("ResetEliteChallengeTime ResetEliteRequest response is null", LogLevel.ERROR);
                    return;
                }
                if (!response.status)
                {
                    WarningBoxData m_inputData = new WarningBoxData();
                    m_inputData.body = MLString.Text00148;
                    TStateWarningBox.Create(m_inputData, null);
                    return;
                }
                if (callback != null)
                {
                    callback();
                }
                if (Config.Get().ThirdParty == ThirdPartyType.fenvevia && shopRefersh.spendtype == 2)
                {
                    int tmpcost = cost;
                    UniCloudHelper.trackconsumecoin(MLString.Text00007, tmpcost, "consume_coin", "consume_coin");
                }
            });
        });
    }
}
