/*
 * Shows one purchasable gift pack in a list row and handles buying it. Init stores the operation,
 * registers six reward slots, hides them, sets the title and purchase-count text from the first
 * reward_info entry, then calls CreateReward. CreateReward shows either a sold-out state or a
 * price, and fills the slot icons. Pressing a slot shows a shared tip, and the buy button either
 * spends gems through a server request (pay 2) or buys a store product chosen by getUserproduct
 * (pay 1). Both purchase paths end by refreshing the gift panel through GotoMailPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class WidgetGiftItem2 : MonoBehaviour
{
	protected giftitem ui;

	/// <summary>
	/// Set by Init and read by the buy request and the product lookup.
	/// </summary>
	private Card2pb.Operation CurrentOperation;

	protected Card2pb.RewardInfo CurrentReward;

	protected List<GameObject> rewardsGo = new List<GameObject>();

	protected List<Card2pb.RandRewardDetail> Rewardlist = new List<Card2pb.RandRewardDetail>();

	/// <summary>
	/// The last reward pressed; it keeps its previous value if the pressed object matches no slot.
	/// </summary>
	private Card2pb.RandRewardDetail mdetail;

	/// <summary>
	/// Created on first use and reused for every later press.
	/// </summary>
	private CommonTip mTip;

	/// <summary>
	/// Set by getUserproduct and never reset, so it keeps an earlier match if a later lookup finds
	/// none.
	/// </summary>
	private Card2pb.UserProduct mRechargeInfo;

	private void Awake()
	{
		ui = base.GetComponent<giftitem>();
	}

	/// <summary>
	/// Needs Init to have filled rewardsGo first. Each converted reward goes into the slot with the
	/// same index, so at most six rewards can be shown.
	/// </summary>
	protected virtual void CreateReward()
	{
		// Sold out when the used count reaches the limit, e.g. current_times 3 with times 3. In
		// this branch the button gets a different sprite and no click handler is attached.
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
			// With pay 1 the price text is the matched store product's cost_name. With pay 2 it is
			// now_price, and the gem icon is shown.
			if (CurrentReward.conditon_config.pay == 1)
			{
				getUserproduct();
				if (mRechargeInfo != null)
				{
					ui.label_charge_gift.text = mRechargeInfo.cost_name;
					var price = Regex.Match(mRechargeInfo.cost_name, @"(\d+)");
					var priceNum = (int)float.Parse(price.Value);
					Debug.Log("cost_name:" + mRechargeInfo.cost_name + "+currency:" + mRechargeInfo.currency + "+original_price:" + CurrentReward.original_price + "+num:" + priceNum);
				}
				else
				{
					Debug.Log("mRechargeInfo is null");
				}
				ui.sprite_gem.gameObject.SetActive(false);
			}
			else if (CurrentReward.conditon_config.pay == 2)
			{
				Debug.Log("now_price:" + CurrentReward.now_price + "+currency:" + (mRechargeInfo != null ? mRechargeInfo.currency : string.Empty) + "+original_price:" + CurrentReward.original_price);
				ui.label_charge_gift.text = CurrentReward.now_price.ToString();
				ui.sprite_gem.gameObject.SetActive(true);
			}
			GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, OnBtnBuy);
		}
		if (CurrentReward.reward != null)
		{
			// When reward is null, Rewardlist keeps its previous contents.
			Rewardlist = RewardUtils.Convert(CurrentReward.reward);
		}
		if (Rewardlist != null && Rewardlist.Count > 0)
		{
			for (int i = 0; i < Rewardlist.Count; i++)
			{
				GameObject gameObject = GenericHelper.FindChildByName(rewardsGo[i], "icon", true);
				rewardsGo[i].SetActive(true);
				Icons icons = Icons.Get(gameObject);
				icons.Init(Rewardlist[i]);
				icons.TipText = Rewardlist[i].object_num.ToString();
				icons.EnableCollider();
				// Both press and release go to Ontips, which shows or hides the tip.
				UIEventListener.Get(rewardsGo[i]).onPress = Ontips;
			}
		}
	}

	/// <summary>
	/// Must run after Awake has set ui. The six slots are appended to rewardsGo, which is not
	/// cleared first.
	/// </summary>
	public void Init(Card2pb.Operation op)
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
		CurrentReward = CurrentOperation.reward_info[0];
		// Type 15 shows only the limit; types 16 and 32 show used and limit. For example,
		// current_times 1 and times 3 passes both numbers to GiftBuyDay.
		if (CurrentOperation.type == 15)
		{
			ui.label_number.text = string.Format(MLString.GiftBuyOnce, CurrentReward.times);
		}
		else if (CurrentOperation.type == 16)
		{
			ui.label_number.text = string.Format(MLString.GiftBuyDay, CurrentReward.current_times, CurrentReward.times);
		}
		else if (CurrentOperation.type == 32)
		{
			ui.label_number.text = string.Format(MLString.GiftBuyWeek, CurrentReward.current_times, CurrentReward.times);
		}
		else
		{
			ui.label_number.text = string.Empty;
		}
		CreateReward();
	}

	/// <summary>
	/// Maps a currency code to its symbol; any other code gives an empty string.
	/// </summary>
	private string GetMoneyType(string money)
	{
		string result = string.Empty;
		if (money == "CNY")
		{
			result = "￥";
		}
		else if (money == "USD")
		{
			result = "US$";
		}
		else if (money == "TWD")
		{
			result = "NT$";
		}
		return result;
	}

	protected void Ontips(GameObject go, bool ispressed)
	{
		// Matches the pressed object to a slot index to pick the reward at the same index.
		for (int i = 0; i < rewardsGo.Count; i++)
		{
			if (go == rewardsGo[i])
			{
				mdetail = Rewardlist[i];
			}
		}
		RewardInfo rewardInfo = new RewardInfo(mdetail);
		if (ispressed)
		{
			ShowTip(rewardInfo);
		}
		else
		{
			HideTip();
		}
	}

	public void ShowTip(RewardInfo rewardInfo)
	{
		if (rewardInfo == null)
		{
			return;
		}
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
	/// Checks run in this order: count limit, level, VIP. The first failure shows its tip and
	/// stops.
	/// </summary>
	protected virtual void OnBtnBuy(GameObject go)
	{
		if (CurrentReward.current_times >= CurrentReward.times)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text00100);
			return;
		}
		if (GameRuntimeData.userinfo.level < CurrentReward.conditon_config.lv)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.LevelTooLowToGetGift);
			return;
		}
		if (GameRuntimeData.userinfo.vip < CurrentReward.conditon_config.vip)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.VipTooLowToGetGift);
			return;
		}
		if (CurrentReward.conditon_config.pay == 2)
		{
			if (GameRuntimeData.userinfo.gem < CurrentReward.now_price)
			{
				// The dialog's confirm action opens the recharge screen.
				MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, delegate
				{
					WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
				});
				return;
			}
			Card2pb.GetOperRewardRequest getOperRewardRequest = new Card2pb.GetOperRewardRequest();
			getOperRewardRequest.id = CurrentOperation.id;
			getOperRewardRequest.reward_key = 0;
			WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(WWWURL.getOperReward, getOperRewardRequest, delegate(Card2pb.GetOperRewardResponse r)
			{
				// A false status does nothing here; success shows a tip whose callback refreshes
				// the gift panel.
				if (r.status)
				{
					MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextBuyGiftResponse, GotoMailPanel);
				}
			}, true, true, 100f);
		}
		else if (CurrentReward.conditon_config.pay == 1)
		{
			// Runs the product lookup again so mRechargeInfo is set before Store.Buy uses it.
			getUserproduct();
			Store.Buy(mRechargeInfo, delegate
			{
				MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextBuyGiftResponse, GotoMailPanel);
			}, CurrentOperation.id);
		}
	}

	protected virtual void GotoMailPanel()
	{
		WidgetStateGift2.share.UpdateGift();
	}

	/// <summary>
	/// Picks a type 4 product whose number equals the gem condition. For en the product must be
	/// USD, for tc it must be TWD, and otherwise any currency matches. Products are sorted by
	/// ascending priority and each match overwrites the one before, so the match with the highest
	/// priority value wins. For example, if products with priorities 2 and 5 both match, the one
	/// with priority 5 is kept.
	/// </summary>
	protected void getUserproduct()
	{
		List<Card2pb.UserProduct> list = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
		list.Sort((Card2pb.UserProduct lhs, Card2pb.UserProduct rhs) => lhs.priority - rhs.priority);
		foreach (Card2pb.UserProduct item in list)
		{
			if (Config.Get().Language == LanguageType.en)
			{
				if (item.currency == "USD" && item.number == CurrentReward.conditon_config.gem && item.type == 4)
				{
					mRechargeInfo = item;
					continue;
				}
			}
			else if (Config.Get().Language == LanguageType.tc)
			{
				if (item.currency == "TWD" && item.number == CurrentReward.conditon_config.gem && item.type == 4)
				{
					mRechargeInfo = item;
					continue;
				}
			}
			else
			{
				Debug.Log("item.number:" + item.number + "gem:" + CurrentReward.conditon_config.gem + " operation id : " + CurrentOperation.id + "+item.type:" + item.type);
				if (item.number == CurrentReward.conditon_config.gem && item.type == 4)
				{
					mRechargeInfo = item;
				}
			}
		}
	}
}
