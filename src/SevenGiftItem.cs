/*
 * Shows one seven-day gift entry. Init stores the day config and the user's condition record,
 * fills the labels, shows up to six reward icons and wires the buy button. The buy handler checks
 * the claim flag, the gem count and the VIP level before asking the server for the reward. On
 * success it shows the reward popup, sets the local flag to 2 and refreshes the seven-day widget
 * and the top bar. Flag 2 marks the entry as claimed, and Init then hides the buy button and shows
 * the already-bought text.
 */
using System;
using Card2pb;
using UnityEngine;
using System.IO;

public class SevenGiftItem : WidgetGiftItem
{
	Card2pb.SevenDayConfig dayInfo;
	Card2pb.conditions userInfo;
    System.Action destroyAction;
    public RewardShow rewardShow;

    void Awake()
    {
        ui = GetComponent<giftitem>();
    }

    public void Init(Card2pb.SevenDayConfig info, Card2pb.conditions aUserInfo, System.Action aDestroyAction = null)
    {
        dayInfo = info;
		userInfo = aUserInfo;
        destroyAction = aDestroyAction;
        // The slot order here is the order in which CreateReward fills rewards, so reward i goes
        // into slot i.
        rewardsGo.Add(ui.pgo_reward_1);
        rewardsGo.Add(ui.pgo_reward_2);
        rewardsGo.Add(ui.pgo_reward_3);
        rewardsGo.Add(ui.pgo_reward_4);
        rewardsGo.Add(ui.pgo_reward_5);
        rewardsGo.Add(ui.pgo_reward_6);

        foreach (GameObject go in rewardsGo)
        {
            go.gameObject.SetActive(false);
        }

        ui.label_name.text = info.name();
        // The day count defaults to 1. Flag 0 gives 0 unless the config type is 1 or 4, and flag 2
        // gives 0. For example, flag 0 with type 4 shows 1, and flag 2 shows 0.
        int dayCount = 1;
        if (userInfo.flag == 0)
        {
            dayCount = 0;
            if (info.type == 1 || info.type == 4)
            {
                dayCount = 1;
            }
        }
        else if (userInfo.flag == 2)
        {
            dayCount = 0;
        }
		ui.label_number.text = string.Format(MLString.GiftBuyDay, dayCount, 1);
        ui.label_buy.text = MLString.Text_GouMai;

        ui.label_charge_gift.text = info.task_value_1.ToString();

        GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, OnBtnBuy);
        CreateReward();

        ui.mltext_alreadybuy.gameObject.SetActive(false);

		if (userInfo.flag == 2)
		{
            ui.btn_buy.gameObject.SetActive(false);
            ui.mltext_alreadybuy.gameObject.SetActive(true);
		}

    }

    protected override void CreateReward()
    {
        // Reward i uses rewardsGo[i], so the list must hold at most six rewards. A null or empty
        // list leaves every slot hidden, as Init set them.
        Rewardlist = GameInfoDatabase.FindReward(dayInfo.reward_id);
        if (Rewardlist != null && Rewardlist.Count > 0)
        {
            for (int i = 0; i < Rewardlist.Count; i++)
            {
                GameObject temp = GenericHelper.FindChildByName(rewardsGo[i], "icon",true);
                rewardsGo[i].SetActive(true);
                Icons iconItem = Icons.Get(temp);
                iconItem.Init(Rewardlist[i]);
                iconItem.TipText = Rewardlist[i].object_num.ToString();
                iconItem.EnableCollider();
                UIEventListener.Get(rewardsGo[i]).onPress = Ontips;
            }
        }
    }


    protected override void OnBtnBuy(GameObject go)
    {
        // 拍上了
        if (userInfo.flag == 2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00100, null);
            return;
        }
        // The checks run in order (claim flag, then gems, then VIP), so only the first failure is
        // shown. task_value_1 is both the gem price and the value on the charge label, and
        // task_value_2 is the minimum VIP level.
        if (GameRuntimeData.userinfo.gem < dayInfo.task_value_1)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_ZuanShiBuZu, null);
            return;
        }
        if (GameRuntimeData.userinfo.vip < dayInfo.task_value_2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.VipTooLowToGetGift, null);
            return;
        }

        Card2pb.GetEventRewardsRequest reqeust = new Card2pb.GetEventRewardsRequest();
        reqeust.key = dayInfo.id;
        WWWRequestHelper.SendRequest2<Card2pb.GetEventRewardsRequest, Card2pb.GetEventRewardsResponse>(WWWURL.getsevendayreward, reqeust, RequestGetRewardCallback);
    }
    /// <summary>
    /// A null response is only logged, and a false status changes nothing, so the entry stays
    /// buyable.
    /// </summary>
    protected void RequestGetRewardCallback(Card2pb.GetEventRewardsResponse response)
    {
        if (response == null)
        {
            Logger.Out(GetType(), LogLevel.DEBUG, "EventRewardResponse response is null");
            return;
        }
        if (response.status)
        {
            ShowReward(destroyAction);
            // With the flag set locally, a second tap hits the already-bought tip in OnBtnBuy
            // without a server call.
            userInfo.flag = 2;
            WidgetStateSevenDay.share.UpdateGiftHint();
            StateMainStage.share.UpdateTopBar();
        }
	}

    protected void ShowReward(System.Action callback = null)
    {
        rewardShow = RewardShow.Create(WidgetStateSevenDay.share.uiroot);
        // The destroy action from Init reaches RewardShow only when the reward id converts to a
        // non-null reward.
        Card2pb.RandReward rewardInfo = RewardUtils.Convert(dayInfo.reward_id);
        if (rewardInfo != null)
        {
            rewardShow.Init(rewardInfo, callback);
        }
    }

}
