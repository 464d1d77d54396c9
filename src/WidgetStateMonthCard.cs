/*
 * Shows the month-card screen, which offers two purchasable cards tracked by the user's
 * month_ticket and lifelong_ticket counts, and lets the player buy them or claim their daily
 * reward. OnEnter builds the view, fills it through UpdateUI and then wires the buttons. UpdateUI
 * reads operation 97, the products of type 1 and 2 and activities 8 and 13, and keeps them in
 * fields that the button handlers read later. Claims go to the server through ActReward and
 * purchases through Store.Buy, and both success paths rerun UpdateUI. The static HasReward and
 * IsEnable read only GameRuntimeData, so they work without an open instance.
 */
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using UnityEngine;

public class WidgetStateMonthCard : WidgetState
{
	/// <summary>
	/// Last instance made by Create, exposed through share; each Create call replaces it.
	/// </summary>
	private static WidgetStateMonthCard mShare;

	protected ui_month_card ui;

	/// <summary>
	/// Products of type 1 and type 2 picked by getUserProduct in UpdateUI; OnBtnDiamond buys the
	/// first and OnBtnCall buys the second.
	/// </summary>
	private UserProduct diamond_up;
	private UserProduct call_up;

	/// <summary>
	/// Replaced on each UpdateUI by the lookup of operation 97, so after the first refresh it may
	/// be null instead of the initial empty instance.
	/// </summary>
	private Operation monthOpt = new Operation();

	public static WidgetStateMonthCard Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null, bool isBackKey=false)
	{
		// mShare has to be assigned before the back-key hookup below, because share returns
		// mShare.
		mShare = CreateWidget<WidgetStateMonthCard>(state_parent, ui_parent, data, action_destroy_me);
		if (isBackKey)
		{
			WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
		}
        return mShare;
	}

	public static WidgetStateMonthCard share
	{
		get
		{
			return mShare;
		}
	}

	/// <summary>
	/// Activities 8 and 13 from the user's activity list, refreshed by UpdateUI; null when the list
	/// has no such entry, and the button handlers branch on that.
	/// </summary>
	private Activity diamondActivity;
	private Activity lifetimeActivity;

	private void CreateUI()
	{
		CreateUIRoot("ui_new/ui_month_card");
		ui = uiroot.GetComponent<ui_month_card>();
	}

	public override void OnEnter()
	{
		// UpdateUI runs before InitUI so the labels are filled before the buttons are wired; both
		// need the ui reference that CreateUI sets.
		CreateUI();
		UpdateUI();
		InitUI();
	}

	private void InitUI()
	{
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_diamond.gameObject, OnBtnDiamond);
		GenericHelper.NGUIOnClickSound(ui.btn_call.gameObject, OnBtnCall);
		GenericHelper.NGUIOnClickSound(ui.btn_get.gameObject, OnBtnGet);
		GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnBtnHelp);
		GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnBtnHelpClose);
    }

    #region  检查是否有奖励

    public static bool isActivity = false;

    /// <summary>
    /// True when operation 97 exists and either card is owned with its activity due: month_ticket
    /// above zero with activity 8's currentTime at or past its time, or lifelong_ticket above zero
    /// with activity 13 likewise. Example: month_ticket 1, currentTime 86400 and time 86400 give
    /// true; currentTime 86399 falls through to the lifetime check.
    /// </summary>
    public static bool HasReward()
    {
        Operation opts = GameRuntimeData.FindOperationById(97);
        if (opts!=null)
        {
            List<Activity> activity = GameRuntimeData.GameUserInfo.GetActivities();
            Activity diamond = activity.Find(s => s.id == 8);
            Activity lifetime = activity.Find(s => s.id == 13);
            if (diamond!=null)
            {
                if (GameRuntimeData.userinfo.month_ticket>0)
                {
                    if (diamond.currentTime>=diamond.time)
                    {
                        return true;
                    }
                }
            }
            if (lifetime!=null)
            {
                if (GameRuntimeData.userinfo.lifelong_ticket > 0)
                {
                    if (lifetime.currentTime >= lifetime.time)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }


    #endregion

    /// <summary>
    /// Rebuilds every label from current data and stores the fields the buttons rely on; OnUpdate
    /// calls it every frame, so ticket and activity changes appear without reopening the screen.
    /// Both hints start hidden and are lit only when a claim is due.
    /// </summary>
    private void UpdateUI()
    {
        ui.hint_call.SetActive(false);
        ui.hint_get.SetActive(false);
        monthOpt = GameRuntimeData.FindOperationById(97);
        if ( monthOpt != null)
        {
            // reward_info is indexed directly at 0 and 1, so operation 97 must carry at least two
            // entries: the first feeds the diamond card labels and the second the lifetime card
            // labels.
            List<RewardInfo> rewards = RewardInfo.Convert(monthOpt.reward_info[0].reward);
            ui.label_diamond_add.text = monthOpt.reward_info[0].now_price.ToString();
            ui.label_lifetime_everyday.text = monthOpt.reward_info[0].reward.yb.ToString();
            ui.label_lifetime_add.text = monthOpt.reward_info[1].now_price.ToString();
            ui.label_lifetime_everyday.text = monthOpt.reward_info[1].reward.yb.ToString();
            // Only the first non-gem entry is shown, as its name followed by " x" and its count;
            // when every entry is a gem the label keeps its previous text.
            for (int i = 0; i < rewards.Count; i++)
            {
                if (rewards[i].ObjectType != RewardType.Gem)
                {
                    ui.label_item_everyday.text = rewards[i].ObjectName + " x" + rewards[i].ObjectNum;
                    break;
                }
            }

            List<RewardInfo> rewards1 = RewardInfo.Convert(monthOpt.reward_info[1].reward);
            for (int i = 0; i < rewards1.Count; i++)
            {
                if (rewards1[i].ObjectType != RewardType.Gem)
                {
                    ui.label_lifetime_item_everyday.text = rewards1[i].ObjectName + " x" + rewards1[i].ObjectNum;
                    break;
                }
            }
            diamond_up = getUserProduct(1);
            call_up = getUserProduct(2);
            List<Activity> activity = GameRuntimeData.GameUserInfo.GetActivities();
            diamondActivity = activity.Find(s => s.id == 8);
            lifetimeActivity = activity.Find(s => s.id == 13);

            string onText = string.Empty;

            // With a month card owned, the label shows the ticket count in either the claim-ready
            // text or the waiting text, and the claim hint is lit only when activity 8 is due;
            // without one, the disabled text is shown instead.
            if (GameRuntimeData.userinfo.month_ticket > 0)
            {
                ui.mltext_disable.gameObject.SetActive(false);
                ui.label_get.gameObject.SetActive(true);

                if (diamondActivity != null)
                {
                    if (diamondActivity.currentTime >= diamondActivity.time)
                    {
                        onText = string.Format(MLString.MonthGetReward, GameRuntimeData.userinfo.month_ticket);
                        ui.hint_get.SetActive(true);
                    }
                    else
                    {
                        onText = string.Format(MLString.MonthCallGet, GameRuntimeData.userinfo.month_ticket);
                    }
                }
                else
                {
                    onText = string.Format(MLString.MonthCallGet, GameRuntimeData.userinfo.month_ticket);
                }
                ui.label_get.text = onText;
            }
            else
            {
                ui.label_get.gameObject.SetActive(false);
                ui.mltext_disable.gameObject.SetActive(true);
            }

            // getUserProduct hands back a new UserProduct rather than null when no product
            // matches, so this read does not depend on a match.
            ui.label_diamond.text = diamond_up.cost_name;

            string lifetimebtnText;
            // Lifetime button text: the claim text when a lifelong ticket is owned and activity 13
            // is due, the already-claimed text when it is owned but not due or when the activity
            // is missing, and the product price when no lifelong ticket is owned.
            if (lifetimeActivity != null)
            {
                if (GameRuntimeData.userinfo.lifelong_ticket > 0)
                {
                    if (lifetimeActivity.currentTime >= lifetimeActivity.time)
                    {
                        ui.hint_call.SetActive(true);
                        lifetimebtnText = MLString.guild_text_get;
                    }
                    else
                    {
                        lifetimebtnText = MLString.guild_text_have_get;
                    }

                }
                else
                {
                    lifetimebtnText = call_up.cost_name;
                }
            }
            else
            {
                if (GameRuntimeData.userinfo.lifelong_ticket > 0)
                {
                    lifetimebtnText = MLString.guild_text_have_get;
                }
                else
                {
                    lifetimebtnText = call_up.cost_name;
                }
            }
            ui.label_call.text = lifetimebtnText;
            ui.label_rule_desc.text = MLString.monthCard_help;
        }
        else
            Debug.LogError("monthOpt is null");
    }

    /// <summary>
    /// Sends a claim only when activity 8 is due; every other case only pops a tip, chosen by
    /// whether month_ticket is above zero. The request carries the activity id and its response
    /// goes to RequestGetRewardCallback.
    /// </summary>
    private void OnBtnGet(GameObject go)
    {
        if (diamondActivity != null)
        {
            if (diamondActivity.currentTime >= diamondActivity.time)
            {
                ActRewardRequest requestData = new ActRewardRequest();
                requestData.id = diamondActivity.id;
                WWWRequest request = WWWRequestHelper.SendRequest2<ActRewardRequest, ActRewardResponse>(WWWURL.ActReward, requestData, RequestGetRewardCallback, true, true, 100f);
            }
            else
            {
                if (GameRuntimeData.userinfo.month_ticket > 0)
                {
                    TopbarPanel.PopupTip("",MLString.CurrentLifeLongcardActive);
                }
                else
                {
                    TopbarPanel.PopupTip("", MLString.MonthCardLimited);
                }
            }
        }
        else
        {
            if (GameRuntimeData.userinfo.month_ticket > 0)
            {
                TopbarPanel.PopupTip("", MLString.CurrentLifeLongcardActive);
            }
            else
            {
                TopbarPanel.PopupTip("", MLString.MonthCardLimited);
            }
        }
    }
    /// <summary>
    /// Shared by both claim buttons. A null response is only logged, a false status opens a warning
    /// box, and success shows the rewards and reruns UpdateUI so the hints and button texts reflect
    /// the claim.
    /// </summary>
    private void RequestGetRewardCallback(ActRewardResponse response)
    {
        if (response == null)
        {
            Logger.Out(this.GetType(), LogLevel.DEBUG, "ActRewardResponse response is null", null);
            return;
        }

        if (!response.status)
        {
            WarningBoxData data = new WarningBoxData();
            data.head = MLString.Text00003;
            data.body = MLString.Text00294;
            TStateWarningBox.Create(data);
        }
        else
        {
            RewardShow rewardShow = RewardShow.Create(StateManager.share.ngui_2d_root);
            rewardShow.Init(response.reward);
            UpdateUI();

        }
    }

    /// <summary>
    /// Goes straight to the purchase dialog for product type 1, with no ticket check, unlike
    /// OnBtnCall.
    /// </summary>
    private void OnBtnDiamond(GameObject go)
    {
        if (diamond_up == null)
            return;
        OnBtnMonthBuy(diamond_up, 1);
    }

    /// <summary>
    /// One button for the lifetime card: it claims when a lifelong ticket is owned and activity 13
    /// is due, shows a tip when one is owned but not claimable, and offers product type 2 for
    /// purchase when no lifelong ticket is owned.
    /// </summary>
    private void OnBtnCall(GameObject go)
    {
        if (call_up == null)
            return;
        if (lifetimeActivity != null)
        {
            if (GameRuntimeData.userinfo.lifelong_ticket > 0 && lifetimeActivity.currentTime >= lifetimeActivity.time)
            {
                ActRewardRequest requestData = new ActRewardRequest();
                requestData.id = lifetimeActivity.id;
                WWWRequest request = WWWRequestHelper.SendRequest2<ActRewardRequest, ActRewardResponse>(WWWURL.ActReward, requestData, RequestGetRewardCallback, true, true, 100f);
            }
            else
            {
                if (GameRuntimeData.userinfo.lifelong_ticket > 0)
                {
                    TopbarPanel.PopupTip("", MLString.CurrentLifeLongcardActive);
                }
                else
                {
                    OnBtnMonthBuy(call_up, 2);
                }
            }

        }
        else
        {
            if (GameRuntimeData.userinfo.lifelong_ticket > 0)
            {
                TopbarPanel.PopupTip("", MLString.CurrentLifeLongcardActive);
            }
            else
            {
                OnBtnMonthBuy(call_up, 2);
            }
        }

    }
    private void OnBtnBack(GameObject go)
    {
        DestroyMe();
    }

    /// <summary>
    /// Shows a cancel/confirm dialog with the product's price and name, and only confirming calls
    /// Store.Buy. On a completed purchase the gem count from the result is shown as a single gem
    /// reward and the screen refreshes.
    /// </summary>
    private void OnBtnMonthBuy(UserProduct userproduct, int type)
    {
        string text = string.Format(MLString.cost_type_buy, userproduct.cost_name, userproduct.name);
        System.Action cancelCallback = null;
        MessageBoxMgr.instance.PopDialog(string.Empty, text, MLString.Text_QuXiao, MLString.Text_QueDing, cancelCallback, () =>
        {
            Store.Buy(userproduct, (r) =>
            {
                RandRewardDetail detail = new RandRewardDetail();
                detail.type = (int)RewardType.Gem;
                detail.object_num = r.gem;
                RewardShow reward = RewardShow.Create(StateManager.share.ngui_2d_root);
                reward.Init(detail);
                UpdateUI();
            });
        });
    }

    private void GotoMissionPanel()
    {
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Drops the view reference once the base state has left.
        this.ui = null;
    }

    /// <summary>
    /// Forwards to the active child state when there is one, then refreshes the whole screen every
    /// frame.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();
        UpdateUI();
    }

    /// <summary>
    /// Sorts all user products by ascending priority and returns the first of the requested type
    /// whose currency fits the language: USD for en, TWD for tc, THB for th, any currency
    /// otherwise. Example: under en, type 2 products with priority 1 in TWD and priority 5 in USD
    /// yield the priority 5 one, because the TWD one is skipped. With no match a new, unfilled
    /// UserProduct is returned instead of null.
    /// </summary>
    private UserProduct getUserProduct(int type)
    {
        List<UserProduct> userproducts = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
        UserProduct userpro = new UserProduct();
        userproducts.Sort(
            (lhs, rhs) =>
            {
                return (lhs.priority - rhs.priority);
            }
            );
        foreach (UserProduct userproduct in userproducts)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                if (userproduct.currency == "USD" && userproduct.type == type)
                {
                    userpro = userproduct;
                    break;
                }
            }
            else if (Config.Get().Language == LanguageType.tc)
            {
                if (userproduct.currency == "TWD" && userproduct.type == type)
                {
                    userpro = userproduct;
                    break;
                }
            }
            else if (Config.Get().Language == LanguageType.th)
            {
                if (userproduct.currency == "THB" && userproduct.type == type)
                {
                    userpro = userproduct;
                    break;
                }
            }
            else if (userproduct.type == type)
            {
                userpro = userproduct;
                break;
            }
        }
        return userpro;
    }
    public void OnBtnHelp(GameObject go)
    {
        ui.pgo_helpwindow.gameObject.SetActive(true);
    }
    public void OnBtnHelpClose(GameObject go)
    {
        ui.pgo_helpwindow.gameObject.SetActive(false);
    }

    /// <summary>
    /// 检查是否开启
    /// </summary>
    /// <param name="isExist">若月卡和永久卡已开启是否返回假</param>
    public static bool IsEnable(bool isExist =false)
    {
        // True only when operation 218 exists, its window contains the server time (start
        // inclusive, end exclusive) and, unless isExist is true, the user does not already hold
        // both cards. Example: start 1000, end 2000 and now 2000 give false because the end must
        // lie strictly after now.
        var opt = GameRuntimeData.FindOperationById(218);
        if (opt == null)
            return false;
        bool complete = GameRuntimeData.userinfo.month_ticket > 0 && GameRuntimeData.userinfo.lifelong_ticket > 0;
        if (complete && !isExist)
            return false;
        System.DateTime n = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        System.DateTime b = MyTime.ConvertUnixTimeToDateTime(opt.startTime);
        System.DateTime e = MyTime.ConvertUnixTimeToDateTime(opt.endTime);
        if (e > n && b <= n)
            return true;
        return false;
    }
}
