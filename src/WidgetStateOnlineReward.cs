/*
 * Shows an online-time reward screen where the player claims timed rewards one at a time from the
 * first of operations 152, 241 and 242 that exists. On open, InitUI picks either a Receivable
 * entry, which makes the claim button usable, or the first entry with status 2, whose countdown
 * OnUpdate advances each frame until it turns claimable. A claim sends the entry's index to
 * getOperReward, and the callback passed with the reward popup reruns InitUI to move to the next
 * entry. The static isShow and ShowCDTime read the same operation without an open instance and
 * share the cached curOperation and the isShowing and getReward flags.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetStateOnlineReward : WidgetState
{
	private static WidgetStateOnlineReward mShare;
	/// <summary>
	/// Static, so it outlives a single screen and is shared with isShow and ShowCDTime; isShow
	/// looks it up only when it is null, while ShowCDTime and InitUI look it up again on every
	/// call.
	/// </summary>
	private static Operation curOperation;

    /// <summary>
    /// Set by ShowCDTime: true when the text it returned is the claim text.
    /// </summary>
    public static bool getReward = false;

    /// <summary>
    /// Starts true; once isShow sets it false, isShow and ShowCDTime return early without reading
    /// the operation again.
    /// </summary>
    public static bool isShowing = true;

    private CommonTip mTip;

	public static WidgetStateOnlineReward Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null, bool isBackKey=false)
	{
		mShare = CreateWidget<WidgetStateOnlineReward>(state_parent, ui_parent, data, action_destroy_me);
		if (isBackKey)
		{
			WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
		}
        return mShare;
	}

    public static WidgetStateOnlineReward share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// isCanGetReward gates the claim button, isNeedUpdate keeps OnUpdate counting down, and
    /// targetReward is the entry being shown and sent on claim.
    /// </summary>
    private bool isCanGetReward;
    private bool isNeedUpdate;
    private Card2pb.RewardInfo targetReward;

    public override void OnEnter()
    {
        CreateUI();
        InitUI();

    }

    private ui_online_reward ui;
    private void CreateUI()
    {
        CreateUIRoot("ui_new/ui_online_reward");
        ui = uiroot.GetComponent<ui_online_reward>();
        ui.label_getreward.text = MLString.label_OnLinegetreward;
        // Falls back through operations 152, 241 and 242 in that order, keeping one already
        // cached; the title texture is loaded from activity/ plus the image name when the
        // operation has one.
        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(152);
        }
        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(241);
        }
        if (curOperation == null)
        {

            curOperation = GameRuntimeData.FindOperationById(242);

        
    	}
        if (curOperation != null && !string.IsNullOrEmpty(curOperation.img))
        {
            string activityPath = string.Format("activity/{0}", curOperation.img);
            ui.texture_title.mainTexture = ResManager.LoadTexture(activityPath);
        }
        // Only three slots exist, so reward details after the third are not displayed.
        rewardGos = new GameObject[] {
            ui.pgo_reward_1,ui.pgo_reward_2,ui.pgo_reward_3
        };
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_getreward.gameObject, OnBtnGetReward);
    }
    private GameObject[] rewardGos;
    /// <summary>
    /// A slot is shown only when the converted list has a non-null entry at that index, then filled
    /// with icon, count, collider and a press handler for the tip. Example: two details turn on
    /// slots 1 and 2 and hide slot 3.
    /// </summary>
    private void UpdateReward(Card2pb.RewardInfo rewardInfo)
    {
        RandReward info = rewardInfo.reward;
        List<RandRewardDetail> rInfoList = RewardUtils.Convert(rewardInfo.reward);
        for (int i = 0; i < rewardGos.Length; i++)
            rewardGos[i].SetActive(i < rInfoList.Count && rInfoList[i] != null);
        for (int i = 0; i < rInfoList.Count && i < rewardGos.Length; i++)
        {
            if (rInfoList[i] != null)
            {
                RewardInfo rI = new RewardInfo(rInfoList[i]);

                Icons icons = Icons.Get(rewardGos[i]);
                icons.Init(rI);
                icons.ShowObjectNum();
				icons.EnableCollider();
                UIEventListener.Get(rewardGos[i]).onPress = OnImageTips;
            }
        }
    }

    /// <summary>
    /// Makes rewardInfo the claimable target: clears the countdown label and stops OnUpdate from
    /// counting.
    /// </summary>
    private void GetReward(Card2pb.RewardInfo rewardInfo)
    {
        targetReward = rewardInfo;
        ui.label_cooldown.text = string.Empty;
        isCanGetReward = true;
        isNeedUpdate = false;
        this.UpdateReward(rewardInfo);
    }

	/// <summary>
	/// Returns false when no operation is found or every reward_info entry has the Received status.
	/// Example: with 3 entries all Received it returns false; with 2 of 3 Received it returns true.
	/// </summary>
	public static bool isShow()
	{
        if (isShowing==false)
            return isShowing;
        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(152);
        }

        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(241);
        }

        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(242);
        }

        isShowing = true;

        if (curOperation != null)
        {
            List<Card2pb.RewardInfo> rewards = curOperation.reward_info;
            List<Card2pb.RewardInfo> AllIsGetReward = rewards.FindAll(s => s.status == (int)HuodongItem.ReceiveStatus.Received);
            if (AllIsGetReward != null)
            {
                if (AllIsGetReward.Count == rewards.Count)
                {
                    isShowing = false;
                }
            }
        }
        else
        {
            isShowing = false;
        }
        return isShowing;
    }

    /// <summary>
    /// Returns the claim text when an entry is Receivable or the first status-2 entry's time has
    /// passed, the remaining time until current_times + times while it is still waiting, and an
    /// empty string otherwise. Example: current_times 1000, times 600 and server time 1500 give the
    /// time left until 1600; at 1600 the claim text is returned.
    /// </summary>
    public static string ShowCDTime()
    {
        if (isShowing==false)
        {
            getReward = false;
			return string.Empty;
		}

		// Unlike isShow, this looks the operation up again on every call and replaces the cached
		// one.
		curOperation = GameRuntimeData.FindOperationById(152);

		if (curOperation == null)
		{
			curOperation = GameRuntimeData.FindOperationById(241);
		}

		if (curOperation == null)
		{
			curOperation = GameRuntimeData.FindOperationById(242);
		}

        string str = string.Empty;

        getReward = false;

        if (curOperation != null)
        {

            List<Card2pb.RewardInfo> rewards = curOperation.reward_info;
            Card2pb.RewardInfo reward = rewards.Find(s => s.status == (int)HuodongItem.ReceiveStatus.Receivable);
            if (reward != null)
            {
                str = MLString.onlineRewardGet;
                getReward = true;
            }
            else
            {
                List<Card2pb.RewardInfo> listReward = rewards.FindAll(s => s.status == 2);
                if (listReward != null && listReward.Count > 0)
                {
                    Card2pb.RewardInfo rewards2 = listReward[0];
                    if (rewards2 != null)
                    {
                        if (GameRuntimeData.userinfo.now_server_time >= rewards2.current_times + rewards2.times)
                        {
                            str = MLString.onlineRewardGet;
                            getReward = true;
                        }
                        else
                        {
                            str = MyTime.GetRemainingTime(rewards2.current_times + rewards2.times);
                            getReward = false;
                        }
                    }
                }
                else if (listReward == null || listReward.Count == 0)
                {
                    str = string.Empty;
                    getReward = false;
                }
                else
                {
                    str = string.Empty;
                    getReward = false;
                }
            }
		}
		else
		{
			str = string.Empty;
            getReward = false;
        }

        return str;
    }

    private void InitUI()
    {
        isCanGetReward = false;
        isNeedUpdate = false;
        curOperation = GameRuntimeData.FindOperationById(152);
        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(241);
        }

        if (curOperation == null)
        {
            curOperation = GameRuntimeData.FindOperationById(242);
        }
        if (curOperation != null)
        {
            List<Card2pb.RewardInfo> rewards = curOperation.reward_info;
            Card2pb.RewardInfo reward = rewards.Find(s => s.status == (int)HuodongItem.ReceiveStatus.Receivable);
            if (reward != null)
            {
                GetReward(reward);
            }
            else
            {
                // With nothing Receivable, the first status-2 entry is the next timed reward:
                // claimable now if its time has passed, otherwise shown with the claim button
                // hidden and a countdown started.
                List<Card2pb.RewardInfo> listReward = rewards.FindAll(s => s.status == 2);
                if (listReward != null && listReward.Count > 0)
                {
                    Card2pb.RewardInfo rewards2 = listReward[0];
                    if (rewards2 != null)
                    {
                        if (GameRuntimeData.userinfo.now_server_time >= rewards2.current_times + rewards2.times)
                        {
                            GetReward(rewards2);
                        }
                        else
                        {
                            isCanGetReward = false;
                            isNeedUpdate = true;
                            this.UpdateReward(rewards2);
                            targetReward = rewards2;
                            ui.btn_getreward.gameObject.SetActive(false);
                        }
                    }
                }
                else if (listReward == null || listReward.Count == 0)
                {
                    // With no status-2 entries left, a floating message is shown and the widget
                    // closes itself.
                    isCanGetReward = false;
                    isNeedUpdate = false;
                    FloatTextBox.Create(MLString.onlineRewardAll);
                    DestroyMe();
                    ui.pgo_reward_1.SetActive(false);
                    ui.pgo_reward_2.SetActive(false);
                    ui.pgo_reward_3.SetActive(false);
                    ui.btn_getreward.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            ui.pgo_reward_1.SetActive(false);
            ui.pgo_reward_2.SetActive(false);
            ui.pgo_reward_3.SetActive(false);
            ui.btn_getreward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// reward_key is targetReward's position in the operation's reward_info, matched by reference,
    /// and stays 0 when targetReward is null. Nothing is sent while isCanGetReward is false, which
    /// covers the countdown phase, and a response with a false status shows nothing.
    /// </summary>
    private void OnBtnGetReward(GameObject go)
    {
        if (isCanGetReward)
        {
            int  index = 0;
            if (targetReward != null)
            {
                index = curOperation.reward_info.FindIndex(s => s == targetReward);
            }
            GetOperRewardRequest refreshData = new GetOperRewardRequest();
            refreshData.id = curOperation.id;
            refreshData.reward_key = index;
            WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getOperReward, refreshData, response =>
            {
                if (response.status)
                {
                    RewardShow rewardShow = RewardShow.Create(share.uiroot);
                    rewardShow.Init(response.reward, () => InitUI());
                }
            }, true, true, 100f);
        }

    }

    private void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }

	/// <summary>
	/// Unity's per-frame Update drives OnUpdate, so the countdown advances while the widget is
	/// active.
	/// </summary>
	void Update()
	{
		OnUpdate();
	}

    /// <summary>
    /// While counting down, shows the time left until current_times + times; once the server time
    /// reaches it, clears the label, shows the claim button, enables claiming and stops counting.
    /// </summary>
    public override void OnUpdate()
    {
        if (isNeedUpdate)
        {
            if (GameRuntimeData.userinfo.now_server_time < targetReward.current_times + targetReward.times)
            {
                ui.label_cooldown.text = string.Format(MLString.onlineRewardHaveReward, MyTime.GetRemainingTime(targetReward.current_times + targetReward.times));
            }
            else
            {
                ui.label_cooldown.text = string.Empty;
                isNeedUpdate = false;
                ui.btn_getreward.gameObject.SetActive(true);
                isCanGetReward = true;
            }
        }

    }

    /// <summary>
    /// Pressing a reward icon shows its tip and releasing it hides the tip.
    /// </summary>
    private void OnImageTips(GameObject go, bool ispressed)
    {
        if (ispressed)
            ShowTip(Icons.Get(go).RewardInfo);
        else
            HideTip();
    }

    /// <summary>
    /// Creates the CommonTip on first use and reuses it afterwards; HideTip only deactivates it.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null) return;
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
        {
            mTip.gameObject.SetActive(false);
        }
    }
}
