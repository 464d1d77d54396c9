// Tests of the new guild war: from the guild lobby onto the war's field, the march against the
// other guild's members, a strike to its tower and a hit on it, the rankings.
using System.Collections.Generic;
using Card2pb;
using Xunit;
using static GameHarness;

public class NewUnionWarTests
{
	const string Entry = "ui_newunionwar_entry(Clone)";
	const string Field = "ui_newunionwar_battlefield(Clone)";
	const string March = "ui_newunionwar_BattleMarch(Clone)";
	const string Tower = "ui_newunionwar_BattleTower(Clone)";

	// The player chairs a guild of their own with the construction the war asks for, and gems; the
	// area's residents' guild (or another) is the opponent.
	static Api.NewWar OwnGuildAtWar()
	{
		Api.Guild made = UnionWarTests.OwnGuild((p, g) =>
		{
			g.Info.construct = Tables.Config.sociatyBattleConfig.construct;
			p.U.gem += 1000;
		});
		Click("ui_scene_main_menu(Clone)/btn_union");
		Click("ui_unionlobby(Clone)/btn_newunionwar");
		WaitState("StateUnionWarManager");
		Settle();
		// the guild boss's call and cheer parts, which the entry's class holds too, stay hidden
		Assert.DoesNotContain("callboss", Tree(Entry));
		Assert.DoesNotContain("encourage", Tree(Entry));
		Click(Entry + "/btn_enterbattle");
		WaitFor(Field);
		Settle();
		return Api.NewWarOf(made);
	}

	static Api.NewWarFighter ToMarch(Api.NewWar war)
	{
		Click(Field + "/btn_march");
		WaitFor(March);
		Api.NewWarFighter me = war.Fighters[Me.U.id];
		Until(() => me.Rivals.Count > 0 && me.Rivals.TrueForAll(id => WithLabel(March + "/pgo_pvplist", World.FindPlayer(id).U.nickname) != null), "the rivals drawn shown");
		return me;
	}

	[Fact]
	public void AStrikeOpensTheTowerAndAHitTakesItsLife()
	{
		Api.NewWar war = OwnGuildAtWar();
		Api.Guild theirs = war.W.Other(Api.GuildOf(Me));
		var cfg = Tables.Config.sociatyBattleConfig;
		Assert.Equal(theirs.Info.name, Label(Field + "/mltext_gonghuimingcheng2"));
		Api.NewWarFighter me = ToMarch(war);
		Assert.All(me.Rivals, id => Assert.Contains(id, theirs.Members));
		Click(March + "/btn_back");

		// a strike paid in gems goes to the enemy's first tower; a hit takes remove of its life
		long gem = Me.U.gem;
		Click(Field + "/btn_strick");
		Click("ui_widget_warning_box_checked(Clone)/btn_ok");
		WaitFor(Tower);
		Assert.Equal(gem - cfg.strike, Me.U.gem);
		Until(() => Label(Tower + "/label_life") == Api.TowerLife + "/" + Api.TowerLife, "the tower's life shown");
		Assert.DoesNotContain("callboss", Tree(Tower));
		Assert.DoesNotContain("encourage", Tree(Tower));
		Click(Tower + "/btn_atk");
		Until(() => Label(Tower + "/label_tower_damage") == "-" + cfg.remove, "the hit shown");
		Assert.Equal(Api.TowerLife - cfg.remove, war.Life[theirs.Info.id][0]);
		Assert.Equal((Api.TowerLife - cfg.remove) + "/" + Api.TowerLife, Label(Tower + "/label_life"));

		// then the march goes on; the hit's score shows in the war's ranking and the day's
		WaitFor(March);
		Click(March + "/btn_back");
		Click(Field + "/btn_unionwarrank");
		Until(() => Label("ui_widget_newunionwar_battleranklist(Clone)/label_ownrankscore") == cfg.morale.ToString(), "the score in the war's ranking");
		Click("ui_widget_newunionwar_battleranklist(Clone)/btn_close");
		Click(Field + "/but_back");
		Click(Entry + "/btn_unionwarrank");
		Until(() => Label("ui_newunionwar_widgets_ranklist(Clone)/widget_ranklistitem_self/label_rankdependence") == cfg.morale.ToString(), "the score in the day's ranking");
		Click("ui_newunionwar_widgets_ranklist(Clone)/btn_close");
		// opened again, the day's ranking is asked for again and shows the score gained meanwhile
		OnServer(p => war.Fighters[p.U.id].Score += cfg.morale);
		Click(Entry + "/btn_unionwarrank");
		Until(() => Label("ui_newunionwar_widgets_ranklist(Clone)/widget_ranklistitem_self/label_rankdependence") == (2 * cfg.morale).ToString(), "the new score in the day's ranking");
		Click("ui_newunionwar_widgets_ranklist(Clone)/btn_close");
	}

	// A battle won against a rival (theirs left without heroes, so the win is certain) is reported,
	// counts as a kill and leads on to their tower.
	[Fact]
	public void AFightWonOnTheMarchLeadsToTheTower()
	{
		Api.NewWar war = OwnGuildAtWar();
		Api.NewWarFighter me = ToMarch(war);
		Player rival = World.FindPlayer(me.Rivals[0]);
		List<Lineup> story = rival.U.storyline, defend = rival.U.pvpdefendline;
		OnServer(p => { rival.U.storyline = new List<Lineup>(); rival.U.pvpdefendline = new List<Lineup>(); });
		try
		{
			Click(WithLabel(March + "/pgo_pvplist", rival.U.nickname).transform.Find("item_root").gameObject);
			Click(March + "/btn_atk");
			Until(() => InState("StateBattleVictory"), "the battle won", 60f);
		}
		finally
		{
			OnServer(p => { rival.U.storyline = story; rival.U.pvpdefendline = defend; });
		}
		Until(() => war.Notices.Count > 0, "the fight reported");
		Settle();
		Assert.Equal(rival.U.nickname, war.Notices[0].enemy_name);
		Assert.Equal(1, war.Notices[0].is_win);
		Assert.Equal(1, me.Kills);
		Assert.True(me.AtTower);
		BattleTests.ClickWired("uiroot_win_pve_2d(Clone)/btn_ok");
		WaitFor(Tower);
		Settle();
	}

	// The city's fall ends the war: the field shows its end, and the day's win brings its reward once.
	[Fact]
	public void TheCitysFallWinsTheWarAndItsReward()
	{
		Api.NewWar war = OwnGuildAtWar();
		Api.Guild own = Api.GuildOf(Me), theirs = war.W.Other(own);
		OnServer(p => war.Life[theirs.Info.id] = new[] { 0, 0, Tables.Config.sociatyBattleConfig.remove });
		Click(Field + "/btn_strick");
		Click("ui_widget_warning_box_checked(Clone)/btn_ok");
		Click(Tower + "/btn_atk");
		Click(Field + "/pgo_gameover/btn_exit");
		WaitFor("ui_unionlobby(Clone)");
		Assert.Equal(own.Info.id, war.Winner);
		Assert.Equal(1, Api.NewWarWins[own.Info.id]);

		long money = Me.U.money;
		Click("ui_unionlobby(Clone)/btn_newunionwar");
		Click(Entry + "/btn_treasurebox");
		Settle();
		Click("ui_newunionwar_widgets_reward(Clone)/btn_3");
		Click("ui_newunionwar_widgets_reward(Clone)/pgo_dayvictory/btn_lingqu");
		Until(() => war.Fighters[Me.U.id].TakenWin, "the day's win rewarded");
		Settle();
		Assert.Equal(money + Player.Reward(13).money, Me.U.money);
		Click("ui_newunionwar_widgets_reward(Clone)/pgo_dayvictory/btn_lingqu");
		Settle();
		Assert.Equal(money + Player.Reward(13).money, Me.U.money);
		Click("ui_newunionwar_widgets_reward(Clone)/btn_close");
	}
}
