/*
 * Fills one gift offer entry from an Operation and handles buying it. Awake caches the giftitem
 * component. Init then takes the operation's first reward info, collects the six reward slots,
 * sets the title, purchase-count text and VIP note, and calls CreateReward. CreateReward shows the
 * sold-out or price state, matching a recharge product through getUserproduct for real-money
 * gifts, and binds reward icons whose press shows or hides one shared tip. OnBtnBuy checks count,
 * level and VIP, then either claims the gift with gems through a server request or buys the
 * matched product through Store, passing GotoMailPanel to the success tip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Card2pb;
using UnityEngine;

public class WidgetGiftItem : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake, so Init has to run after Awake.
    /// </summary>
    protected giftitem ui;
    /// <summary>
    /// Slot objects filled in Init. Reward index i is drawn in slot i.
    /// </summary>
    protected List<GameObject> rewardsGo = new List<GameObject>();
    protected List<RandRewardDetail> Rewardlist = new List<RandRewardDetail>(); //奖励列表

    Operation CurrentOperation;
    protected Card2pb.RewardInfo CurrentReward;
    /// <summary>
    /// Reward chosen by the last press on a slot; it keeps its value between presses.
    /// </summary>
    RandRewardDetail mdetail;
    /// <summary>
    /// Created on first use and then reused for every later tip.
    /// </summary>
    CommonTip mTip;
    UserProduct mRechargeInfo;

    private void Awake()
    {
        ui = this.GetComponent<giftitem>();
    }

    /// <summary>
    /// Sorts products by ascending priority and keeps the last one that matches, so among several
    /// matches the highest priority wins. For example, with matching priorities 1 and 3, the one
    /// with priority 3 is kept. A product matches when its number equals the gift's gem condition
    /// and its type is Recharge. English also requires USD, and tc requires TWD. With no match,
    /// mRechargeInfo keeps its earlier value, which is null at first.
    /// </summary>
    protected void getUserproduct()
    {
        List<UserProduct> tempList = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
        tempList.Sort(delegate(UserProduct lhs, UserProduct rhs)
        {
            return lhs.priority - rhs.priority;
        });
        foreach (UserProduct item in tempList)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                if (item.currency == "USD" && item.number == CurrentReward.conditon_config.gem && item.type == (int)UserProductType.Recharge)
                {
                    mRechargeInfo = item;
                }
            }
            else if (Config.Get().Language == LanguageType.tc)
            {
                if (item.currency == "TWD" && item.number == CurrentReward.conditon_config.gem && item.type == (int)UserProductType.Recharge)
                {
                    mRechargeInfo = item;
                }
            }
            else
            {
                Debug.Log("item.number:" + item.number + "gem:" + CurrentReward.conditon_config.gem + " operation id : " + CurrentOperation.id + "+item.type:" + item.type);
                if (item.number == CurrentReward.conditon_config.gem && item.type == (int)UserProductType.Recharge)
                {
                    mRechargeInfo = item;
                }
            }
        }
    }

    /// <summary>
    /// Sold out means current_times has reached times, for example 3 of 3. In that case the buy
    /// handler is not bound here.
    /// </summary>
    protected virtual void CreateReward()
    {
        if (CurrentReward.current_times >= CurrentReward.times)
        {
            ui.label_no.gameObject.SetActive(true);
            ui.label_no.text = MLString.soldout;
            ui.label_charge_gift.gameObject.SetActive(false);
            ui.label_buy.gameObject.SetActive(false);
            ui.sprite_gem.gameObject.SetActive(false);
            ui.btn_buy.GetComponent<UISprite>().spriteName = "new_all_ann2";
        }
        else
        {
            ui.label_no.gameObject.SetActive(false);
            ui.label_buy.text = MLString.Text_GouMai;
            // Pay type 1 shows the matched product's price text. Pay type 2 shows now_price next
            // to a gem icon.
            if (CurrentReward.conditon_config.pay == 1)
            {
                getUserproduct();
                if (mRechargeInfo != null)
                {
                    ui.label_charge_gift.text = mRechargeInfo.cost_name;
                    // Takes the first run of digits in the price text and uses it only in the log
                    // line; for example, "US$4.99" yields 4.
                    string rex = @"(\d+)";
                    System.Text.RegularExpressions.Match str = System.Text.RegularExpressions.Regex.Match(mRechargeInfo.cost_name, rex);
                    int i = (int)float.Parse(str.Value);
                    Debug.Log("cost_name:" + mRechargeInfo.cost_name + "+currency:" + mRechargeInfo.currency + "+original_price:" + CurrentReward.original_price + "+num:" + i);
                }
                else
                {
                    Debug.Log("mRechargeInfo is null");
                }
                ui.sprite_gem.gameObject.SetActive(false);
            }
            else if (CurrentReward.conditon_config.pay == 2)
            {
                Debug.Log("now_price:" + CurrentReward.now_price + "+original_price:" + CurrentReward.original_price);
                ui.label_charge_gift.text = CurrentReward.now_price.ToString();
                ui.sprite_gem.gameObject.SetActive(true);
            }
            GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, OnBtnBuy, string.Empty);
        }

        // With a null reward, Rewardlist keeps its earlier contents.
        if (CurrentReward.reward != null)
        {
            Rewardlist = RewardUtils.Convert(CurrentReward.reward);
        }
        if (Rewardlist != null && Rewardlist.Count > 0)
        {
            // Rewards fill slots by index, so at most six can be shown.
            for (int i = 0; i < Rewardlist.Count; i++)
            {
                GameObject iconGo = GenericHelper.FindChildByName(rewardsGo[i], "icon", true);
                rewardsGo[i].SetActive(true);

                Icons icon = Icons.Get(iconGo);
                icon.Init(Rewardlist[i]);
                icon.TipText = Rewardlist[i].object_num.ToString();
                icon.EnableCollider();
                // Pressing a slot shows its tip and releasing hides it.
                UIEventListener.Get(rewardsGo[i]).onPress = Ontips;
            }
        }
    }

    public void Init(Operation op)
    {
        CurrentOperation = op;
        rewardsGo.Add(ui.pgo_reward_1);
        rewardsGo.Add(ui.pgo_reward_2);
        rewardsGo.Add(ui.pgo_reward_3);
        rewardsGo.Add(ui.pgo_reward_4);
        rewardsGo.Add(ui.pgo_reward_5);
        rewardsGo.Add(ui.pgo_reward_6);
        foreach (GameObject item in rewardsGo)
        {
            item.gameObject.SetActive(false);
        }
        ui.label_name.text = CurrentOperation.title;
        // Only the first reward info of the operation is used.
        CurrentReward = CurrentOperation.reward_info[0];
        // Once-only gifts show just the limit. Daily and weekly gifts show current count and
        // limit, for example 1 of 3. Other types leave the text empty.
        if (CurrentOperation.type == (int)OperationType.Gem_Gift_OneTime)
        {
            ui.label_number.text = string.Format(MLString.GiftBuyOnce, CurrentReward.times);
        }
        else if (CurrentOperation.type == (int)OperationType.Gem_Gift_Day)
        {
            ui.label_number.text = string.Format(MLString.GiftBuyDay, CurrentReward.current_times, CurrentReward.times);
        }
        else if (CurrentOperation.type == (int)OperationType.Gem_Gift_Week)
        {
            ui.label_number.text = string.Format(MLString.GiftBuyWeek, CurrentReward.current_times, CurrentReward.times);
        }
        else
        {
            ui.label_number.text = string.Empty;
        }
        //vip 礼包
        GameObject vipTip = GenericHelper.FindChildByName(ui.gameObject, "vipTip", true);
        if (vipTip)
        {
            if (CurrentReward.conditon_config.vip > 0)
            {
                vipTip.SetActive(true);
                vipTip.GetComponent<UILabel>().text = string.Format(MLString.giftViplimit, CurrentReward.conditon_config.vip);
            }
            else
            {
                vipTip.SetActive(false);
            }

        }

        CreateReward();

    }

    /// <summary>
    /// Maps a currency code to its display symbol. Unknown codes give an empty string.
    /// </summary>
    string GetMoneyType(string money)
    {
        string type = string.Empty;
        if (money == "CNY")
        {
            type = "￥";
        }
        else if (money == "USD")
        {
            type = "US$";
        }
        else if (money == "TWD")
        {
            type = "NT$";
        }
        return type;
    }

    /// <summary>
    /// Finds the pressed slot by reference and uses the reward at the same index. If no slot
    /// matches, the previously stored reward is used again.
    /// </summary>
    protected void Ontips(GameObject go, bool ispressed)
    {
        for (int i = 0; i < rewardsGo.Count; i++)
        {
            if (go == rewardsGo[i])
            {
                mdetail = Rewardlist[i];
            }
        }
        RewardInfo rewardinfo = new RewardInfo(mdetail);
        if (ispressed)
        {
            ShowTip(rewardinfo);
        }
        else
        {
            HideTip();
        }
    }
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

    /// <summary>
    /// Checks run in order: sold out, player level, VIP level, then pay type. The first failing
    /// check shows its tip and stops.
    /// </summary>
    protected virtual void OnBtnBuy(GameObject go)
    {
        if (CurrentReward.current_times >= CurrentReward.times)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00100);
        }
        else if (GameRuntimeData.userinfo.level < CurrentReward.conditon_config.lv)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.LevelTooLowToGetGift);
        }
        else if (GameRuntimeData.userinfo.vip < CurrentReward.conditon_config.vip)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.VipTooLowToGetGift);
        }
        else if (CurrentReward.conditon_config.pay == (int)OperationPayType.Gem)
        {
            // With too few gems, the dialog offers to open the recharge screen instead of buying.
            if (GameRuntimeData.userinfo.gem < CurrentReward.now_price)
            {
                MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan
                    ,
                    () =>
                    {
                        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
                    },
                    null
                    );
            }
            else
            {
                Card2pb.GetOperRewardRequest request = new Card2pb.GetOperRewardRequest();
                request.id = CurrentOperation.id;
                request.reward_key = 0;
                // Claims the gift on the server. The success tip, which leads to GotoMailPanel,
                // appears only when the response status is true.
                WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(WWWURL.getOperReward, request, r =>
                {
                    if (r.status)
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextBuyGiftResponse, GotoMailPanel);
                    }
                }, true, true, 100f);

            }
        }
        else if (CurrentReward.conditon_config.pay == (int)OperationPayType.Recharge)
        {
            // Matches the product again before buying, and passes the operation id along with the
            // purchase.
            getUserproduct();
            Store.Buy(mRechargeInfo, r =>
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextBuyGiftResponse, GotoMailPanel);
            }, CurrentOperation.id);
        }
    }

    /// <summary>
    /// Refreshes the gift widget's list after a purchase; subclasses may override it.
    /// </summary>
    protected virtual void GotoMailPanel()
    {
        WidgetStateGift.share.UpdateGift();
    }
}
