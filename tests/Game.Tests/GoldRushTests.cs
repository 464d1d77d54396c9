// Tests of the gold rush (treasure hunt / relay): from the adventure menu to its entry screen, a
// run fought to its end, a sweep and the week's ranking, through the game's own screens and the
// server stand-in.
using Card2pb;
using Xunit;
using static GameHarness;

public class GoldRushTests
{
	const string Entry = "uiroot_jinbi_entry(Clone)/";
	const string Win = "uiroot_win_pve_2d(Clone)/";

	// A run lasts until the time runs out (or the heroes fall) and ends as a win: the waves reached
	// go to the server, which spends the day's try and keeps the best wave. A sweep claims the best
	// wave's money at once for another try; the ranking lists the week's best.
	[Fact]
	public void RunSweepAndRanking()
	{
		EnsureMainMenu();
		OnServer(p => { p.D.userGoldRush.times = p.D.userGoldRush.max_wave = p.D.userGoldRush.today_max_wave = 0; p.U.gold_rush_times = 2; });
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_relaychallenge");
		WaitState("StateTreasureEntry");
		Assert.Equal("2/2", Label(Entry + "label_match_times"));
		// no sweep result before a sweep, no rules before they are asked for
		Assert.Null(Find(Entry + "pgo_reward_panel"));
		Assert.Null(Find(Entry + "btn_close_rule"));
		Click(Entry + "btn_match");
		Frames(2);
		if (Find("ui_widget_warning_box2(Clone)/btn_right") != null)
			Click("ui_widget_warning_box2(Clone)/btn_right");
		BattleTests.FightUntil(() => InState("VictoryShowJB"), "the run's end");
		Settle();
		UserGoldRush g = Me.D.userGoldRush;
		Assert.Equal(1, g.times);
		Assert.StartsWith(g.today_max_wave + "/", Label(Win + "widget_chuangguanwin_1/label_level"));
		// no drop slots, hero slots or buttons of the story win
		Assert.Null(Find(Win + "widget_chuangguanwin_1/pgo_dropitem/widget_dropitem_01"));
		Assert.Null(Find(Win + "widget_chuangguanwin_1/btn_leave"));
		Assert.Null(Find(Win + "widget_chuangguanwin_1/widget_lvuphero_1"));
		BattleTests.ClickWired(Win + "btn_ok");
		WaitState("StateTreasureEntry", 60);
		Assert.Equal("1/2", Label(Entry + "label_match_times"));

		OnServer(p => p.D.userGoldRush.max_wave = 12);
		Sync();
		int money = Me.U.money;
		Click(Entry + "btn_quick_match");
		Until(() => Label(Entry + "pgo_reward_panel/label_number_sdgold") == "1700", "the sweep's gold shown");
		Click(Entry + "pgo_reward_panel/btn_sdconfirm");
		Until(() => Find(Win + "btn_ok") != null, "the sweep's result");
		Settle();
		Assert.Equal(money + 1700, Me.U.money);
		Assert.Equal(2, Me.D.userGoldRush.times);
		Click(Win + "btn_ok");
		Until(() => Find(Entry + "btn_damagerank") != null, "the entry again");

		Click(Entry + "btn_damagerank");
		Until(() => Find(Entry + "RankList(Clone)/widget_ranklistitem_self") != null, "the ranking");
		Assert.Equal("12", Label(Entry + "RankList(Clone)/widget_ranklistitem_self/label_rankdependence"));
		// the week's rewards by rank, the first rank's gold
		Click(Entry + "RankList(Clone)/btn_reward");
		Assert.Equal("3000", Label(Entry + "pgo_rule/label_rule_rankitem/label_rule_rank_money"));
	}

	// Out of the day's tries, a sweep brings nothing and spends nothing.
	[Fact]
	public void NoTriesLeftNoSweep()
	{
		EnsureMainMenu();
		OnServer(p => { p.D.userGoldRush.max_wave = 12; p.D.userGoldRush.times = p.U.gold_rush_times; });
		int money = Me.U.money, times = Me.D.userGoldRush.times;
		GoldRushStoryCrossResponse r = null;
		WWWRequestHelper.SendRequest2<cleanGoldRushRequest, GoldRushStoryCrossResponse>(WWWURL.GoldrushClean, new cleanGoldRushRequest { reward = 1 }, a => r = a, false, true);
		Until(() => r != null, "the answer");
		Settle();
		Assert.False(r.status);
		Assert.Equal(money, Me.U.money);
		Assert.Equal(times, Me.D.userGoldRush.times);
	}
}
