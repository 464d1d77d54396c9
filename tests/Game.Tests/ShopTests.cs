// Tests of the summon, shop and recharge jobs (jobs.md §6, jobs 42-48), reached from the main city
// as the player goes there. (The recharge screen's purchase is StoreTests' job 90.)
using System.Linq;
using Card2pb;
using UnityEngine;
using Xunit;
using static GameHarness;

public class ShopTests
{
	static void Ready(long gem = 2000)
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.level = System.Math.Max(p.U.level, 30);
			p.U.money = System.Math.Max(p.U.money, 200000);
			p.U.gem = gem;
		});
		Sync();
	}

	// Heroes and hero shards the player holds, counted together (a summoned hero already owned
	// turns into shards).
	static int HeroWorth()
	{
		return Me.D.userCard.Count * 1000 + Me.D.userCardScrap.Values.Sum(s => s.number);
	}

	[Fact]
	public void ASummonOfOneTakesItsGemsAndGivesAHeroOrShards()
	{
		Ready();
		int worth = HeroWorth();
		Click("btn_drawcard");
		WaitState("StateDrawCard");
		Click(WaitFor("ui_widget_calling_tab_hero_2d(Clone)/btn_usestoneonce"));
		WaitState("StateGetCard");
		Assert.Equal(2000 - 100, Me.U.gem);
		Assert.True(HeroWorth() > worth);
		// each tap ends a showcase; the last goes back to the summon screen
		Until(() =>
		{
			if (Find("ui_scene_get_card(Clone)/btn_yes") != null)
				Click("ui_scene_get_card(Clone)/btn_yes");
			Wait(0.5f);
			return InState("StateDrawCard");
		}, "back on the summon screen");
	}

	[Fact]
	public void ASummonWithoutGemsSendsNothing()
	{
		Ready(50);
		int worth = HeroWorth();
		Click("btn_drawcard");
		WaitState("StateDrawCard");
		Click(WaitFor("ui_widget_calling_tab_hero_2d(Clone)/btn_usestoneonce"));
		Until(() => Find("ui_widget_warning_box2(Clone)") != null || Find("ui_widget_warning_box(Clone)") != null, "the box about gems");
		Assert.False(InState("StateGetCard"));
		Assert.Equal(50, Me.U.gem);
		Assert.Equal(worth, HeroWorth());
	}

	[Fact]
	public void TheShopSellsItsGoodsForGold()
	{
		Ready();
		Click("btn_store");
		WaitState("StateMystcShop");
		BaseShopItem cell = null;
		Until(() => (cell = WaitFor("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view").GetComponentsInChildren<BaseShopItem>().FirstOrDefault()) != null, "the shop's goods");
		Shop row = Tables.Base.shop.Find(x => x.id == cell.GetId());
		long money = Me.U.money;
		int had = Me.ItemCount((int)row.itemid);
		Click(cell.transform.Find("btn_buy").gameObject);
		Click(WaitFor("ui_panel_buy_box(Clone)/btn_confirm"));
		Until(() => Me.U.money == money - row.price, "the price paid");
		Assert.True(Me.U.mysteryshop.Exists(x => x.id == row.id && x.is_shop == 1));
		if (row.goodstype == (int)RewardType.Item)
			Assert.Equal(had + row.num, Me.ItemCount((int)row.itemid));
	}
}
