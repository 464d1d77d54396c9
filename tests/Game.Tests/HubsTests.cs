// Tests of the main city and its hubs: what the city shows of the player, the top bar's stamina and
// alchemy, and the adventure, character and battle menus.
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class HubsTests
{
	/// <summary>
	/// Every widget path below is this root plus '/' and a child name, so renaming the root widget
	/// breaks every city lookup in the class.
	/// </summary>
	const string City = "ui_scene_main_menu(Clone)";
	/// <summary>
	/// The two-button box; the no-gems case dismisses it with btn_left.
	/// </summary>
	const string Confirm = "ui_widget_warning_box2(Clone)";
	/// <summary>
	/// The one-button box that follows each stamina purchase and is closed with btn_ok.
	/// </summary>
	const string Tip = "ui_widget_warning_box(Clone)";

	[Fact]
	public void MainCityShowsThePlayer()
	{
		EnsureMainMenu();
		Assert.Equal(Me.U.nickname, Label(City + "/label_username"));
		Assert.Equal(Me.U.level.ToString(), Label(City + "/label_level"));
		// The expected text is the player's exp, a slash, then need_exp from the userLevel row
		// whose level equals the player's; exp 120 with need_exp 300 must read "120/300".
		Assert.Equal(Me.U.exp + "/" + Tables.Base.userLevel.Find(l => l.level == Me.U.level).need_exp, Label(City + "/label_exp_n"));
		// The gold label is polled rather than asserted at once because it can lag behind the
		// synced value; the gem check just after relies on the bar having caught up by then.
		Until(() => Label("top_bar/money/GoldCountLab") == Me.U.money.ToString(), "the gold in the top bar");
		Assert.Equal(Me.U.gem.ToString(), Label("top_bar/gem/StoneCountLab"));

		// the breakdown of the fight points adds up to the total
		Click(City + "/btn_fightpoint");
		// Each part's label is split at its first space and the first word is parsed, so "1200
		// (hero)" counts as 1200; a non-numeric first word makes int.Parse throw.
		string[] parts = { "herofp", "equipfp", "skillfp", "yuanfenfp", "gonghuifp", "servant" };
		int sum = parts.Select(n => int.Parse(Label(City + "/label_" + n).Split(' ')[0])).Sum();
		// The comparison is on strings, so a total of 3400 must be shown as exactly "3400", with
		// no separators.
		Assert.Equal(Label(City + "/label_fight_point"), sum.ToString());
		// The same button closes the breakdown again, so the next test starts from the plain city.
		Click(City + "/btn_fightpoint");
	}

	[Fact]
	public void StaminaIsBoughtWithGemsAndEatenFromTheBag()
	{
		EnsureMainMenu();
		// AddItem is passed 1 minus the held count of 103001, so holding 3 passes -2; the aim is
		// exactly one held, and the later wait for a count of 0 depends on it.
		OnServer(p => { p.U.gem = 500; p.AP = 10; p.U.buy_action_less_num = p.Vip().buy_action_point; p.AddItem(103001, 1 - p.ItemCount(103001)); });
		// Sync comes before any click so the client screens see the server-side changes.
		Sync();
		// The first entry of buyActionPrice is the price of this buy, since buy_action_less_num
		// was just set to the VIP's full buy_action_point.
		int price = Tables.Config.baseConfig.buyActionPrice[0];

		Click("top_bar/bodyPoint/add_bodyPoint");
		Assert.Equal(price.ToString(), Label("ui_widget_buy_stamina_box(Clone)/label_right"));
		Click("ui_widget_buy_stamina_box(Clone)/btn_right");
		// With 10 stamina and a buyActionValue of 120, this waits for 130.
		Until(() => Me.AP == 10 + Tables.Config.baseConfig.buyActionValue, "the stamina bought");
		Assert.Equal(500 - price, Me.U.gem);
		Click(Tip + "/btn_ok");

		// the roast leg of the bag instead of gems
		Click("top_bar/bodyPoint/add_bodyPoint");
		Click("ui_widget_buy_stamina_box(Clone)/btn_food");
		Until(() => Me.ItemCount(103001) == 0, "the roast leg eaten");
		// The 50 from item 103001 comes on top of the stamina already bought, and the gems stay at
		// 500 minus the price.
		Assert.Equal(10 + Tables.Config.baseConfig.buyActionValue + 50, Me.AP);
		Assert.Equal(500 - price, Me.U.gem);
		Click(Tip + "/btn_ok");
	}

	[Fact]
	public void StaminaWithoutGemsOffersTheRechargeInstead()
	{
		EnsureMainMenu();
		OnServer(p => { p.U.gem = 5; p.AP = 10; p.U.buy_action_less_num = p.Vip().buy_action_point; });
		Sync();
		Click("top_bar/bodyPoint/add_bodyPoint");
		Click("ui_widget_buy_stamina_box(Clone)/btn_right");
		WaitFor(Confirm);
		// The one-second pause gives any purchase sent by mistake time to land before the asserts
		// check that stamina and gems are unchanged.
		Wait(1f);
		Assert.Equal(10, Me.AP);
		Assert.Equal(5, Me.U.gem);
		Click(Confirm + "/btn_left");
		// The gems go back to 500 so later tests do not start short of gems.
		OnServer(p => p.U.gem = 500);
		Sync();
	}

	[Fact]
	public void AlchemyTurnsGemsIntoGoldDearerEachTime()
	{
		EnsureMainMenu();
		// Setting exchange_gold_count to 0 makes this the first exchange of the day, which the
		// dialog must price at 10.
		OnServer(p => { p.U.gem = 500; p.U.exchange_gold_count = 0; });
		Sync();
		long gold = Me.U.money;
		Click("top_bar/money/add_money");
		Assert.Equal("10", Label("ui_widget_alchemy(Clone)/label_result_gem"));

		Click("ui_widget_alchemy(Clone)/btn_1times");
		Until(() => Me.U.exchange_gold_count == 1, "one exchange");
		Assert.Equal(490, Me.U.gem);
		long gained = Me.U.money - gold;
		// A single exchange may pay out any one of these three amounts, so the test accepts all of
		// them.
		Assert.Contains(gained, new long[] { 20000, 40000, 60000 });
		Until(() => Label("ui_widget_alchemy(Clone)/pgo_gain(Clone)/label_coin_number") == "+" + gained, "the gold gained shown");
		// the second exchange of the day costs 20 gems
		Until(() => Label("ui_widget_alchemy(Clone)/label_result_gem") == "20", "the next price");
		// Settle runs before the close click so that it does not land while the dialog is still
		// updating.
		Settle();
		Click("ui_widget_alchemy(Clone)/btn_close");
	}

	[Fact]
	public void MenusOfTheCityOpenTheirScreens()
	{
		EnsureMainMenu();
		Click(City + "/btn_fight");
		WaitFor("ui_widget_adventure_battle_menu(Clone)/btn_quest");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_close");
		// The adventure menu must be gone before the next city button is clicked.
		Until(() => Find("ui_widget_adventure_battle_menu(Clone)") == null, "the adventure menu closed");
		Settle();

		Click(City + "/btn_battle");
		WaitFor("ui_widget_battle_menu(Clone)/btn_ranking");
		Click("ui_widget_battle_menu(Clone)/btn_close");
		// the battle menu's arena button opens the PvP modes, in place of the menu
		Click(City + "/btn_battle");
		Click("ui_widget_battle_menu(Clone)/btn_pvp");
		WaitFor("ui_widget_pvp_mode(Clone)/btn_back");
		// The PvP screen replaces the battle menu rather than opening over it.
		Assert.Null(Find("ui_widget_battle_menu(Clone)"));
		Click("ui_widget_pvp_mode(Clone)/btn_back");
		Until(() => Find("ui_widget_pvp_mode(Clone)") == null, "the PvP modes closed");

		Click(City + "/btn_pve");
		Click("ui_widget_adventure(Clone)/btn_mask");
		Until(() => Find("ui_widget_adventure(Clone)") == null, "the adventure hub closed");

		Click(City + "/btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_party");
		WaitState("StateTeam");
		// The party screen is a separate state, so the test returns to the city before opening the
		// character menu again.
		ToMainMenu();
		Click(City + "/btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_hero");
		WaitState("StateHero");
	}
}
