// Stand-in for the game server's PvP seasons, the peak arena and the HTTP side of real-time PvP.
// Each day the arena, the 3v3 teams, the guild boss and the guild war are open from midnight to
// midnight (the windows the adventure menu checks). The peak arena ranks, across the areas, the
// top PeakEntryRank of each area's arena; they challenge those ranked near them, beating one
// ranked above takes that rank, and anyone may worship the top three once a day.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	const int PeakEntryRank = 3, PeakTopCount = 3, LadderWin = 20, LadderLoss = 10;
	static readonly Dictionary<long, List<PvpFightRecordContainer>> PeakRecords = new Dictionary<long, List<PvpFightRecordContainer>>();

	static void RegisterPvp()
	{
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

	public static void OpenSeasons(Player p)
	{
		int start = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
		int end = start + 86400;
		p.U.arena_start_time = start;
		p.U.arena_end_time = end;
		p.U.pvp3v3_start_time = start;
		p.U.pvp3v3_end_time = end;
		p.D.userSociatyBoss.start_time = start;
		p.D.userSociatyBoss.end_time = end;
		if (p.D.userSociatyBattle == null)
			p.D.userSociatyBattle = new UserSociatyBattle();
		p.D.userSociatyBattle.start_time = start;
		p.D.userSociatyBattle.end_time = end;
	}
}
