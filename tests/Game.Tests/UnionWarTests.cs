// Tests of the classic guild war: from the main city's adventure menu into the war against another
// guild, a fight against its member drawn, and back with the result.
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class UnionWarTests
{
	const string City = "ui_scene_main_menu(Clone)";
	const string Battle = "uiroot_union_war_battle(Clone)";

	// The player chairs a guild of their own (and what more a test sets on the server); the area's
	// residents' guild is the opponent.
	internal static Api.Guild OwnGuild(System.Action<Player, Api.Guild> more = null)
	{
		EnsureMainMenu();
		Api.Guild made = null;
		OnServer(p =>
		{
			if (p.U.sociaty_id > 0)
				Api.Leave(Api.GuildOf(p), p);
			Api.JoinAfter.Remove(p.U.id);
			made = Api.Found(p.Area, "Comets " + p.U.id + "-" + Api.Guilds.Count, "1", p);
			Api.Join(made, p, Api.JobChairman);
			more?.Invoke(p, made);
		});
		Sync();
		return made;
	}

	static void OpenWarBattle()
	{
		EnsureMainMenu();
		Click(City + "/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_union_war");
		// a guild already paired in a war goes straight to it
		Until(() => InState("StateUnionWarPrepare") || InState("StateUnionBattleMain"), "the war's screen");
		if (InState("StateUnionWarPrepare"))
			Click("ui_union_war_prepare(Clone)/pgo_btn_enter");
		WaitState("StateUnionBattleMain");
		Click("ui_union_war_main(Clone)/btn_create_fightenemy");
		WaitState("StateUnionWarBattle");
		Settle();
	}

	[Fact]
	public void AFightAgainstTheOpponentsMemberIsKeptAsTheWarsResult()
	{
		Api.Guild own = OwnGuild();
		OpenWarBattle();
		Api.War war = Api.WarOf(own);
		Api.Guild theirs = war.Other(own);
		Card2pb.UserSociatyBattlePersonal mine = war.Personal[Me.U.id];
		long enemy = mine.current_player;
		Assert.Contains(enemy, theirs.Members);
		Until(() => Label(Battle + "/label_ename") == World.FindPlayer(enemy).U.nickname, "the member drawn shown");
		int times = mine.times;

		Click(Battle + "/pgo_anchor2_01/button_attack");
		Until(() => InState("StateBattleVictory") || InState("StateBattleFail"), "the battle's end", 60f);
		bool won = InState("StateBattleVictory");
		Until(() => war.Events.Count > 0, "the fight's end reported");
		Settle();
		Assert.Equal(times - 1, mine.times);
		Assert.Single(war.Events);
		Assert.Equal(enemy, war.Events[0].to_uid);
		Assert.Equal(won ? 1 : 0, war.Events[0].is_win);
		Assert.Equal(won ? 1 : 0, mine.winning_streak);
		if (won)
		{
			var cfg = Tables.Config.sociatyBattleConfig;
			Assert.Equal(cfg.morale, war.Morale[own.Info.id]);
			Assert.Equal(cfg.construct, own.Info.construct);
			Until(() => Label("label_2a") == cfg.construct.ToString(), "the construction won shown");
			Assert.Equal(cfg.morale.ToString(), Label("label_1a"));
			BattleTests.ClickWired("uiroot_win_pve_2d(Clone)/btn_ok");
		}
		else
			BattleTests.ClickWired("battle_fail(Clone)/btn_continue");
		WaitState("StateUnionBattleMain");
		Settle();

		// a rename and levels since the members were fetched: the kill ranking shows them after the screen's update
		OnServer(p => { p.U.nickname = "Ravenmoor" + p.U.id; p.U.level += 8; });
		Wait(11);
		Settle();
		Click("ui_union_war(Clone)/btn_newrank");
		const string Rows = "ui_unionwar_ranklist(Clone)/pgo_ranklist/wrap_weeklist_item";
		Until(() => WithLabel(Rows, Me.U.nickname) != null, "the new name in the kill ranking");
		Assert.Equal(Me.U.level.ToString(), WithLabel(Rows, Me.U.nickname).transform.Find("label_level").GetComponent<UILabel>().text);
		// a row for each fighter of both guilds, and no blank one
		foreach (Api.Guild g in new[] { own, theirs })
			foreach (long id in g.Members)
				Assert.True(WithLabel(Rows, World.FindPlayer(id).U.nickname) != null, "no row for " + World.FindPlayer(id).U.nickname);
		Assert.Equal(own.Members.Count + theirs.Members.Count, Find(Rows).transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		Click("ui_unionwar_ranklist(Clone)/btn_close");

		// the boss ranking: a row for the one member who hit the guild's boss, no blank one
		OnServer(p => own.BossDamage[p.U.id] = 4321);
		Click("ui_union_war(Clone)/btn_bossrank");
		const string BossRows = "ui_unionwar_boss_rank(Clone)/pgo_ranklist/wrap_weeklist_item";
		Until(() => WithLabel(BossRows, Me.U.nickname) != null, "the own row in the boss ranking");
		Assert.NotNull(WithLabel(BossRows, string.Format(MLString.Text_BossHarm, 4321)));
		Assert.Equal(1, Find(BossRows).transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		Assert.DoesNotContain(Find("ui_unionwar_boss_rank(Clone)").transform.Cast<Transform>(), t => t.gameObject.activeSelf && t.name.StartsWith("widget_unionwarbossrankitem"));
		Click("ui_unionwar_boss_rank(Clone)/btn_close");

		// the war's baron (the big dragon): away, the boss button tells how long until it comes; come,
		// it opens the boss screen, where a hit takes its life and counts as the guild's damage; brought
		// to 0 it is away until its next coming
		SociatyBattleConfig data = Tables.Config.sociatyBattleConfig;
		int start = data.big_dragon_start_time, life = Tables.Story.enemy.Find(e => e.id == data.big_dragon_id).life;
		const string Main = "ui_union_war_main(Clone)", Boss = "ui_union_war_monster(Clone)/pgo_monster_list", Box = "ui_widget_warning_box(Clone)";
		System.Func<Card2pb.SociatyBattleDragon> baron = () => GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon;
		System.Action<int, int> away = (from, to) =>
		{
			Click(Main + "/btn_create_dragonlist");
			WaitFor(Box);
			Assert.Contains(Label(Box + "/label_content"), Enumerable.Range(from, to - from + 1).Select(t => string.Format(MLString.NoDragon, System.TimeSpan.FromSeconds(t).ToString(@"hh\:mm\:ss"))));
			Click(Box + "/btn_ok");
		};
		try
		{
			BaronAt((int)(World.Now - war.Start) + 600);
			Until(() => baron().startTime == 0 && baron().alive == 0, "the baron not come yet", 40f);
			away(560, 620);
			BaronAt((int)(World.Now - war.Start) - 60);
			Until(() => baron().alive == 1, "the baron come", 40f);
			Click(Main + "/btn_create_dragonlist");
			WaitState("StateUnionWarMoster");
			Until(() => Label(Boss + "/Label_Boss_Bloodpercent") == "100%", "the baron's full life");
			Until(() => System.Text.RegularExpressions.Regex.IsMatch(Label(Boss + "/label_dragon_time_count") ?? "", @"^00:(2[0-9]|30):\d\d$"), "the baron's time left");
			int damage = 0;
			OnServer(p => damage = p.FightPoint() / 10);
			Click(Boss + "/btn_normal_fight");
			Until(() => war.BossDamage[1].ContainsKey(own.Info.id), "the hit counted");
			Assert.Equal(damage, war.BossDamage[1][own.Info.id]);
			Until(() => Label(Boss + "/Label_Boss_Bloodpercent") == (float)System.Math.Ceiling(10000.0 * (life - damage) / life) / 100 + "%", "the baron's life lowered");
			Assert.Equal(damage.ToString(), Label(Boss + "/widget_blue_dragon_damage/Label_damage_value"));
			OnServer(p => war.BossLife[1] = 1);
			Click(Boss + "/btn_special_fight");
			Until(() => Find(Boss) == null, "the screen of the baron brought to 0 closed");
			Assert.Equal(0, war.BossLife[1]);
			Assert.Equal(damage + 1, war.BossDamage[1][own.Info.id]);
			Assert.Equal(damage + 1, GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.bigDragonDamage);
			away(data.big_dragon_alive_again_time - 120, data.big_dragon_alive_again_time - 40);
		}
		finally
		{
			BaronAt(start);
		}

		// the week's kill ranking (the guild ranking's this-week tab): the war's only fighter, with the
		// fight's kill and the guild's name, in the list and in the own row
		EnsureMainMenu();
		Click(City + "/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_union_war");
		Until(() => InState("StateUnionWarPrepare") || InState("StateUnionBattleMain"), "the war's screen");
		Click("ui_union_war(Clone)/btn_rank");
		Click("ui_union_war(Clone)/pgo_ranklist/btn_this_week");
		const string Week = "ui_union_war(Clone)/pgo_ranklist/pgo_reward_scroll_view_lastweek/wrap_weeklist_item", Self = "ui_union_war(Clone)/pgo_ranklist/widget_scoreweekrankselfitem";
		string kills = string.Format(MLString.TextJiShaShu, won ? 1 : 0);
		Until(() => Find(Self) != null && Label(Self + "/label_totalscore") == kills, "the player's kills in the own row");
		Assert.Equal(own.Info.name, Label(Self + "/label_area"));
		Transform row = Find(Week).transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
		Assert.Equal(Me.U.nickname, row.Find("label_playername").GetComponent<UILabel>().text);
		Assert.Equal(kills, row.Find("label_totalscore").GetComponent<UILabel>().text);
		Assert.Equal(own.Info.name, row.Find("label_area").GetComponent<UILabel>().text);
	}

	// The war's baron first comes that many seconds after the war's start, for the server and the game.
	static void BaronAt(int seconds)
	{
		OnServer(p =>
		{
			foreach (SociatyBattleConfig cfg in new[] { Tables.Config.sociatyBattleConfig, GameInfoDatabase.gameinfoConfig.sociatyBattleConfig })
				cfg.big_dragon_start_time = seconds;
		});
	}

	// With no fight left the attack offers to buy more and begins no fight.
	[Fact]
	public void WithoutFightsLeftTheAttackBeginsNoFight()
	{
		Api.Guild own = OwnGuild();
		OpenWarBattle();
		Card2pb.UserSociatyBattlePersonal mine = Api.WarOf(own).Personal[Me.U.id];
		OnServer(p => mine.times = 0);
		Sync();
		Until(() => StateUnionwar.share.leavetime == 0, "no fight left shown");
		Click(Battle + "/pgo_anchor2_01/button_attack");
		WaitFor("ui_widget_warning_box2(Clone)");
		Settle();
		Assert.True(InState("StateUnionWarBattle"));
		Assert.False(Api.WarFightBegun.ContainsKey(Me.U.id));
		Assert.Equal(0, mine.times);
		Click("ui_widget_warning_box2(Clone)/btn_left");

		// the enemy changed twice, each member drawn shown by name
		OnServer(p => p.U.money += 10000);
		Sync();
		for (int i = 0; i < 2; i++)
		{
			long before = mine.current_player;
			Click(Battle + "/button_change");
			Until(() => mine.current_player != before && Label(Battle + "/label_ename") == World.FindPlayer(mine.current_player).U.nickname, "another member drawn and shown");
		}
	}
}
