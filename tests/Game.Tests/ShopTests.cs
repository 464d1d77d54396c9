// Tests of the summon, shop and recharge screens, reached from the main city as the player goes
// there. (The recharge screen's purchase is tested in StoreTests.)
using System.Collections.Generic;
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
		CloseRewardBoxes();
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

	// Summon: a summon of one takes its gems and gives a hero or shards; its tab, without a time
	// limit, shows no summon period.
	[Fact]
	public void ASummonOfOneTakesItsGemsAndGivesAHeroOrShards()
	{
		Ready();
		int worth = HeroWorth();
		Click("btn_drawcard");
		WaitState("StateDrawCard");
		const string Schedule = "ui_widget_calling_tab_hero_2d(Clone)/widget_schedule/mltext_schedule";
		WaitFor(Schedule);
		Assert.Equal(Vector3.zero, Find("ngui_root/2d").transform.localPosition); // the tabs' reset moves their list, not the whole UI
		Assert.Equal(string.Empty, Label(Schedule));
		Assert.DoesNotContain("Summon help", Tree("ui_scene_calling(Clone)")); // the help window's, not yet opened
		Assert.Null(Find("ui_widget_calling_tab_hero_2d(Clone)/texture_5starpraise")); // no review prompt before an SSR
		Click(WaitFor("ui_widget_calling_tab_hero_2d(Clone)/btn_usestoneonce"));
		WaitState("StateGetCard");
		Assert.Equal(2000 - 100, Me.U.gem);
		Assert.True(HeroWorth() > worth);
		BackToTheSummonScreen();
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

	// The review prompt: a first SSR summoned asks for a five-star review; back from the store page
	// after ten seconds, the review is thanked by mail once and the prompt asks no more. (The pool
	// is the SSR Morgath alone meanwhile; ten summons hold a hero for sure.)
	[Fact]
	public void AReviewAfterTheFirstSsrIsThankedOnce()
	{
		Ready();
		List<int> pool = Tables.Data.draw_pool;
		HashSet<int> cards = null;
		int shards = 0;
		OnServer(p =>
		{
			p.U.is_bind_facebook = 0;
			Tables.Data.draw_pool = new List<int> { 2003 };
			cards = new HashSet<int>(p.D.userCard.Keys);
			shards = p.CardScrapCount(2003);
		});
		Sync();
		try
		{
			Click("btn_drawcard");
			WaitState("StateDrawCard");
			Click(WaitFor("ui_widget_calling_tab_hero_2d(Clone)/btn_usestoneany"));
			WaitState("StateGetCard");
		}
		finally
		{
			OnServer(p => Tables.Data.draw_pool = pool);
		}
		BackToTheSummonScreen();
		int mails = Me.Mails.Count;
		Click("ui_widget_calling_tab_hero_2d(Clone)/texture_5starpraise");
		BattleStatus.fivestarpraise_starttime -= 10;
		UnityEngine.Object.FindObjectOfType<DrawCardTabHero>().SendMessage("OnApplicationPause", false);
		Until(() => Me.U.is_bind_facebook == 2, "the review told");
		Assert.Equal(mails + 1, Me.Mails.Count);
		Assert.Equal("Thank you for your review!", Me.Mails[0].title);
		Assert.Null(Find("ui_widget_calling_tab_hero_2d(Clone)/texture_5starpraise"));
		Until(() => GameRuntimeData.userinfo.is_bind_facebook == 2, "the prompt ended");
		// Morgath goes back (no summon pool holds him)
		OnServer(p =>
		{
			foreach (int id in p.D.userCard.Keys.Where(id => !cards.Contains(id)).ToList())
				p.D.userCard.Remove(id);
			p.AddCardScrap(2003, shards - p.CardScrapCount(2003));
		});
		Sync();
	}

	static int Sold()
	{
		return Tree("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view").Split('\n').Count(l => l.Contains("\"Sold\""));
	}

	[Fact]
	public void TheShopSellsItsGoodsForGold()
	{
		Ready();
		Click("btn_store");
		WaitState("StateMystcShop");
		BaseShopItem cell = null;
		Until(() => (cell = WaitFor("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view").GetComponentsInChildren<BaseShopItem>().FirstOrDefault()) != null, "the shop's goods");
		Assert.DoesNotContain("Sell it?", Tree("ui_scene_arena_shop(Clone)")); // no junk, no sell box
		Shop row = Tables.Base.shop.Find(x => x.id == cell.GetId());
		// a buy the gold cannot pay is not sent: the game's not-enough text, and the shop stays
		OnServer(p => p.U.money = row.price - 1);
		Sync();
		Click(cell.transform.Find("btn_buy").gameObject);
		Click(WaitFor("ui_panel_buy_box(Clone)/btn_confirm"));
		Until(() => Label("ui_floatTextBox(Clone)/label_text") == "Not enough gold.", "the not-enough text");
		Assert.True(InState("StateMystcShop"));
		Assert.Equal(0, Me.U.mysteryshop.Find(x => x.id == row.id).is_shop);
		// "Sold" shows on the bought rows only
		int bought = Me.U.mysteryshop.Count(x => x.is_shop == 1);
		Assert.Equal(bought, Sold());
		Click("ui_panel_buy_box(Clone)/btn_cancel");
		OnServer(p => p.U.money = 200000);
		Sync();
		long money = Me.U.money;
		int had = Me.ItemCount((int)row.itemid);
		Click(cell.transform.Find("btn_buy").gameObject);
		Click(WaitFor("ui_panel_buy_box(Clone)/btn_confirm"));
		Until(() => Me.U.money == money - row.price, "the price paid");
		Assert.True(Me.U.mysteryshop.Exists(x => x.id == row.id && x.is_shop == 1));
		if (row.goodstype == (int)RewardType.Item)
			Assert.Equal(had + row.num, Me.ItemCount((int)row.itemid));
		WaitFor("ui_rewardshow(Clone)/btn_ok");
		CloseRewardBoxes();
		Until(() => Sold() == bought + 1 && cell.transform.Find("pgo_sale").gameObject.activeSelf, "the row sold");
	}
}
