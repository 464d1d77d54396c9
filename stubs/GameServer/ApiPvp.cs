// Stand-in for the game server's PvP seasons, the peak arena, the score ring and the HTTP side of
// real-time PvP.
// Each day the arena, the 3v3 teams, the guild boss and the guild war are open from midnight to
// midnight (the windows the adventure menu checks). The peak arena ranks, across the areas, the
// top PeakEntryRank of each area's arena; they challenge those ranked near them, beating one
// ranked above takes that rank, and anyone may worship the top three once a day.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	internal const int PeakEntryRank = 3, PeakTopCount = 3, LadderWin = 20, LadderLoss = 10;
	static readonly Dictionary<long, List<PvpFightRecordContainer>> PeakRecords = new Dictionary<long, List<PvpFightRecordContainer>>();

	static void RegisterPvp()
	{
		On("Player/getPvpScore", c =>
		{
			ScoreTeam(c.P);
			Vigor(c.P);
			ScoreRanks(c.P);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/updateVigorCoolingTime", c =>
		{
			Vigor(c.P);
			return new PublicResponse();
		});
		On("ChallengeMatch/randPvpScorePlayer", c =>
		{
			// another player of the area with the heroes of his score-ring line-up (area_name carries
			// a title id for the client; none); a change of rival (type 2) is free once a day
			// (pvp_score_refresh_time the changes made), then costs cost_coins gems
			Player p = c.P, o = Npc.Opponent(p);
			if (c.Req<RandPvpScoreRequest>().type == 2)
			{
				if (p.U.pvp_score_refresh_time > 0)
					p.Pay(0, Tables.Config.pvpScoreConfig.cost_coins);
				p.U.pvp_score_refresh_time++;
			}
			ScoreTeam(p);
			Vigor(p);
			var r = new RandPvpScoreResponse
			{
				id = (int)o.U.id, area = o.Area, area_name = string.Empty, name = o.U.nickname,
				level = o.U.level, dan = o.U.pvp_dan, fight_point = ScorePower(o),
			};
			foreach (Lineup l in ScoreLine(o))
			{
				UserCardData u;
				if (o.D.userCard.TryGetValue(l.id, out u))
					r.userCard.Add(u);
			}
			return r;
		});
		On("ChallengeMatch/scorePvpBattle", c =>
		{
			ScorePvpBattleRequest q = c.Req<ScorePvpBattleRequest>();
			return ScoreFight(c.P, q.battle_type, q.victory == 1);
		});
		On("ChallengeMatch/scorePvpGroupRank", c =>
		{
			// the area's players who scored, by the day's points (type 1) or the week's (type 2)
			// (a row's rank its place, as the player's own rank reads it: ScoreRanks)
			Player p = c.P;
			bool week = c.Req<scorePvpGroupRankRequest>().type == 2;
			ScoreRanks(p);
			List<Player> all = ScoreOrder(p, week);
			var r = new scorePvpGroupRankResponse { status = true };
			for (int i = 0; i < all.Count; i++)
			{
				Player o = all[i];
				r.scorepvprankdata.Add(new PlayerContainer
				{
					id = o.U.id, area = o.Area, name = o.U.nickname, head = o.U.head, level = o.U.level, fight_point = o.FightPoint(),
					pvp_dan = o.U.pvp_dan, rank = i + 1, score = week ? o.U.scorepvp_week_integral : o.U.scorepvp_day_integral,
					sociaty_name = o.D.userSociaty == null ? string.Empty : o.D.userSociaty.name ?? string.Empty,
				});
			}
			return r;
		});
		On("ChallengeMatch/pvpScoreCross", c =>
		{
			// the sweep: the attack's vigor, and a fight without a battle, won with the odds
			// (pvpScoreCross.win_rand) of the power ratio the ring shows (StateScoreRing2.GetSuspectResultStr)
			Player p = c.P;
			PvpScoreCrossRequest q = c.Req<PvpScoreCrossRequest>();
			Player other = World.FindPlayer(q.enemyid);
			if (other == null)
				throw new Refuse("no such rival");
			PayVigor(p, q.type);
			PvpScoreCross odds = ScoreOdds(p.FightPoint(GroupType.group_scoreorworldboss), ScorePower(other), q.type);
			return ScoreFight(p, q.type, odds != null && World.Rng.Next(10000) < odds.win_rand);
		});
		On("ChallengeMatch/getPeakArenaUserInfo", c =>
		{
			Player p = c.P;
			List<Player> all = PeakPlayers(p);
			var r = new PeakArenaRankResponse { error = p.U.peak_arena_rank > 0 ? 1 : 2 };
			if (r.error == 1 && all.Count < 2)
				r.error = 3;
			if (r.error != 1)
				return r;
			int at = all.IndexOf(p);
			int from = Math.Max(0, Math.Min(at - 3, all.Count - 4));
			for (int i = from; i < all.Count && r.player.Count < 3; i++)
				if (all[i] != p)
					r.player.Add(PeakContainer(all[i]));
			return r;
		});
		On("ChallengeMatch/getPeakArenaTopPlayer", c =>
		{
			var r = new PvpRankResponse();
			foreach (Player top in PeakTop(c.P))
				r.player.Add(PeakContainer(top));
			return r;
		});
		On("ChallengeMatch/worshipTopPlayerForPeakArena", c =>
		{
			// 1 done (a reward), 2 not one of the top, 3 worshipped already today
			Player p = c.P;
			WorshipForPeakArenaRequest q = c.Req<WorshipForPeakArenaRequest>();
			int at = PeakTop(p).FindIndex(x => x.U.id == q.user_id);
			if (at < 0)
				return new WorshipForPeakArenaResponse { error = 2, reward = new RandReward() };
			if (p.U.peak_arena_worship[at] == 1)
				return new WorshipForPeakArenaResponse { error = 3, reward = new RandReward() };
			p.U.peak_arena_worship[at] = 1;
			var r = new WorshipForPeakArenaResponse { error = 1, reward = new RandReward { money = 2000 } };
			p.Give(r.reward);
			return r;
		});
		On("ChallengeMatch/peakArenaSettlement", c =>
		{
			Player p = c.P;
			PvpRequest q = c.Req<PvpRequest>();
			Player other = World.FindPlayer(q.player_id);
			int before = p.U.peak_arena_rank;
			if (p.U.arena_less_num > 0)
				p.U.arena_less_num--;
			p.ArenaCoolEnd = World.Now + 300;
			p.D.userInfo.arena_colling = 300;
			if (q.victory && other != null && other.U.peak_arena_rank > 0 && other.U.peak_arena_rank < before)
			{
				int rank = other.U.peak_arena_rank;
				other.U.peak_arena_rank = before;
				p.U.peak_arena_rank = rank;
				if (p.U.peak_arena_highest_rank == 0 || rank < p.U.peak_arena_highest_rank)
					p.U.peak_arena_highest_rank = rank;
			}
			p.Progress(1);
			var r = new WorshipForPeakArenaResponse { error = 1, reward = new RandReward { stardust = q.victory ? 30 : 10 } };
			p.Give(r.reward);
			AddRecord(PeakLog(p), other, p.Area, q.victory, before - p.U.peak_arena_rank);
			return r;
		});
		On("ChallengeMatch/chestNum", c =>
		{
			// the ladder's score after a real-time battle, by the match server's verdict: a win
			// adds LadderWin points and gold, a loss takes LadderLoss (never below 0)
			Player p = c.P;
			bool? won = MatchServer.TakeVerdict(p.U.id);
			var r = new chestNumResponse();
			if (won == true)
			{
				r.add_score = LadderWin;
				r.victory_reward = new RandReward { money = 1000 };
				p.Give(r.victory_reward);
			}
			else if (won == false)
				r.add_score = -Math.Min(LadderLoss, p.U.pvp_integral);
			p.U.pvp_integral += r.add_score;
			return r;
		});
		On("ChallengeMatch/peakArenaRecode", c =>
		{
			var r = new PvpFightRecordResponse();
			r.info.AddRange(PeakLog(c.P));
			return r;
		});
	}

	/// <summary>
	/// The peak arena's players in rank order: those already in it, and each area's top
	/// PeakEntryRank of the arena, who join it at the end.
	/// </summary>
	static List<Player> PeakPlayers(Player me)
	{
		var all = new List<Player>();
		foreach (AreaInfo area in World.Areas())
		{
			Player any = me.Area == area.id ? me : null;
			foreach (Player p in World.PlayersOf(area.id))
				if (any == null)
					any = p;
			if (any == null)
				continue;
			foreach (Player p in ArenaPlayers(any))
				if (p.U.peak_arena_rank > 0 || p.U.arena_rank <= PeakEntryRank)
					all.Add(p);
		}
		all.Sort((a, b) => (a.U.peak_arena_rank > 0 ? a.U.peak_arena_rank : int.MaxValue).CompareTo(b.U.peak_arena_rank > 0 ? b.U.peak_arena_rank : int.MaxValue));
		for (int i = 0; i < all.Count; i++)
		{
			all[i].U.peak_arena_rank = i + 1;
			if (all[i].U.peak_arena_highest_rank == 0 || i + 1 < all[i].U.peak_arena_highest_rank)
				all[i].U.peak_arena_highest_rank = i + 1;
		}
		return all;
	}

	static List<Player> PeakTop(Player me)
	{
		List<Player> all = PeakPlayers(me);
		List<Player> top = all.GetRange(0, Math.Min(PeakTopCount, all.Count));
		while (me.U.peak_arena_worship.Count < top.Count)
			me.U.peak_arena_worship.Add(0);
		return top;
	}

	static PlayerContainer PeakContainer(Player p)
	{
		PlayerContainer pc = Container(p);
		pc.rank = p.U.peak_arena_rank;
		return pc;
	}

	static List<PvpFightRecordContainer> PeakLog(Player p)
	{
		List<PvpFightRecordContainer> log;
		if (!PeakRecords.TryGetValue(p.U.id, out log))
			PeakRecords[p.U.id] = log = new List<PvpFightRecordContainer>();
		return log;
	}

	static void AddRecord(List<PvpFightRecordContainer> log, Player other, int area, bool won, int rankChange)
	{
		log.Insert(0, new PvpFightRecordContainer
		{
			user_id = other != null ? other.U.id : 0, area = other != null ? other.Area : area, name = other != null ? other.U.nickname : string.Empty,
			level = other != null ? other.U.level : 0, head = other != null ? other.U.head : string.Empty, status = won,
			rank_change = rankChange, time = (int)World.Now,
			userCard = other != null && other.D.userCard.Count > 0 ? Plain<UserCard>(new List<UserCardData>(other.D.userCard.Values)[0]) : null,
		});
		if (log.Count > 20)
			log.RemoveAt(20);
	}

	/// <summary>
	/// Both sides of a real-time ladder battle (type "2" 1v1, "1" 3v3): the player's ladder line-up;
	/// against a robot (enemy_id 1) one of the area's residents with theirs. A live opponent's
	/// heroes come over the match server (pvpSyncData), not here.
	/// </summary>
	static BattleCardsPropertyResponse RealTimeProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		r.myProperty.AddRange(Heroes(p, p.U.pvponlineline.Count > 0 ? p.U.pvponlineline : p.U.storyline));
		Player other = q.enemy_id == 1 ? Npc.Opponent(p) : World.FindPlayer(MatchServer.OpponentOf(p.U.id));
		if (other == null)
			return r;
		r.playerProperty.AddRange(Heroes(other, other.U.pvponlineline.Count > 0 ? other.U.pvponlineline : other.U.storyline));
		r.enemy_id = other.U.id;
		r.enemy_name = other.U.nickname;
		r.enemy_area = other.Area;
		r.enemy_score = other.U.pvp_integral;
		return r;
	}

	// the score ring: a season a week (Monday to Sunday), each day open from midnight to midnight;
	// vigor (up to pvpScoreConfig.max_vigor) comes back one each vigor_cd; an attack costs its
	// type's vigor; a win scores ScoreWin a point of vigor spent and grows the winning streak, a loss
	// breaks it; a sweep is won with the odds of the power ratio (pvpScoreCross). The dan (1 up) is
	// the highest of the pvpScore table the week's score reached; crossing a score of the group's
	// milestones (rewardPvpScoreArena type 3, group 2 type 4) gives its reward.
	const int ScoreWin = 10;
	static readonly Dictionary<long, long> VigorSince = new Dictionary<long, long>();
	static readonly Dictionary<long, int> ScoreWeek = new Dictionary<long, int>();

	public static List<Lineup> ScoreLine(Player p)
	{
		return p.U.pvpscoreline.Count > 0 ? p.U.pvpscoreline : p.U.storyline;
	}

	// the ring's team (which its screens show and its power is reckoned by) starts as the story team
	static void ScoreTeam(Player p)
	{
		if (p.U.pvpscoreline.Count == 0)
			foreach (Lineup l in p.U.storyline)
				p.U.pvpscoreline.Add(new Lineup { id = l.id, position = l.position, site = l.site });
	}

	static BossBattleType ScoreAttack(int type)
	{
		return Tables.Config.pvpScoreConfig.battle_type.Find(b => b.type == type) ?? new BossBattleType { type = type, vigor = 1 };
	}

	// the vigor come back since the last look, and the seconds until it is full (vigor_colling)
	static void Vigor(Player p)
	{
		PvpScoreConfig cfg = Tables.Config.pvpScoreConfig;
		long since;
		if (!VigorSince.TryGetValue(p.U.id, out since))
		{
			p.U.vigor = cfg.max_vigor;
			since = World.Now;
		}
		if (p.U.vigor < cfg.max_vigor && cfg.vigor_cd > 0)
		{
			int back = (int)Math.Min(cfg.max_vigor - p.U.vigor, (World.Now - since) / cfg.vigor_cd);
			p.U.vigor += back;
			since += back * cfg.vigor_cd;
		}
		if (p.U.vigor >= cfg.max_vigor)
			since = World.Now;
		VigorSince[p.U.id] = since;
		p.U.vigor_colling = p.U.vigor >= cfg.max_vigor ? 0 : (int)((cfg.max_vigor - p.U.vigor) * cfg.vigor_cd - (World.Now - since));
	}

	public static void PayVigor(Player p, int type)
	{
		Vigor(p);
		int cost = ScoreAttack(type).vigor;
		if (p.U.vigor < cost)
			throw new Refuse("not enough vigor");
		if (p.U.vigor >= Tables.Config.pvpScoreConfig.max_vigor)
			VigorSince[p.U.id] = World.Now;
		p.U.vigor -= cost;
		Vigor(p);
	}

	// a rival's power: that of the heroes he fights the score ring with (ScoreLine)
	static int ScorePower(Player o)
	{
		return o.FightPoint(o.U.pvpscoreline.Count > 0 ? GroupType.group_scoreorworldboss : GroupType.group_chuangguan);
	}

	/// <summary>
	/// The pvpScoreCross row of an attack as the ring reads it: the player's power taken at the
	/// type's fight_point_rate (ten-thousandths), over the rival's, in ten-thousandths, within the
	/// row's bounds (both exclusive); past ten times the rival's, the sure row (win_rand 10000).
	/// </summary>
	static PvpScoreCross ScoreOdds(int mine, int rival, int type)
	{
		int f = (int)(ScoreAttack(type).fight_point_rate / 10000f * mine);
		int rate = (int)((float)f / (float)rival * 10000);
		PvpScoreCross cross = Tables.Base.pvpScoreCross.Find(x => x.min_fight < rate && x.max_fight > rate);
		if (cross == null && rate > 100000)
			cross = Tables.Base.pvpScoreCross.Find(x => x.win_rand == 10000);
		return cross;
	}

	static ScorePvpBattleResponse ScoreFight(Player p, int type, bool won)
	{
		int add = won ? ScoreWin * ScoreAttack(type).vigor : 0;
		int before = p.U.scorepvp_week_integral;
		p.U.scorepvp_winning_streak = won ? p.U.scorepvp_winning_streak + 1 : 0;
		p.U.scorepvp_day_integral += add;
		p.U.scorepvp_week_integral += add;
		foreach (PvpScore d in Tables.Base.pvpScore)
			if (d.score <= p.U.scorepvp_week_integral && d.level > p.U.pvp_dan)
				p.U.pvp_dan = d.level;
		int milestones = p.U.scorepvp_group == 2 ? 4 : 3;
		foreach (RewardPvpScoreArena m in Tables.Base.rewardPvpScoreArena)
			if (m.type == milestones && before < m.dan && m.dan <= p.U.scorepvp_week_integral)
				p.Give(Player.RewardDetails(m.reward_id));
		ScoreRanks(p);
		var r = new ScorePvpBattleResponse { add_score = add, status = won ? 0 : 1 }; // 0 a win, 1 a loss (StateScoreRing2.SweepItem)
		// a streak reaching a row of the streak rewards (rewardArena type 15, dan the wins in a row) pays it
		RewardArena streak = won ? Tables.Base.rewardArena.Find(a => a.type == 15 && a.dan == p.U.scorepvp_winning_streak) : null;
		if (streak != null)
		{
			r.winning_streak_reward = Player.Reward(streak.reward_id);
			p.Give(r.winning_streak_reward);
		}
		return r;
	}

	// the area's players who scored, by the day's points or the week's, tied ones by their id
	static List<Player> ScoreOrder(Player me, bool week)
	{
		List<Player> all = new List<Player>(World.PlayersOf(me.Area)).FindAll(o => (week ? o.U.scorepvp_week_integral : o.U.scorepvp_day_integral) > 0);
		all.Sort((a, b) =>
		{
			int d = week ? b.U.scorepvp_week_integral.CompareTo(a.U.scorepvp_week_integral) : b.U.scorepvp_day_integral.CompareTo(a.U.scorepvp_day_integral);
			return d != 0 ? d : a.U.id.CompareTo(b.U.id);
		});
		return all;
	}

	// the day's and the week's rank of the area's players: their place in ScoreOrder, 0 with no points
	static void ScoreRanks(Player me)
	{
		List<Player> day = ScoreOrder(me, false), week = ScoreOrder(me, true);
		foreach (Player p in World.PlayersOf(me.Area))
		{
			p.U.scorepvp_day_rank = day.IndexOf(p) + 1;
			p.U.scorepvp_week_rank = week.IndexOf(p) + 1;
		}
	}

	public static void OpenSeasons(Player p)
	{
		int start = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
		int end = start + 86400;
		DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
		int week = System.Globalization.ISOWeek.GetWeekOfYear(DateTime.Today), was;
		// the season the client reads its reward rows by (rewardPvpScoreArena.season): the tables'
		p.U.scorepvp_season = Tables.Base.rewardPvpScoreArena.Count > 0 ? Tables.Base.rewardPvpScoreArena[0].season : 0;
		if (!ScoreWeek.TryGetValue(p.U.id, out was) || was != week)
		{
			ScoreWeek[p.U.id] = week;
			p.U.scorepvp_week_integral = 0;
			p.U.scorepvp_winning_streak = 0;
			p.U.pvp_dan = 1;
		}
		p.U.season_desc = monday.ToString("yyyy/MM/dd") + "-" + monday.AddDays(6).ToString("yyyy/MM/dd");
		p.U.scorepvp_start_time = start;
		p.U.scorepvp_end_time = end;
		p.U.scorepvp_day_integral = 0;
		p.U.pvp_score_refresh_time = 0;
		if (p.U.scorepvp_group == 0)
			p.U.scorepvp_group = 1;
		p.U.arena_start_time = start;
		p.U.arena_end_time = end;
		p.U.pvp3v3_start_time = start;
		p.U.pvp3v3_end_time = end;
		p.D.userSociatyBoss.start_time = start;
		p.D.userSociatyBoss.end_time = end;
		if (p.D.userSociatyBattle == null)
			p.D.userSociatyBattle = new UserSociatyBattle { scene = new UserSociatyBattleScene(), personal = new UserSociatyBattlePersonal() };     // the guild war screen reads them at once
		p.D.userSociatyBattle.start_time = start;
		p.D.userSociatyBattle.end_time = end;
		GoldRushDay(p, start);
	}
}
