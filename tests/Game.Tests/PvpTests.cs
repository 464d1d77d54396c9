// Tests of PvP (the ranking and peak arena, the real-time ladder over TCP), through the game's own
// screens from the main city and the server stand-in's match server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityNet;
using Xunit;
using static GameHarness;

public class PvpTests
{
	const string Arena = "ui_scene_arena_pvp(Clone)";
	const string Box = "ui_widget_warning_box(Clone)";

	// The adventure menu's ranking button, as the player opens the arena.
	static void OpenArena()
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_ranking");
		WaitState("StateArenaPVP");
		// the arena opens where the player left it: back from the peak arena to the area's
		if (GameRuntimeData.IsTopArena)
		{
			Until(() => StateArenaPVP.share.peakArenaresponse != null, "the peak arena's list");
			Click(Arena + "/btn_normal_arena");
		}
		Until(() => !GameRuntimeData.IsTopArena && !string.IsNullOrEmpty(Label(Slot(1) + "/label_desc")), "the arena's opponents");
	}

	static string Slot(int n)
	{
		return Arena + "/pgo_pvplist/widget_list_pvptargetitem_" + n;
	}

	static Player Ranked(int rank)
	{
		return World.PlayersOf(Me.Area).First(p => p.U.arena_rank == rank);
	}

	static void CloseBox()
	{
		Click(Box + "/btn_ok");
		Until(() => Find(Box) == null, "the message box to close");
	}

	const string Ring = "uiroot_scorering(Clone)", Ring2 = "uiroot_scorering_2(Clone)";

	// The stage the points race opens after (qiyuModulesConfig 10), cleared.
	static void RingStageCleared()
	{
		int stage = UnlockHelper.AdventureUnlockId(AdventureType.AdvScoreRing);
		OnServer(p =>
		{
			if (!p.D.userStory.ContainsKey(stage))
				p.D.userStory[stage] = new Card2pb.UserStory { story_id = stage, score = 1 };
		});
		Sync();
	}

	// The score ring's second screen with a rival shown.
	static void OpenScoreRing()
	{
		EnsureMainMenu();
		RingStageCleared();
		// full vigor, and the gems of two paid changes of rival whatever the tests before left
		OnServer(p =>
		{
			p.U.vigor = Tables.Config.pvpScoreConfig.max_vigor;
			p.U.gem = Math.Max(p.U.gem, 2 * Tables.Config.pvpScoreConfig.cost_coins);
		});
		Click("ui_scene_main_menu(Clone)/btn_pointsrace");
		WaitState("StateScoreRing");
		Until(() => StateScoreRing.share.m_isStart, "the day's score ring open");
		Settle();
		Click(Ring + "/btn_match");
		WaitState("StateScoreRing2");
		Until(() => BattleStatus.ScoreRingEnemy != null && Label(Ring2 + "/label_ename") == BattleStatus.ScoreRingEnemy.name, "the opponent shown");
	}

	// A sweep (full vigor first), its answer and the next rival read: whether the ring shows it won,
	// by its result or, past the group's last milestone, by the points it shows gained alone.
	static bool SweepShownWon()
	{
		// the last sweep's box, which shows only once a sweep opened it, closed
		UnityEngine.GameObject close = Find(Ring2 + "/pgo_gain01/btn_close_gain01") ?? Find(Ring2 + "/pgo_gain02/btn_close_gain02");
		if (close != null)
			Click(close);
		OnServer(p => p.U.vigor = Tables.Config.pvpScoreConfig.max_vigor);
		var rival = BattleStatus.ScoreRingEnemy;
		Click(Ring2 + "/button_attack3");
		Until(() => BattleStatus.ScoreRingEnemy != rival, "the sweep's answer and the next rival");
		Settle();
		if (Find(Ring2 + "/pgo_gain01") != null)
			return Label(Ring2 + "/pgo_gain01/label_sweepgainscore01") != "0";
		Assert.NotNull(Find(Ring2 + "/pgo_gain02"));
		return Label(Ring2 + "/pgo_gain02/label_sweep_result") == MLString.TextScoreringWin;
	}

	// The score ring: from the main city's points-race button a match finds an opponent of the
	// area, the change button another, each with the odds of each attack from the table; the attack
	// costs its vigor, a won fight scores points and counts the winning streak, a lost one scores
	// none and breaks it; the ring shows a sweep's result as the server scored it.
	[Fact]
	public void AScoreRingFightCostsVigorAndScoresAWin()
	{
		// before its stage the city's points-race button shows its lock, and a tap only tells the
		// stage; once it is cleared the lock is gone
		EnsureMainMenu();
		int stage = UnlockHelper.AdventureUnlockId(AdventureType.AdvScoreRing);
		Card2pb.UserStory cleared = null;
		OnServer(p =>
		{
			p.D.userStory.TryGetValue(stage, out cleared);
			p.D.userStory.Remove(stage);
		});
		try
		{
			Sync();
			EnsureMainMenu();
			Assert.NotNull(Find("ui_scene_main_menu(Clone)/btn_pointsrace/sprite_lock"));
			Click("ui_scene_main_menu(Clone)/btn_pointsrace");
			Assert.Equal(string.Format(MLString.stage_complete_open, GameInfoDatabase.FindStage(stage).prefix_name().Trim()), Label(Box + "/label_content"));
			CloseBox();
			Assert.False(InState("StateScoreRing"));
		}
		finally
		{
			OnServer(p => p.D.userStory[stage] = cleared ?? new Card2pb.UserStory { story_id = stage, score = 1 });
			Sync();
		}
		EnsureMainMenu();
		Assert.Null(Find("ui_scene_main_menu(Clone)/btn_pointsrace/sprite_lock"));
		Click("ui_scene_main_menu(Clone)/btn_pointsrace");
		WaitState("StateScoreRing");
		Until(() => StateScoreRing.share.m_isStart, "the day's score ring open");
		Settle();
		// the "not open" and potion boxes only once opened: the first while the day's ring is closed,
		// until its OK; no opponent's info, cheer or wait for a match on this page
		Assert.Null(Find(Ring + "/pgo_disable_panel"));
		Assert.Null(Find(Ring + "/pgo_use_box"));
		Assert.True(Find(Ring + "/pgo_enemyinfo") == null && Find(Ring + "/mltext_jrgwyjsq") == null && Find(Ring + "/mltext_dengdaipipei") == null);
		long end = Me.U.scorepvp_end_time;
		OnServer(p => p.U.scorepvp_end_time = p.U.scorepvp_start_time + 1);
		Sync();
		Until(() => !StateScoreRing.share.m_isStart, "the ring closed");
		Click(Ring + "/btn_match");
		Assert.Equal(MLString.TextBenZhouJiFenSaiShangWeiKaiQi, Label(Ring + "/pgo_disable_panel/label_effect1"));
		Click(Ring + "/pgo_disable_panel/but_ok");
		Assert.Null(Find(Ring + "/pgo_disable_panel"));
		OnServer(p => p.U.scorepvp_end_time = end);
		Sync();
		Until(() => StateScoreRing.share.m_isStart, "the ring open again");

		// the week's ranking with points tied: one ahead, two others with the player's points; the
		// player's own row and the list give the player the same rank
		var points = World.PlayersOf(Me.Area).ToDictionary(p => p, p => p.U.scorepvp_week_integral);
		try
		{
			List<Player> others = World.PlayersOf(Me.Area).Where(p => p.U.id < Me.U.id).OrderBy(p => p.U.id).Take(3).ToList();
			Assert.Equal(3, others.Count);
			OnServer(me =>
			{
				foreach (Player o in points.Keys)
					o.U.scorepvp_week_integral = 0;
				others[0].U.scorepvp_week_integral = 50;
				others[1].U.scorepvp_week_integral = others[2].U.scorepvp_week_integral = me.U.scorepvp_week_integral = 10;
			});
			Click(Ring + "/pgo_upanchor/btn_rank");
			const string Rows = "ui_score_ranklist(Clone)/pgo_ranklist/wrap_weeklist_item";
			Until(() => WithLabel(Rows, Me.U.nickname) != null, "the player in the week's ranking");
			string rank = WithLabel(Rows, Me.U.nickname).transform.Find("label_rank").GetComponent<UILabel>().text;
			Assert.Equal(rank, Label("ui_score_ranklist(Clone)/pgo_panel_myrank/my_mltext_mc"));
			Assert.Equal("4", rank);
			Click("ui_score_ranklist(Clone)/btn_close");
		}
		finally
		{
			OnServer(me =>
			{
				foreach (KeyValuePair<Player, int> kv in points)
					kv.Key.U.scorepvp_week_integral = kv.Value;
			});
			Sync();
		}
		// the group's milestones, which the victory screen shows, are those of the season sent
		Assert.NotEmpty(GameInfoDatabase.FindRewardPvpScoresByType(Me.U.scorepvp_group == 2 ? 4 : 3));
		int vigor = Me.U.vigor, week = Me.U.scorepvp_week_integral, streak = Me.U.scorepvp_winning_streak;
		Until(() => Label(Ring + "/label_jingli") == vigor + "/" + Tables.Config.pvpScoreConfig.max_vigor, "the player's vigor shown");
		// the day's changes not made yet, and the gems of the paid one whatever the tests before left
		OnServer(p =>
		{
			p.U.pvp_score_refresh_time = 0;
			p.U.gem = Math.Max(p.U.gem, Tables.Config.pvpScoreConfig.cost_coins);
		});
		Click(Ring + "/btn_match");
		WaitState("StateScoreRing2");
		Until(() => BattleStatus.ScoreRingEnemy != null && Label(Ring2 + "/label_ename") == BattleStatus.ScoreRingEnemy.name, "the opponent shown");
		Assert.Null(Find(Ring2 + "/pgo_gain01") ?? Find(Ring2 + "/pgo_gain02") ?? Find(Ring2 + "/pgo_use_box") ?? Find(Ring2 + "/mltext_shishiduizhanguize"));
		// another opponent, whose heroes are shown without an exception: the day's first change is
		// free, the next costs the gems the screen shows
		long gem = Me.U.gem;
		var first = BattleStatus.ScoreRingEnemy;
		NoException(() =>
		{
			Click(Ring2 + "/button_change");
			Until(() => BattleStatus.ScoreRingEnemy != first && Label(Ring2 + "/label_ename") == BattleStatus.ScoreRingEnemy.name, "the other opponent shown");
		});
		Assert.Equal(gem, Me.U.gem);
		var second = BattleStatus.ScoreRingEnemy;
		Click(Ring2 + "/button_change");
		Until(() => BattleStatus.ScoreRingEnemy != second, "a third opponent");
		Assert.Equal(gem - int.Parse(Label(Ring2 + "/label_changeenemy_cost")), Me.U.gem);
		Assert.Contains(Label(Ring2 + "/label_winrate3"), Tables.Base.pvpScoreCross.Select(x => x.desc_en));
		// a sweep: the result the ring shows is the one the server scored
		bool shown = SweepShownWon(), scored = Me.U.scorepvp_week_integral > week;
		Assert.Equal(scored ? streak + 1 : 0, Me.U.scorepvp_winning_streak);
		Assert.Equal(scored, shown);
		vigor = Me.U.vigor;
		week = Me.U.scorepvp_week_integral;
		streak = Me.U.scorepvp_winning_streak;
		Click(Ring2 + "/button_attack");
		Until(() => InState("StateBattleVictory") || InState("StateBattleFail"), "the battle's end", 60f);
		Assert.Equal(vigor - Tables.Config.pvpScoreConfig.battle_type[0].vigor, Me.U.vigor);
		bool won = InState("StateBattleVictory");
		Until(() => Me.U.scorepvp_winning_streak == (won ? streak + 1 : 0), "the fight reported");
		Assert.Equal(week + (won ? 10 * Tables.Config.pvpScoreConfig.battle_type[0].vigor : 0), Me.U.scorepvp_week_integral);
		Settle();
	}

	// The sweep is won with the odds the ring shows for the two powers (pvpScoreCross.win_rand, the
	// player's power at the sweep's fight_point_rate): one weak hero against the area's teams shows
	// the lowest odds, and loses; heroes far past the rival show a sure win, and the win that brings
	// the streak to a row of the streak rewards (rewardArena type 15) pays that row.
	[Fact]
	public void ASweepGoesByTheRingsOddsAndAReachedStreakPays()
	{
		OpenScoreRing();
		List<Card2pb.Lineup> team = new List<Card2pb.Lineup>(Me.U.pvpscoreline);
		var levels = team.ToDictionary(l => l.id, l => Me.D.userCard[l.id].level);
		Card2pb.PvpScoreCross low = Tables.Base.pvpScoreCross.OrderBy(x => x.win_rand).First(), sure = Tables.Base.pvpScoreCross.Find(x => x.win_rand == 10000);
		try
		{
			OnServer(p =>
			{
				p.U.pvpscoreline.RemoveRange(1, p.U.pvpscoreline.Count - 1);
				p.D.userCard[team[0].id].level = 1;
			});
			Sync();
			Click(Ring2 + "/button_change");
			Until(() => Label(Ring2 + "/label_winrate3") == low.desc_en, "the lowest odds shown");
			bool lost = false;
			for (int i = 0; i < 10 && !lost; i++)
				lost = !SweepShownWon();
			Assert.True(lost, "ten sweeps at " + low.win_rand + " in 10000 all won");

			Card2pb.RewardArena row = Tables.Base.rewardArena.Where(a => a.type == 15).OrderBy(a => a.dan).First();
			OnServer(p =>
			{
				p.U.pvpscoreline.Clear();
				p.U.pvpscoreline.AddRange(team);
				foreach (Card2pb.Lineup l in team)
					p.D.userCard[l.id].level = 1000;
				p.U.scorepvp_winning_streak = row.dan - 1;
			});
			Sync();
			Click(Ring2 + "/button_change");
			Until(() => Label(Ring2 + "/label_winrate3") == sure.desc_en, "a sure win shown");
			int money = Me.U.money;
			Assert.True(SweepShownWon());
			Assert.Equal(row.dan, Me.U.scorepvp_winning_streak);
			Assert.Equal(string.Format(MLString.scoreringvictorytimesinfo, row.dan), Label(Ring2 + "/pgo_gain02/label_markreward"));
			Assert.Equal(money + Tables.Reward.randRewardDetail.Where(d => d.reward_id == row.reward_id && d.type == 1).Sum(d => d.object_num), Me.U.money);
		}
		finally
		{
			OnServer(p =>
			{
				p.U.pvpscoreline.Clear();
				p.U.pvpscoreline.AddRange(team);
				foreach (Card2pb.Lineup l in team)
					p.D.userCard[l.id].level = levels[l.id];
			});
			Sync();
		}
	}

	[Fact]
	public void ArenaListsTheThreeRankedAboveThePlayer()
	{
		OpenArena();
		int mine = Me.U.arena_rank;
		for (int n = 1; n <= 3; n++)
		{
			string name = Label(Slot(n) + "/label_desc");
			Player p = World.PlayersOf(Me.Area).Single(x => x.U.nickname == name);
			Assert.True(p.U.arena_rank < mine || mine <= 3, name + " ranks " + p.U.arena_rank + ", the player " + mine);
			Assert.NotEqual(Me, p);
			// each rival's info, opened one after the other on the screen, shows all his heroes
			Click(Slot(n) + "/button_fight_" + (n - 1));
			Assert.Equal(p.BoardUser(0).cards.Count(c => c.position <= 5), Enumerable.Range(0, 5).Count(i => Find(Arena + "/player_info/hero_item_" + i) != null));
			Click(Arena + "/player_info/button_close_playerinfo");
		}
		Assert.Equal(Me.U.arena_less_num + "/" + Tables.Config.baseConfig.pvpRankMaxDailyTimes, Label(Arena + "/label_challenge_cd"));
	}

	// A new player's heroes lose to the residents ranked above: the challenge is spent, the rank
	// kept, and the fight shows in the record.
	[Fact]
	public void ALostChallengeIsSpentAndRecorded()
	{
		OpenArena();
		OnServer(p => p.ArenaCoolEnd = 0);
		Sync();
		Until(() => GameRuntimeData.userinfo.arena_colling == 0, "no cooldown");
		int left = Me.U.arena_less_num, rank = Me.U.arena_rank, records = Me.ArenaRecords.Count;
		string name = Label(Slot(1) + "/label_desc");
		Click(Slot(1) + "/button_fight_0");
		Assert.Equal(name, Label(Arena + "/player_info/label_name").Substring(Label(Arena + "/player_info/label_name").Length - name.Length));
		Click(Arena + "/player_info/btn_fight");
		Until(() => InState("StateBattleFail"), "the battle lost", 60f);
		Until(() => Me.ArenaRecords.Count == records + 1, "the fight recorded");
		Assert.Equal(left - 1, Me.U.arena_less_num);
		Assert.Equal(rank, Me.U.arena_rank);
		Assert.False(Me.ArenaRecords[0].status);
		Assert.Equal(name, Me.ArenaRecords[0].name);

		Click("battle_fail(Clone)/btn_continue");
		// the damage screen: our damage, and the bar its share of both sides' (the enemy's won)
		float bar = Find("uiroot_battle_analyzing(Clone)/sprite_bar").GetComponent<UISprite>().fillAmount;
		Assert.True(int.Parse(Label("uiroot_battle_analyzing(Clone)/label_dmg")) > 0 && bar > 0f && bar < 1f, "damage shown, bar " + bar);
		Click("uiroot_battle_analyzing(Clone)/btn_ok");
		WaitState("StateArenaPVP");
		// the arena counts down its five minutes' cooldown
		Until(() => ("" + Label(Arena + "/label_challenge_cd")).StartsWith("04:"), "the cooldown shown");
		Click(Arena + "/btn_record");
		Until(() => WithLabel(Arena + "/record/record_grid", name) != null, "the fight in the record");
		Click(Arena + "/record/button_close_record");
		// five minutes on, the cooldown has run out
		OnServer(p => p.ArenaCoolEnd -= 300);
		Sync();
		Until(() => Label(Arena + "/label_challenge_cd") == left - 1 + "/" + Tables.Config.baseConfig.pvpRankMaxDailyTimes, "the cooldown run out");
	}

	// Heroes far past the rival's win the challenge: the player takes the rival's rank, and the
	// victory screen shows that rank and, with an up arrow, the places gained.
	[Fact]
	public void AWonChallengeShowsTheRankAndThePlacesGained()
	{
		EnsureMainMenu();
		var levels = Me.D.userCard.Values.ToDictionary(u => u.id, u => u.level);
		OnServer(p =>
		{
			// a player at the top (as the peak arena's test leaves him) trades places with the last
			if (p.U.arena_rank <= 3)
			{
				Player last = World.PlayersOf(p.Area).OrderBy(x => x.U.arena_rank).Last();
				int top = p.U.arena_rank;
				p.U.arena_rank = last.U.arena_rank;
				last.U.arena_rank = top;
			}
			p.ArenaCoolEnd = 0;
			p.U.arena_less_num = Math.Max(p.U.arena_less_num, 1);
			foreach (var u in p.D.userCard.Values)
				u.level = 1000;
		});
		try
		{
			Sync();
			OpenArena();
			Until(() => GameRuntimeData.userinfo.arena_colling == 0, "no cooldown");
			int mine = Me.U.arena_rank;
			string name = Label(Slot(1) + "/label_desc");
			int rival = World.PlayersOf(Me.Area).Single(x => x.U.nickname == name).U.arena_rank;
			Assert.True(rival < mine, name + " ranks " + rival + ", the player " + mine);
			Click(Slot(1) + "/button_fight_0");
			Click(Arena + "/player_info/btn_fight");
			Until(() => InState("VictoryShowPvP"), "the battle won", 60f);
			Until(() => Me.U.arena_rank == rival, "the rival's rank taken");
			const string Win = "uiroot_win_pve_2d(Clone)/widget_arenawin_1/";
			Assert.Equal(rival.ToString(), Label(Win + "label_2a"));
			Assert.Equal("↑" + (mine - rival), Label(Win + "label_2b"));
			Click("uiroot_win_pve_2d(Clone)/btn_ok");
			Click("uiroot_battle_analyzing(Clone)/btn_ok");
			WaitState("StateArenaPVP");
		}
		finally
		{
			OnServer(p =>
			{
				foreach (var u in p.D.userCard.Values)
					if (levels.ContainsKey(u.id))
						u.level = levels[u.id];
			});
			Sync();
		}
	}

	[Fact]
	public void PeakArenaTakesOnlyAnAreasTopThree()
	{
		OpenArena();
		OnServer(p =>
		{
			if (p.U.arena_rank <= 3)
			{
				Player last = World.PlayersOf(p.Area).OrderBy(x => x.U.arena_rank).Last();
				int mine = p.U.arena_rank;
				p.U.arena_rank = last.U.arena_rank;
				last.U.arena_rank = mine;
			}
			p.U.peak_arena_rank = 0;
		});
		Click(Arena + "/btn_normal_arena");
		WaitFor(Box);
		Assert.False(GameRuntimeData.IsTopArena);
		CloseBox();

		// taking the first place of the area's arena opens the peak arena
		OnServer(p =>
		{
			Player first = Ranked(1);
			first.U.arena_rank = p.U.arena_rank;
			p.U.arena_rank = 1;
		});
		Card2pb.PeakArenaRankResponse refused = StateArenaPVP.share.peakArenaresponse;
		Click(Arena + "/btn_normal_arena");
		Until(() => StateArenaPVP.share.peakArenaresponse != refused, "the peak arena's list");
		Assert.True(GameRuntimeData.IsTopArena);
		Assert.True(Me.U.peak_arena_rank > 0);
		Assert.Null(Find(Box));
	}

	[Fact]
	public void WorshippingATopPlayerPaysOnceADay()
	{
		OpenArena();
		OnServer(p => p.U.peak_arena_worship.Clear());
		Click(Arena + "/btn_peak_arena");
		Until(() => StateArenaPVP.share.Is_Warship, "the worship list");
		long money = Me.U.money;
		Click(Slot(1) + "/button_fight_0");
		Until(() => Me.U.money == money + 2000, "the worship's gold");
		Assert.Equal(1, Me.U.peak_arena_worship[0]);
		Wait(1f);

		Click(Slot(1) + "/button_fight_0");
		WaitFor(Box);
		Assert.Equal(money + 2000, Me.U.money);
		CloseBox();
	}

	[Fact]
	public void ClearingTheChallengeCooldownCostsGems()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.ArenaCoolEnd = World.Now + 300;
			p.U.gem = Math.Max(p.U.gem, Tables.Config.baseConfig.clearPvpRankCdPrice);     // whatever the tests before left
		});
		OpenArena();
		Until(() => GameRuntimeData.userinfo.arena_colling > 0, "the cooldown");
		long gem = Me.U.gem;
		Click(Arena + "/btn_reset_cd");
		Until(() => Me.U.gem == gem - Tables.Config.baseConfig.clearPvpRankCdPrice, "the gems paid");
		Until(() => GameRuntimeData.userinfo.arena_colling == 0, "the cooldown cleared");
	}

	// The ladder as the game goes back to it after its battle (the mode window offers only the 3v3
	// ladders), with the player's first heroes in the ladder line-up.
	internal static void OpenLadder()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.pvponlineline.Clear();
			foreach (UserCardData c in p.D.userCard.Values.Take(3))
				p.U.pvponlineline.Add(new Card2pb.Lineup { id = c.id, position = p.U.pvponlineline.Count + 1, site = 1 });
		});
		Sync();
		WidgetStatePvpMode.mPvpMode = WidgetStatePvpMode.PvpMode.None;
		StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaMenuMatching);
		WaitState("StateArenaMatching");
	}

	internal static void LeaveLadder()
	{
		ClientManager.Get.CloseConnection();
		EnsureMainMenu();
	}

	// A score in the top stage (no stage after it): the ladder shows that stage and no next one.
	// The top stage is the highest id: the reward lists sort the stage table in place, highest first.
	[Fact]
	public void TheLadderShowsNoStageAfterTheTopOne()
	{
		EnsureMainMenu();
		int score = Me.U.pvp_integral;
		OnServer(p => p.U.pvp_integral = GameInfoDatabase.info.pvpStage.MaxBy(s => s.id).min_points);
		try
		{
			OpenLadder();
			Until(() => Label("label_next_level_score") == string.Format(MLString.RealTime_NextScore, MLString.Text00091, MLString.Text00091), "no next stage shown");
			Assert.Equal(string.Format(MLString.RealTime_CurDegree, GameInfoDatabase.info.pvpStage.MaxBy(s => s.id).name()), Label("label_now_degree"));
		}
		finally
		{
			OnServer(p => p.U.pvp_integral = score);
			LeaveLadder();
		}
	}

	[Fact]
	public void ALoneLadderSearchMeetsARobot()
	{
		OpenLadder();
		try
		{
			// the reward info (and no "not open" box) only once opened: the stages' rows with their rewards,
			// hidden on the battle tab
			const string Info = "uiroot_arena_matching(Clone)/pgo_info";
			string rows = Info + "/Scroll_View_Reward/pgo_rewardranklist/wrap_rewardlist_item/";
			Assert.Null(Find(Info) ?? Find("uiroot_arena_matching(Clone)/pgo_disable_panel"));
			Click("uiroot_arena_matching(Clone)/btn_rewardbox");
			Assert.Equal(GameInfoDatabase.info.pvpStage[4].name(), Label(rows + "widget_realrankrewarditem_5/Label_mc"));
			Click(Info + "/btn_battle_reward");
			Assert.Null(Find(rows + "widget_realrankrewarditem_1"));
			Click(Info + "/btn_info_close");
			Assert.Null(Find(Info));
			Click("uiroot_arena_matching(Clone)/btn_match");
			Until(() => InState("StateBattleMain"), "the robot battle", 30f);
			Assert.Equal(BattleType.RealTime1v1, BattleStatus.battleType);
			Assert.False(BattleStatus.isRealtime);
			// the robot plays one of the area's other residents (a player of another test's account among them)
			Assert.Contains(World.PlayersOf(Me.Area), p => p != Me && p.U.nickname == BattleStatus.pvpUserData.nick_name);
			Assert.NotEmpty(BattleStatus.battleInfo.playerProperty);
			Assert.Equal(Me.U.pvponlineline.Count, BattleStatus.battleInfo.myProperty.Count);
			Until(() => InState("StateBattleFail") || InState("StateBattleVictory"), "the battle's end", 60f);
		}
		finally
		{
			LeaveLadder();
		}
	}

	// A message (NetPacket) sent on the match server's socket as the game sends it.
	internal static void Packet<T>(TcpClient tcp, string key, T message)
	{
		var packet = new NetPacket();
		packet.BeginWrite(key);
		packet.WriteStream(JPParser.GameProtoSerialize(message));
		packet.EncodeHeader();
		tcp.GetStream().Write(packet.data, 0, packet.data.Length);
	}

	// A second player on the match server, speaking its messages (NetPacket) over a plain socket;
	// what it receives is read on its own thread while the game runs its frames.
	sealed class Rival : IDisposable
	{
		readonly TcpClient mTcp = new TcpClient("127.0.0.1", Port + 1);
		readonly List<NetPacket> mReceived = new List<NetPacket>();

		public Rival()
		{
			new System.Threading.Thread(Read) { IsBackground = true }.Start();
		}

		public void Send<T>(string key, T message)
		{
			Packet(mTcp, key, message);
		}

		// Runs the game's frames until a message of that key came (earlier ones of other keys are dropped).
		public T Receive<T>(string key)
		{
			NetPacket found = null;
			Until(() =>
			{
				lock (mReceived)
				{
					int at = mReceived.FindIndex(x => x.key == key);
					if (at < 0)
						return false;
					found = mReceived[at];
					mReceived.RemoveRange(0, at + 1);
					return true;
				}
			}, "the rival's " + key);
			return JPParser.GameProtoDeserialize<T>(found.ReadStream());
		}

		void Read()
		{
			try
			{
				while (true)
				{
					byte[] head = Read(4);
					NetPacket packet = NetPacket.FromBody(Read((head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3]));
					lock (mReceived)
						mReceived.Add(packet);
				}
			}
			catch (Exception)
			{
			}
		}

		byte[] Read(int n)
		{
			var buf = new byte[n];
			for (int got = 0; got < n; )
			{
				int r = mTcp.GetStream().Read(buf, got, n - got);
				if (r <= 0)
					throw new EndOfStreamException();
				got += r;
			}
			return buf;
		}

		public void Dispose()
		{
			mTcp.Close();
		}
	}

	[Fact]
	public void TwoLadderSearchesArePairedAndTradeTheirHeroes()
	{
		OpenLadder();
		Player orla = World.PlayersOf(Me.Area).First(p => p.U.nickname == "Orla");
		int score = Me.U.pvp_integral;
		using (var rival = new Rival())
		{
			try
			{
				rival.Send("login", new GameProto.LoginRequest { id = orla.U.id, userName = "Orla", area_id = Me.Area, version = 6 });
				Assert.Equal(GameProto.LoginResponse.Status.SUCCESS, rival.Receive<GameProto.LoginResponse>("login").status);
				rival.Send("PVPRequest", new GameProto.PVPRequest { level = orla.U.level });

				Click("uiroot_arena_matching(Clone)/btn_match");
				GameProto.PVPResponse room = rival.Receive<GameProto.PVPResponse>("PVPRequest");
				Assert.Equal(Me.U.id, room.pvp_enemy_id);
				GameProto.PVPSyncData mine = rival.Receive<GameProto.PVPSyncData>("pvpSyncData");
				Assert.Equal(Me.U.id, mine.user_id);
				Assert.Equal(Me.U.pvponlineline.Count, mine.pvpPlayerPropertyData.Count);
				rival.Send("pvpSyncData", new GameProto.PVPSyncData { user_id = orla.U.id, nick_name = "Orla", user_area = Me.Area, user_level = orla.U.level });
				rival.Send("PVPReady", new GameProto.PVPReadyRequest { room_id = room.room_id });

				// both sides ready: the room starts
				rival.Receive<GameProto.PVPReadyResponse>("PVPReady");
				Assert.True(BattleStatus.isRealtime);
				Assert.Equal(room.room_id, BattleStatus.RoomID);
				Assert.Equal(orla.U.id, GameRuntimeData.currentPVP);
				Assert.Equal("Orla", BattleStatus.pvpUserData.nick_name);
				// the rival leaves once the battle is on (a leaving told before it would go to the last battle)
				Until(() => InState("StateBattleMain") && BattleManager.share.winner == BattleManager.Winner.NoResult, "the battle", 30f);
			}
			finally
			{
				rival.Dispose();
			}
		}
		try
		{
			// the rival left: the match server gives the battle to the player
			Until(() => InState("StateBattleVictory"), "the battle won", 60f);
			Assert.Equal(BattleManager.Winner.Self, BattleManager.share.winner);
			Until(() => Me.U.pvp_integral == score + 20, "the ladder's points for the win");
			Settle();
		}
		finally
		{
			LeaveLadder();
		}
	}
}
