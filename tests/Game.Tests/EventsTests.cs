// Tests of the paid and timed events (the first top-up gift, the growth fund, the online reward)
// and of the rule under them: a reward conditioned on a payment is not given unless the player
// really paid, and no store pays here (only a test sets a paid state).
using System;
using UnityEngine;
using Xunit;
using static GameHarness;

public class EventsTests
{
	const string City = "ui_scene_main_menu(Clone)";
	const string First = "ui_widget_first_recharge(Clone)";
	const string Funds = "ui_funds(Clone)";
	const string Online = "ui_online_reward(Clone)";
	const string Events = "ui_widget_huodong(Clone)";
	const string Gifts = "ui_widget_gift(Clone)";
	const int FirstTopUp = 3, SecondTopUp = 39, TopUps = 411, DayTopUps = 412, Fund = 420, Pack = 430, OnlineGift = 152;

	static Card2pb.RewardInfo Reward(Player p, int id, int idx)
	{
		return p.U.operations.Find(o => o.id == id).reward_info[idx];
	}

	// The city with no event popup left open on it (the first top-up gift shows itself once a session).
	static void City0()
	{
		EnsureMainMenu();
		if (Find(First) != null)
			Click(First + "/Main/btn_back");
		Until(() => Find(First) == null, "the top-up gift closed");
	}

	// A request the game's own code sends, without its error box; returns the server's error word.
	static string Refusal<TRequest, TResponse>(string url, TRequest request)
		where TRequest : ProtoBuf.IExtensible where TResponse : ProtoBuf.IExtensible
	{
		WWWRequest r = WWWRequestHelper.SendRequest2<TRequest, TResponse>(url, request, a => { }, false, false);
		Until(() => !string.IsNullOrEmpty(r.error), "the refusal of " + url);
		Settle();
		return r.error;
	}

	[Fact]
	public void TheFirstTopUpGiftLeadsToRechargeUnpaidAndIsTakenOnceOncePaid()
	{
		City0();
		int recharged = Me.U.recharge_num;
		OnServer(p =>
		{
			p.U.recharge_num = 0;
			Reward(p, FirstTopUp, 0).status = 2;
		});
		Sync();
		long gold = Me.U.money;
		Click(City + "/btn_first");
		WaitFor(First);
		Assert.Equal("Top up any amount once and take this gift.", Label(First + "/Main/Label_intro1"));
		Assert.DoesNotContain("Buys left", Tree(First)); // a gift pack's, not the first top-up's
		Click(First + "/Main/btn_charge");
		WaitFor("ui_widget_recharge(Clone)");
		Assert.Null(Find(First));
		Assert.Equal(gold, Me.U.money);
		Click("ui_widget_recharge(Clone)/Btn_Close");
		Until(() => Find("ui_widget_recharge(Clone)") == null, "the recharge screen to close");

		// a payment the test says was made: the same button now takes the gift, once
		OnServer(p => p.U.recharge_num = 60);
		Sync();
		Assert.Equal(2, GameRuntimeData.userinfo.oper_status.first_pay_reward);
		Click(City + "/btn_first");
		WaitFor(First);
		Click(First + "/Main/btn_charge");
		WaitFor("ui_rewardshow(Clone)");
		Assert.Equal(gold + 50000, Me.U.money);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => Find(First) == null, "the gift screen to close");
		Assert.Equal(0, GameRuntimeData.userinfo.oper_status.first_pay_reward);
		OnServer(p => p.U.recharge_num = recharged);
		Sync();
	}

	[Fact]
	public void RewardsOfAPaymentAreRefusedWhileNothingWasPaid()
	{
		City0();
		int recharged = Me.U.recharge_num, vip = Me.U.vip;
		OnServer(p =>
		{
			p.U.recharge_num = 0;
			p.U.vip = 0;
			Api.FundsBought.Remove(p.U.id + ":" + Fund);
			foreach (int id in new[] { FirstTopUp, SecondTopUp, TopUps, DayTopUps })
				Reward(p, id, 0).status = 2;
		});
		Sync();
		long gold = Me.U.money, gems = Me.U.gem;

		// the events screen shows the top-up rewards waiting, and its button asks nothing
		Until(() =>
		{
			if (Find(Events) == null)
				Click(City + "/btn_gonggao");
			return Find(Events) != null;
		}, "the events");
		GameObject tab = null;
		Until(() => (tab = WithLabel(Events + "/grid_left", "Top-up Rewards")) != null, "the top-up event");
		Click(tab);
		GameObject row = null;
		Until(() => (row = WithLabel("huodong_multi_event(Clone)", "Top up 60 gems")) != null, "the top-up rewards");
		Assert.Equal("0/60", row.transform.Find("label_progress").GetComponent<UILabel>().text);
		Click(row.transform.Find("btn_reward").gameObject);
		Click(WithLabel(Events + "/grid_left", "Daily Top-up"));
		Until(() => (row = WithLabel("huodong_dayrecharge(Clone)", "Top up 60 gems today")) != null, "the day's top-up rewards");
		Assert.Equal("0/60", row.transform.Find("label_progress").GetComponent<UILabel>().text);
		Assert.Equal("0/2", Label("huodong_dayrecharge(Clone)/label_progress"));
		Click(Events + "/btn_close");

		// asked all the same, the server refuses each with the error the client shows
		const string unpaid = "no payment has been received";
		Assert.Equal(unpaid, Refusal<Card2pb.OnceActRewardRequest, Card2pb.OnceActRewardResponse>(WWWURL.getOncechargeReward, new Card2pb.OnceActRewardRequest { id = FirstTopUp }));
		foreach (int id in new[] { SecondTopUp, TopUps, DayTopUps })
			Assert.Equal(unpaid, Refusal<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(WWWURL.getOperReward, new Card2pb.GetOperRewardRequest { id = id, reward_key = 0 }));
		Assert.Equal("the fund needs VIP 2", Refusal<Card2pb.GetOperRewardRequest, Card2pb.PublicResponse>(WWWURL.buyFund, new Card2pb.GetOperRewardRequest { id = Fund }));
		Assert.Equal(gold, Me.U.money);
		Assert.Equal(gems, Me.U.gem);
		Assert.Equal(2, Reward(Me, TopUps, 0).status);
		Assert.DoesNotContain(Me.U.id + ":" + Fund, Api.FundsBought);
		OnServer(p =>
		{
			p.U.recharge_num = recharged;
			p.U.vip = vip;
		});
		Sync();
	}

	[Fact]
	public void TheFundIsBoughtOnlyAtItsVipLevelAndPaysOutByLevel()
	{
		City0();
		int vip = Me.U.vip;
		OnServer(p =>
		{
			p.U.vip = 0;
			p.U.level = Math.Max(p.U.level, 5);
			p.U.gem = Math.Max(p.U.gem, 300);
			Api.FundsBought.Remove(p.U.id + ":" + Fund);
			for (int i = 0; i < 3; i++)
				Reward(p, Fund, i).status = 2;
		});
		Sync();
		long gems = Me.U.gem;
		Click(City + "/btn_fund");
		WaitFor(Funds);
		Until(() => WithLabel(Funds + "/pgo_right_panel", "Reach level 20") != null, "the fund's rewards");
		Click(Funds + "/btn_buy_funds");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Assert.Equal(gems, Me.U.gem);

		// at VIP 2 (a payment the test says was made) it is bought with gems, and level 5 pays
		OnServer(p => p.U.vip = 2);
		Sync();
		Click(Funds + "/btn_buy_funds");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Find(Funds + "/btn_buy_funds") == null, "the fund bought");
		Assert.Equal(gems - 300, Me.U.gem);
		GameObject row = null;
		Until(() => (row = WithLabel(Funds + "/pgo_right_panel", "Reach level 5")) != null, "the level 5 reward");
		Click(row.transform.Find("btn_reward").gameObject);
		WaitFor("ui_rewardshow(Clone)");
		Assert.Equal(gems, Me.U.gem);
		Assert.Equal(0, Reward(Me, Fund, 0).status);
		Click("ui_rewardshow(Clone)/btn_ok");
		Click(Funds + "/btn_close");
		OnServer(p => p.U.vip = vip);
		Sync();
	}

	[Fact]
	public void AGiftPackIsBoughtWithGemsUpToItsLimit()
	{
		City0();
		OnServer(p =>
		{
			Reward(p, Pack, 0).current_times = 0;
			Reward(p, Pack, 0).status = 1;
			p.U.gem = Math.Max(p.U.gem, 100);
		});
		Sync();
		long gold = Me.U.money, gems = Me.U.gem;
		Click(City + "/btn_gift");
		string pack = Gifts + "/grid_gift/widget_gift_item(Clone)";
		Until(() => Label(pack + "/label_charge_gift") == "100", "the pack's price");
		Assert.Null(Find(pack + "/mltext_alreadybuy")); // no "Bought" before it is bought
		Click(pack + "/btn_buy");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Assert.Equal(gems - 100, Me.U.gem);
		Assert.Equal(gold + 30000, Me.U.money);
		Until(() => WithLabel(Gifts + "/grid_gift", "Adventurer's Pack") == null, "the pack gone once sold out");
		Click(Gifts + "/btn_close");

		// the second gift button's pack draws its rewards' icons
		Click(City + "/btn_gift2");
		Until(() => Label("ui_widget_gift2(Clone)/grid_gift/widget_giftitem(Clone)/pgo_reward_1/icon/label_tip") == "20000", "the second pack's first reward");
		Assert.Null(Find("ui_widget_gift2(Clone)/grid_gift/widget_giftitem(Clone)/pgo_sale"));
		Click("ui_widget_gift2(Clone)/btn_close");
	}

	[Fact]
	public void TheOnlineRewardIsTakenOnceItsWaitIsOver()
	{
		City0();
		OnServer(p =>
		{
			Api.OnlineSince[p.U.id] = World.Now;
			foreach (Card2pb.RewardInfo r in p.U.operations.Find(o => o.id == OnlineGift).reward_info)
				r.status = 2;
		});
		Sync();
		Click(City + "/btn_onlinereward");
		WaitFor(Online);
		Assert.Equal("1000", Label(Online + "/pgo_reward_1/label_number_normal"));
		Assert.Null(Find(Online + "/btn_getreward"));
		Click(Online + "/btn_back");
		Until(() => Find(Online) == null, "the online reward closed");

		OnServer(p => Api.OnlineSince[p.U.id] = World.Now - 61);
		Sync();
		long gold = Me.U.money;
		Click(City + "/btn_onlinereward");
		Click(Online + "/btn_getreward");
		WaitFor("ui_rewardshow(Clone)");
		Assert.Equal(gold + 1000, Me.U.money);
		Assert.Equal(0, Reward(Me, OnlineGift, 0).status);
		Click("ui_rewardshow(Clone)/btn_ok");
		// the next one waits its own time from now
		Until(() => Find(Online + "/btn_getreward") == null, "the next reward waiting");
		Click(Online + "/btn_back");
	}
}
