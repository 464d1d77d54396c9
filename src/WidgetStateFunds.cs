/*
 * Shows the growth fund, sells it once and pays out its rewards. FindFund takes the first shown
 * Fund operation from userinfo.operations. The first reward entry supplies the price and the VIP
 * requirement, and its current_times tells whether the fund was bought. UpdateUI rereads the fund
 * and rebuilds one row per reward. A successful purchase and a claimed reward both lead back to
 * UpdateUI, so the view is redrawn from the fund data after each. IsShowFundBtn and IsFundHint are
 * static checks for the entry button and its hint.
 */
using System;
using Card2pb;
using UnityEngine;

/// <summary>
/// The growth fund (ui_new/ui_funds): the fund event (an operation of type Fund) is bought once
/// with gems (Operations/buyFund), then pays out its rewards as the player reaches each reward's
/// level (Operations/getOperReward).
/// </summary>
public class WidgetStateFunds : WidgetState
{
    protected ui_funds ui;
    /// <summary>
    /// Fund on screen, reassigned by every UpdateUI; null when no fund is open.
    /// </summary>
    private Operation mFund;

    public static WidgetStateFunds Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        WidgetStateFunds widget = CreateWidget<WidgetStateFunds>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    private static Operation FindFund()
    {
        if (GameRuntimeData.userinfo == null || GameRuntimeData.userinfo.operations == null)
        {
            return null;
        }
        // Only the first matching operation is used; null entries are skipped.
        return GameRuntimeData.userinfo.operations.Find(o => o != null && o.type == (int)HuodongType.Fund && o.is_show == 1);
    }

    /// <summary>
    /// The fund counts as bought once its first reward records a purchase.
    /// </summary>
    private static bool IsBought(Operation fund)
    {
        // A missing or empty reward list, or a null first entry, counts as not bought.
        return fund.reward_info != null && fund.reward_info.Count > 0 && fund.reward_info[0] != null && fund.reward_info[0].current_times > 0;
    }

    public static bool IsShowFundBtn()
    {
        Operation fund = FindFund();
        if (fund == null)
        {
            return false;
        }
        // A bought fund stays until every reward is claimed.
        if (IsBought(fund))
        {
            return fund.reward_info.Exists(r => r != null && r.status != (int)HuodongItem.ReceiveStatus.Received);
        }
        // A fund that is not bought keeps the button so it can be bought.
        return true;
    }

    public static bool IsFundHint()
    {
        Operation fund = FindFund();
        // True when any reward can be claimed now.
        return fund != null && fund.reward_info != null && fund.reward_info.Exists(r => r != null && r.status == (int)HuodongItem.ReceiveStatus.Receivable);
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_funds");
        ui = mUIRoot.GetComponent<ui_funds>();
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_buy_funds.gameObject, OnBtnBuy);
        UpdateUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void UpdateUI()
    {
        mFund = FindFund();
        if (mFund == null)
        {
            // With no fund only the description and buy button change; the other labels and the
            // rows are left as they were.
            ui.label_desc.text = MLString.jijingbuzaishijiannei;
            ui.btn_buy_funds.gameObject.SetActive(false);
            return;
        }
        ui.label_name.text = TStateChatNoticeNew.onNoticeChange(mFund.title);
        ui.label_desc.text = TStateChatNoticeNew.onNoticeChange(mFund.desc);
        ui.label_lefttime.text = string.Format(MLString.TextFundLeftBuyTime, MyTime.GetRemainingTime(mFund.endTime));
        // The first reward entry holds the fund's price; when it is null the price labels are not
        // set.
        Card2pb.RewardInfo first = mFund.reward_info != null && mFund.reward_info.Count > 0 ? mFund.reward_info[0] : null;
        if (first != null)
        {
            ui.label_now.text = first.now_price.ToString();
            ui.label_old.text = first.original_price.ToString();
            ui.label_cost.text = first.now_price.ToString();
            // The sale mark shows only when the old price is higher, e.g. 1000 against 680.
            ui.pgo_sale.SetActive(first.original_price > first.now_price);
        }
        bool bought = IsBought(mFund);
        ui.btn_buy_funds.gameObject.SetActive(!bought);
        ui.label_buy.text = bought ? MLString.yijinggoumaiguojijing : MLString.Text_GouMai;
        BuildRewardRows();
    }

    /// <summary>
    /// One row per reward of the fund, cloned from reward_item on the right panel.
    /// </summary>
    private void BuildRewardRows()
    {
        Transform template = ui.pgo_right_panel.transform.Find("reward_item");
        if (template == null || mFund.reward_info == null)
        {
            return;
        }
        // The template stays in the hierarchy, hidden, as the source for the clones.
        template.gameObject.SetActive(false);
        GameObject parent = template.parent.gameObject;
        // Removing every sibling except the template, from the last child down, keeps rebuilds
        // from stacking rows; Unity's Destroy takes effect at the end of the frame.
        for (int i = parent.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = parent.transform.GetChild(i);
            if (child != template)
            {
                Destroy(child.gameObject);
            }
        }
        // A null entry gets no row, but i still counts it, so each row's index matches its place
        // in reward_info for the claim.
        for (int i = 0; i < mFund.reward_info.Count; i++)
        {
            Card2pb.RewardInfo info = mFund.reward_info[i];
            if (info == null)
            {
                continue;
            }
            GameObject row = NGUITools.AddChild(parent, template.gameObject);
            row.SetActive(true);
            HuodongItem.SetRowLabel(row, "label_name", info.conditon_config != null ? TStateChatNoticeNew.onNoticeChange(info.conditon_config.content) : string.Empty);
            var rewards = global::RewardInfo.Convert(info.reward);
            Transform icon = row.transform.Find("icon");
            if (icon != null && rewards.Count > 0)
            {
                Icons.Get(icon.gameObject).Init(rewards[0]);
            }
            Transform btn = row.transform.Find("btn_reward");
            if (btn != null)
            {
                // The loop variable is copied so each click handler captures its own index, not
                // the final value of i.
                int idx = i;
                // Status is fixed when the row is built; after a claim, UpdateUI rebuilds the rows
                // with the new status.
                HuodongItem.ReceiveStatus status = (HuodongItem.ReceiveStatus)info.status;
                HuodongItem.SetRowLabel(btn.gameObject, "Label", status == HuodongItem.ReceiveStatus.Received ? MLString.Text_YiLingQu : MLString.Text_LingQu);
                GenericHelper.NGUIOnClickSound(btn.gameObject, go => OnReward(idx, status));
            }
        }
        UIGrid grid = parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            // Asks the grid to lay out the new rows.
            grid.repositionNow = true;
        }
    }

    private void OnReward(int idx, HuodongItem.ReceiveStatus status)
    {
        // Checks run in order: not bought, already claimed, then anything not yet claimable is
        // ignored without a message.
        if (!IsBought(mFund))
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.TextNofundReward);
            return;
        }
        if (status == HuodongItem.ReceiveStatus.Received)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.TextalreadyGetFundReward);
            return;
        }
        if (status != HuodongItem.ReceiveStatus.Receivable)
        {
            return;
        }
        // UpdateUI is handed to the reward popup as its callback so the rows can be redrawn.
        HuodongItem.ClaimOperReward(mFund.id, idx, response => RewardShow.Create(mUIRoot).Init(response.reward, UpdateUI));
    }

    private void OnBtnBuy(GameObject go)
    {
        // Does nothing without a fund or once it is bought.
        if (mFund == null || IsBought(mFund))
        {
            return;
        }
        Card2pb.RewardInfo first = mFund.reward_info != null && mFund.reward_info.Count > 0 ? mFund.reward_info[0] : null;
        // The VIP requirement comes from the first reward's condition config.
        if (first != null && first.conditon_config != null && GameRuntimeData.userinfo.vip < first.conditon_config.vip)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.FundVipLimited, first.conditon_config.vip));
            return;
        }
        // With no first entry the price is 0, so the gem check passes for any non-negative gem
        // count.
        int price = first != null ? first.now_price : 0;
        if (GameRuntimeData.userinfo.gem < price)
        {
            // With too few gems the player gets a dialog whose second button opens recharge.
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, false, null, null, false);
            });
            return;
        }
        // The purchase is sent only after the player confirms the price, and the view is redrawn
        // only when response.status is true.
        MessageBoxMgr.instance.PopDialog(string.Format(MLString.TextFundItemBuyWarning, price), () =>
        {
            GetOperRewardRequest request = new GetOperRewardRequest();
            request.id = mFund.id;
            WWWRequestHelper.SendRequest2<GetOperRewardRequest, PublicResponse>(WWWURL.buyFund, request, response =>
            {
                if (response.status)
                {
                    UpdateUI();
                }
            }, true, true, 100f);
        });
    }

    private void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }
}
