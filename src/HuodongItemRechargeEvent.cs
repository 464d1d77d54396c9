/*
 * Shows the month-card and lifelong-card activity: the rewards each card gives and one button per
 * card that either buys the card or claims its reward. UpdateUI rebuilds the panel and calls
 * RefreshUI, which reloads the recharge operation into mopt and reads reward_info[0] for the month
 * card and reward_info[1] for the lifelong card. The button handlers decide by the user's ticket
 * counts: with no ticket they pick product type 1 or 2 and open the purchase dialog, otherwise
 * they look up the activity and send a claim request. A purchase rebuilds the panel; a claim
 * refreshes it and re-checks the hint dot.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;
using System;
using System.Linq;

public class HuodongItemRechargeEvent : HuodongItem
{
    GameObject mHuodongItemRechargeEvent;
    /// <summary>
    /// Replaced by InitOperation at the start of RefreshUI and UpdateHint; this empty Operation
    /// only covers the time before that.
    /// </summary>
    Card2pb.Operation mopt = new Card2pb.Operation();
    /// <summary>
    /// Reward last picked by Ontips; it carries over between presses.
    /// </summary>
    RewardInfo minfo;

    /// <summary>
    /// Product picked by the last buy click; OnBtnRecharge reads it inside the dialog and purchase
    /// callbacks.
    /// </summary>
    Card2pb.UserProduct mRechargeInfo = null;
    /// <summary>
    /// Activity picked by the last claim click, read by OnBtnGetReward.
    /// </summary>
    Card2pb.Activity mActivityInfo = null;
    huodong_recharge_event event_ui;
    #region 生命周期

    public HuodongItemRechargeEvent()
    {
    }
    protected override void UpdateUI()
    {
        // The old panel is removed whether or not the entry is still selected.
        GameObject.Destroy(mHuodongItemRechargeEvent);
        if (huodongInfo.isSelect == true)
        {
            GameObject prefab = ResManager.LoadNGUIRes("ui_new/huodong_recharge_event");
            mHuodongItemRechargeEvent = NGUITools.AddChild(m_parentUI.pgo_right_panel, prefab);
            event_ui = mHuodongItemRechargeEvent.GetComponent<huodong_recharge_event>();
            RefreshUI();
        }


    }
    public override void DestroyMe()
    {
        base.DestroyMe();
        UnityEngine.Object.Destroy(mHuodongItemRechargeEvent);
    }

    public override void DestroyPanel()
    {
        if (mHuodongItemRechargeEvent)
        {
            UnityEngine.Object.Destroy(mHuodongItemRechargeEvent);
            mHuodongItemRechargeEvent = null;
        }
    }
    void InitRechargeinfo(int type)
    {

    }
    #endregion

    #region   数据

    void InitOperation()
    {
        // Looked up afresh each time so statuses changed by a claim or purchase are read.
        mopt = GameRuntimeData.FindOperationByType(HuodongType.RechargeItem);

    }
    #endregion
    #region 界面刷新

    void RefreshUI()
    {
        InitOperation();
        // With no options the panel keeps whatever it held before.
        if (m_opts == null || m_opts.Count == 0)
        {
            return;
        }

        List<Card2pb.UserProduct> userproductlist = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
        Card2pb.UserProduct MoneyMoth = new Card2pb.UserProduct();
        Card2pb.UserProduct MoneyLongterm = new Card2pb.UserProduct();
        MoneyMoth = userproductlist.Find(x => x.type == 1);
        MoneyLongterm = userproductlist.Find(x => x.type == 2);

        // Each handler decides between buying and claiming at click time, from the ticket counts.
        GenericHelper.NGUIOnClickSound(event_ui.btn_goto_recharge_1.gameObject, OnBtnMonthRecharge);

        GenericHelper.NGUIOnClickSound(event_ui.btn_goto_recharge_2.gameObject, OnBtnPermanentRecharge);
        event_ui.label_desc.text = TStateChatNotice.onNoticeChange(mopt.desc);

        // Both hint dots start hidden and are shown below only for a claimable reward.
        event_ui.sprite_hint_1.gameObject.SetActive(false);
        event_ui.sprite_hint_2.gameObject.SetActive(false);


        //UI界面显示
        //Initrewardinfo

        Icons monthIcon1 = Icons.Get(event_ui.pgo_icon_month_1);
        Icons monthIcon2 = Icons.Get(event_ui.pgo_icon_month_2);
        Icons permanentIcon1 = Icons.Get(event_ui.pgo_icon_permanent_1);
        Icons permanentIcon2 = Icons.Get(event_ui.pgo_icon_permanent_2);
        List<RewardInfo> moneyMoth;
        // Both reward blocks require at least two reward_info entries; with fewer, the icons keep
        // their prefab state.
        if (mopt.reward_info.Count > 1 && mopt.reward_info[0] != null)
        {
            // Up to two rewards per card are shown: one reward hides the second icon, none hides
            // both.
            moneyMoth = RewardInfo.Convert(mopt.reward_info[0].reward);
            if (moneyMoth != null && moneyMoth.Count > 0)
            {
                event_ui.pgo_icon_month_1.SetActive(true);
                monthIcon1.Init(moneyMoth[0]);
                monthIcon1.ShowObjectNum();
                monthIcon1.EnableCollider();
                // Ontips finds which reward to show from the pressed object's name.
                UIEventListener.Get(event_ui.pgo_icon_month_1).onPress = Ontips;

                if (moneyMoth.Count > 1)
                {
                    event_ui.pgo_icon_month_2.SetActive(true);
                    monthIcon2.Init(moneyMoth[1]);
                    monthIcon2.ShowObjectNum();
                    monthIcon2.EnableCollider();
                    UIEventListener.Get(event_ui.pgo_icon_month_2).onPress = Ontips;
                }
                else
                {
                    event_ui.pgo_icon_month_2.SetActive(false);
                }
            }
            else
            {
                event_ui.pgo_icon_month_1.SetActive(false);
                event_ui.pgo_icon_month_2.SetActive(false);
            }
        }

        List<RewardInfo> moneyLongTerm;
        if (mopt.reward_info.Count > 1 && mopt.reward_info[1] != null)
        {
            moneyLongTerm = RewardInfo.Convert(mopt.reward_info[1].reward);
            if (moneyLongTerm != null && moneyLongTerm.Count > 0)
            {
                event_ui.pgo_icon_permanent_1.SetActive(true);
                permanentIcon1.Init(moneyLongTerm[0]);
                permanentIcon1.ShowObjectNum();
                permanentIcon1.EnableCollider();
                UIEventListener.Get(event_ui.pgo_icon_permanent_1).onPress = Ontips;

                if (moneyLongTerm.Count > 1)
                {
                    event_ui.pgo_icon_permanent_2.SetActive(true);
                    permanentIcon2.Init(moneyLongTerm[1]);
                    permanentIcon2.ShowObjectNum();
                    permanentIcon2.EnableCollider();
                    UIEventListener.Get(event_ui.pgo_icon_permanent_2).onPress = Ontips;
                }
                else
                {
                    event_ui.pgo_icon_permanent_2.SetActive(false);
                }
            }
            else
            {
                event_ui.pgo_icon_permanent_1.SetActive(false);
                event_ui.pgo_icon_permanent_2.SetActive(false);
            }
        }

        // With an active month ticket the description includes the ticket count; otherwise a
        // generic text is shown.
        if (GameRuntimeData.userinfo.month_ticket > 0)
        {
            event_ui.label_month_desc2.text = string.Format(MLString.Textlainxumeitianjiangli, GameRuntimeData.userinfo.month_ticket);

        }
        else
        {
            event_ui.label_month_desc2.text = MLString.lainxumeitianjiangli;
        }

        UILabel mlabmoth = event_ui.label_goto_1;
        UILabel mlablongterm = event_ui.label_goto_2;
        // Month button: with a ticket it reads claimed (ann2 sprite) or claimable with its hint
        // dot; with none it offers to buy; a negative count leaves label and sprite unchanged.
        if (GameRuntimeData.userinfo.month_ticket > 0)
        {
            if (mopt.reward_info[0].status == (int)ReceiveStatus.Received)
            {
                mlabmoth.text = MLString.Text_YiLingQu;
                event_ui.btn_goto_recharge_1.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            }
            else
            {
                event_ui.sprite_hint_1.gameObject.SetActive(true);
                mlabmoth.text = MLString.Text_LingQu;
                event_ui.btn_goto_recharge_1.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
            }
        }
        else if (GameRuntimeData.userinfo.month_ticket == 0)
        {
            mlabmoth.text = MLString.Text_GouMai;
            event_ui.btn_goto_recharge_1.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
        }
        if (GameRuntimeData.userinfo.lifelong_ticket > 0)
        {
            // A lifelong status that is neither received nor receivable leaves label and sprite
            // unchanged, unlike the month branch.
            if (mopt.reward_info[1].status == (int)ReceiveStatus.Received)
            {
                mlablongterm.text = MLString.Text_YiLingQu;
                event_ui.btn_goto_recharge_2.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            }
            else if (mopt.reward_info[1].status == (int)ReceiveStatus.Receivable)
            {
                event_ui.sprite_hint_2.gameObject.SetActive(true);
                mlablongterm.text = MLString.Text_LingQu;
                event_ui.btn_goto_recharge_2.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
            }
        }
        else if (GameRuntimeData.userinfo.lifelong_ticket == 0)
        {
            mlablongterm.text = MLString.Text_GouMai;
            event_ui.btn_goto_recharge_2.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
        }

    }

    void OnBtnMonthRecharge(GameObject go)
    {
        // No month ticket means buy the type 1 product; otherwise claim the month activity reward.
        if (GameRuntimeData.userinfo.month_ticket == 0)
        {
            List<UserProduct> userproductlist = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
            mRechargeInfo = userproductlist.Find(x => x.type == 1);
            OnBtnRecharge();
        }
        else
        {
            mActivityInfo = GameRuntimeData.GameUserInfo.FindActivity(DailyMisssionType.month);
            OnBtnGetReward();
        }

    }

    void OnBtnPermanentRecharge(GameObject go)
    {
        // Same choice as the month button, using product type 2 and the permanent activity.
        if (GameRuntimeData.userinfo.lifelong_ticket == 0)
        {
            List<UserProduct> userproductlist = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
            mRechargeInfo = userproductlist.Find(x => x.type == 2);
            OnBtnRecharge();
        }
        else
        {
            mActivityInfo = GameRuntimeData.GameUserInfo.FindActivity(DailyMisssionType.permanent);
            OnBtnGetReward();
        }

    }
    void OnBtnRecharge()
    {
        string content = string.Format(MLString.cost_type_buy, mRechargeInfo.cost_name, mRechargeInfo.name);
        // Buying an already active card is refused with a tip instead of the dialog.
        if (mRechargeInfo.type == 1 && GameRuntimeData.userinfo.month_ticket > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.CurrentMonthCardActive);
            return;
        }
        if (mRechargeInfo.type == 2 && GameRuntimeData.userinfo.lifelong_ticket > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.CurrentLifeLongcardActive);
            return;
        }
        TopbarPanel.PopupDialog(
            string.Empty, 
            content, 
            MLString.Text00307, 
            MLString.Text00308,
            null,
            delegate()
            {
                // Purchase runs only after confirmation; on success the gem amount from the verify
                // response is shown as a type 2 reward and the whole panel is rebuilt through
                // UpdateUI.
                Store.Buy(mRechargeInfo, delegate(VerifyPayResponse r)
                {
                    RandRewardDetail rd = new RandRewardDetail();
                    rd.type = 2;
                    rd.object_num = r.gem;
                    RewardShow.Create(StateManager.share.ngui_2d_root, false, false).Init(rd);
                    UpdateUI();
                });
            }, null);
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    void OnBtnGetReward()
    {
        // No matching activity makes the click do nothing.
        if (mActivityInfo == null)
        {
            return;
        }
        ActRewardRequest request = new ActRewardRequest();
        request.id = mActivityInfo.id;
        WWWRequest www = WWWRequestHelper.SendRequest2<ActRewardRequest, ActRewardResponse>(
            WWWURL.ActReward,
            request,
            delegate(ActRewardResponse r)
            {
                // After the reward popup, RefreshUI redraws the buttons from a freshly loaded
                // operation and UpdateHint resets the entry's own hint dot.
                RewardShow.Create(StateManager.share.ngui_2d_root, false, false).Init(r.reward);

                RefreshUI();
                UpdateHint();

            }, true, true, 100f);        
    }
    void Ontips(GameObject go, bool ispressed)
    {
        // Both lists are converted on every press; reading reward_info[1] holds because these
        // handlers are only attached after two entries were confirmed.
        List<RewardInfo> monthRewards = RewardInfo.Convert(mopt.reward_info[0].reward);
        List<RewardInfo> permanentRewards = RewardInfo.Convert(mopt.reward_info[1].reward);
        if (go.name.Equals("pgo_icon_month_1"))
        {
            minfo = monthRewards[0];
        }
        else if (go.name.Equals("pgo_icon_month_2"))
        {
            // For a second icon, minfo changes only when a second reward exists; otherwise the
            // previous choice stays.
            if (monthRewards.Count > 1)
            {
                minfo = monthRewards[1];
            }
        }
        else if (go.name.Equals("pgo_icon_permanent_1"))
        {
            minfo = permanentRewards[0];
        }
        else if (go.name.Equals("pgo_icon_permanent_2"))
        {
            if (permanentRewards.Count > 1)
            {
                minfo = permanentRewards[1];
            }
        }
        // Press shows the tip for minfo; release hides it.
        if (ispressed)
        {
            WidgetStateHuodong.share.ShowTip(minfo);
        }
        else
        {
            WidgetStateHuodong.share.HideTip();
        }
    }

    public override void UpdateHint()
    {
        InitOperation();
        // Hidden first, then shown if any reward entry is receivable; the loop never hides it
        // again.
        ui.sprite_hint.gameObject.SetActive(false);
        foreach (var item in mopt.reward_info)
        {
            if (item.status == (int)ReceiveStatus.Receivable)
            {
                ui.sprite_hint.gameObject.SetActive(true);
            }
        }
    }


    #endregion

}
