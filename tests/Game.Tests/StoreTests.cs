// Tests of the purchase flow: Store and the base StoreHelper (Platform=None) against the server's
// payment stand-in, which pays an order only when a test says the store did.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class StoreTests
{
	const string Confirm = "ui_widget_warning_box2(Clone)";
	const string Tip = "ui_widget_warning_box(Clone)";

	// From the top bar's gem button to the pack list; clicks the pack showing that many gems and
	// confirms it. Returns the order the server made for it.
	static string BuyPack(string gems)
	{
		HashSet<string> before = new HashSet<string>(Me.Orders);
		Click("top_bar/gem/add_gem");
		GameObject pack = null;
		Until(() => (pack = Pack(gems)) != null, "the " + gems + " gem pack");
		pack.SendMessage("OnClick");
		Click(Confirm + "/btn_right");
		// the order is made, and the store's waiting overlay shows while it asks whether it was paid
		WaitFor("ui_widget_black(Clone)");
		return Me.Orders.Single(o => !before.Contains(o));
	}

	// The pack of the list whose name shows that many gems (the packs are clones of one template).
	static GameObject Pack(string gems)
	{
		GameObject table = Find("ui_widget_recharge(Clone)/pgo_recharge/ScrollView_Recharge/Table_Recharge");
		if (table == null)
			return null;
		foreach (Transform item in table.transform)
		{
			Transform name = item.Find("Name");
			if (item.gameObject.activeInHierarchy && name != null && name.GetComponent<UILabel>().text == gems)
				return item.gameObject;
		}
		return null;
	}

	// The store's waiting overlay goes after about 15 s of polling; the last query's answer is shown.
	static void WaitForTheLastQuery(string box)
	{
		Until(() => Find("ui_widget_black(Clone)") == null && Find(box) != null, "the store's last answer", 60);
	}

	static void Ready()
	{
		EnsureMainMenu();
		CloseRewardBoxes();
	}

	static void CloseRecharge()
	{
		Click("ui_widget_recharge(Clone)/Btn_Close");
		Until(() => Find("ui_widget_recharge(Clone)") == null, "the recharge screen to close");
	}

	// The main city's VIP button opens the VIP page, whose daily gift, taken on a day gone, is
	// taken again on a new day (the page, built again, shows it taken, the next tier's not) and
	// whose special gift of the player's tier is bought for gems, and whose tab leads to the pack
	// list; its trade terms' button shows the terms of purchase in the help box.
	[Fact]
	public void TheVipButtonLeadsToThePackList()
	{
		Ready();
		OnServer(p =>
		{
			p.U.operations.Find(o => o.id == 63).reward_info[p.U.vip].status = 2;
			p.U.now_day = 0;     // the day the player was last seen: gone
			p.U.gem = System.Math.Max(p.U.gem, p.U.operations.Find(o => o.id == 35).reward_info[p.U.vip].now_price);
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_vip");
		WaitFor("ui_widget_recharge(Clone)/pgo_vip");
		Assert.DoesNotContain("VIP levels rise", Tree("ui_widget_recharge(Clone)")); // the unopened rules
		Click("ui_widget_recharge(Clone)/pgo_vip/daygift/Btn_get");
		Click("ui_rewardshow(Clone)/btn_ok");
		WaitFor("ui_widget_recharge(Clone)/pgo_vip/daygift/mltext_alreadget");
		long gem = Me.U.gem;
		int price = Me.U.operations.Find(o => o.id == 35).reward_info[Me.U.vip].now_price;
		Click("ui_widget_recharge(Clone)/pgo_vip/spgift/Btn_buy");
		Until(() => Me.U.gem == gem - price, "the special gift paid in gems");
		Click("ui_rewardshow(Clone)/btn_ok");
		// the next tier's gift, not reached, is not shown taken
		Click("ui_widget_recharge(Clone)/pgo_vip/Btn_RightArrow");
		Until(() => Find("ui_widget_recharge(Clone)/pgo_vip/daygift/mltext_alreadget") == null, "the next tier's gift not taken");
		Assert.False(Find("ui_widget_recharge(Clone)/pgo_vip/daygift/Btn_get").GetComponent<BoxCollider>().enabled);
		Click("ui_widget_recharge(Clone)/Btn_Tab");
		Until(() => Pack("60") != null, "the pack list");
		Click("ui_widget_recharge(Clone)/btn_tokutei");
		string terms = System.Text.Encoding.UTF8.GetString(Tables.Serve("pkg/help/help_law")).Trim();
		Until(() => Label("ui_widget_userinfo_help(Clone)/label_content") == terms, "the terms of purchase shown");
		Click("ui_widget_userinfo_help(Clone)/btn_close");
		Until(() => Find("ui_widget_userinfo_help(Clone)") == null, "the help closed");
		CloseRecharge();
	}

	[Fact]
	public void GemsArriveOnlyOnceTheStoreHasPaid()
	{
		Ready();
		long gems = Me.U.gem;
		string order = BuyPack("60");

		// unpaid: the polling ends in the "still pending, verify again?" dialog and nothing is given
		WaitForTheLastQuery(Confirm);
		Assert.Equal(gems, Me.U.gem);
		Assert.Equal(gems, GameRuntimeData.userinfo.gem);

		OnServer(p => Api.MarkPaid(p, order));
		Click(Confirm + "/btn_right");
		WaitFor("ui_rewardshow(Clone)");
		Until(() => GameRuntimeData.userinfo.gem == gems + 60, "the gems shown");
		Assert.Equal(gems + 60, Me.U.gem);
		Assert.Equal(gems + 60, GameRuntimeData.userinfo.gem);
		Assert.Equal(1, GameRuntimeData.userinfo.vip);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => Label("top_bar/gem/StoneCountLab") == (gems + 60).ToString(), "the top bar's gems");
		CloseRecharge();
	}

	[Fact]
	public void AStoreMessageWithoutPaymentGivesNothingAndACancelledOrderStaysUnpaid()
	{
		Ready();
		long gems = Me.U.gem;
		string order = BuyPack("300");
		GameObject store = GameObject.Find("GameStore");

		// the channel SDK's success message: the client asks the server, which has no payment
		store.SendMessage("OnSucceed", "receipt-without-payment");
		WaitFor(Tip);
		Assert.Equal(gems, GameRuntimeData.userinfo.gem);
		Click(Tip + "/btn_ok");

		// the SDK's cancel: the order is dropped, and a later payment of it counts for nothing
		store.SendMessage("OnCancel", "cancelled");
		Until(() => !Me.Orders.Contains(order), "the order's cancel");
		Click(Tip + "/btn_ok");
		OnServer(p => Api.MarkPaid(p, order));
		Wait(16);
		Click(Tip + "/btn_ok");
		Assert.Equal(gems, Me.U.gem);
		Assert.Equal(gems, GameRuntimeData.userinfo.gem);
		Assert.DoesNotContain(order, Me.Paid);
		CloseRecharge();
	}
}
