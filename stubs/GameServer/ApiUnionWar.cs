// Stand-in for the game server's classic guild war: each day from sociatyBattleConfig's start_hour
// for keep_time seconds a guild is paired with another guild the server has (its own area's first);
// the war's state travels as attached info (userSociatyBattle, userSociatyBattleFullInfo: both
// guilds with their members' line-ups). A member fights the opponent's member drawn for them (their
// defence line-up); a won fight, a sweep of one beaten before, or a bomb brings the guild morale
// and construction and is kept as the war's event; the week's kill ranking counts each fighter's
// won fights of the wars since Monday. The war's two bosses (sociatyBattleConfig's little and big
// dragon) come by the clock its times give; a member's hit at one takes its life and counts as his
// guild's damage to it.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public class War
	{
		public Guild A, B;
		public int Start;
		public readonly List<UserSociatyBattleEvent> Events = new List<UserSociatyBattleEvent>();
		public readonly Dictionary<long, UserSociatyBattlePersonal> Personal = new Dictionary<long, UserSociatyBattlePersonal>();
		public readonly Dictionary<int, int> Morale = new Dictionary<int, int>();
		public readonly Dictionary<int, int> Construct = new Dictionary<int, int>();
		// when each member's next fight comes back
		public readonly Dictionary<long, long> RecoverAt = new Dictionary<long, long>();
		// each boss's (0 the little dragon, 1 the big) coming, life left in it, when it fell in it,
		// and each guild's damage to it
		public readonly int[] BossComing = { -1, -1 }, BossDeadTime = new int[2];
		public readonly long[] BossLife = new long[2];
		public readonly Dictionary<int, int>[] BossDamage = { new Dictionary<int, int>(), new Dictionary<int, int>() };

		public Guild Other(Guild g)
		{
			return g == A ? B : A;
		}
	}

	// the fights a member holds at most (the client shows the recovery timer below it)
	public const int WarTimes = 5;
	public static readonly List<War> Wars = new List<War>();
	// the opponent of each member's fight begun on the battle screen and not yet reported
	public static readonly Dictionary<long, long> WarFightBegun = new Dictionary<long, long>();
	// each fighter's kills (fights won, as the war's kill ranking counts them) by the war's start
	public static readonly Dictionary<long, Dictionary<int, int>> WarKills = new Dictionary<long, Dictionary<int, int>>();

	static void RegisterUnionWar()
	{
		On("Sociaty/updateBattle", c =>
		{
			ShowWar(c.P);
			return new PublicResponse { status = true };
		});
		// the week's ranking: the area's guilds by the morale of their wars since Monday
		On("LeadBoard/getSociatyBattleRank", c =>
		{
			Player p = c.P;
			long monday = WarWeek();
			Func<Guild, int> week = g =>
			{
				int sum = 0;
				foreach (KeyValuePair<int, int> kv in g.WarScores)
					sum += kv.Key >= monday ? kv.Value : 0;
				return sum;
			};
			List<Guild> all = Guilds.FindAll(g => g.Area == p.Area && week(g) > 0);
			all.Sort((a, b) => week(b).CompareTo(week(a)));
			var r = new SociatyBattleRankResponse { status = true, self = new SociatyBattleRankSociatyInfo() };
			foreach (Guild g in all)
			{
				r.info.Add(new SociatyBattleRankSociatyInfo { name = g.Info.name });
				if (g.Info.id == p.U.sociaty_id)
					r.self = r.info[r.info.Count - 1];
			}
			return r;
		});
		On("Sociaty/getSociatyBattleOpponentInfo", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			War w = WarOf(g);
			p.D.userSociatyBattleFullInfo = w == null ? new UserSociatyBattleFullInfo()
				: new UserSociatyBattleFullInfo { status = 1, mySociaty = Lineups(g), opponentSociaty = Lineups(w.Other(g)) };
			ShowWar(p);
			return new PublicResponse { status = true };
		});
		On("Sociaty/refreshPlayer", c =>
		{
			// 1 drawn, 2 not enough gold for another draw, 3 no one to fight; need_refresh 0 keeps the
			// member drawn unless the player has beaten them since
			Player p = c.P;
			Guild g = GuildOf(p);
			War w = WarOf(g);
			if (w == null)
				return new SociatyBattleRefreshPlayerResponse { error = 3 };
			UserSociatyBattlePersonal mine = WarPersonal(w, p);
			List<long> theirs = w.Other(g).Members;
			bool keep = c.Req<SociatyBattleRefreshPlayerRequest>().need_refresh == 0 && theirs.Contains(mine.current_player) && !Beaten(w, p.U.id, mine.current_player);
			if (!keep)
			{
				var pick = theirs.FindAll(id => id != mine.current_player);
				if (pick.Count == 0)
					pick = theirs;
				if (pick.Count == 0)
					return new SociatyBattleRefreshPlayerResponse { error = 3 };
				if (c.Req<SociatyBattleRefreshPlayerRequest>().need_refresh != 0)
				{
					List<int> prices = Tables.Config.sociatyBattleConfig.refresh_player_money;
					int price = prices.Count == 0 ? 0 : prices[Math.Min(mine.refresh_player_times, prices.Count - 1)];
					if (p.U.money < price)
						return new SociatyBattleRefreshPlayerResponse { error = 2 };
					p.Pay(price, 0);
					mine.refresh_player_times++;
				}
				mine.current_player = (int)pick[World.Rng.Next(pick.Count)];
			}
			ShowWar(p);
			Guild other = w.Other(g);
			UserSociatyBattlePersonal enemy = WarPersonal(w, World.FindPlayer(mine.current_player));
			return new SociatyBattleRefreshPlayerResponse { error = 1, winning_streak = enemy.winning_streak, morale = Count(w.Morale, other), construct = Count(w.Construct, other) };
		});
		On("Sociaty/battle", c =>
		{
			// the end of a fight begun on the battle screen, or a win by a sweep (one beaten before
			// without a bomb, a fight used, quick_battle_vip) or by a bomb (one of the player's, else
			// gems). 1 counted, 2 not enough gems, 3 refused
			Player p = c.P;
			SociatyBattleRequest q = c.Req<SociatyBattleRequest>();
			Guild g = GuildOf(p);
			War w = WarOf(g);
			SociatyBattleConfig cfg = Tables.Config.sociatyBattleConfig;
			if (w != null && Running(w) && q.is_vs_user == 0)
				return HitBoss(w, p, q);
			if (w == null || !Running(w) || !w.Other(g).Members.Contains(q.enemy_id))
				return new SociatyBattleResponse { error = 3 };
			UserSociatyBattlePersonal mine = WarPersonal(w, p);
			long begun;
			bool fought = WarFightBegun.TryGetValue(p.U.id, out begun) && begun == q.enemy_id && q.use_bomb == 0;
			if (fought)
				WarFightBegun.Remove(p.U.id);
			if (q.is_win != 1)
			{
				// a lost fight brings nothing and ends the winning streak
				if (!fought)
					return new SociatyBattleResponse { error = 3 };
				mine.winning_streak = 0;
				CountKill(w, p, 0);
				w.Events.Add(new UserSociatyBattleEvent { from_uid = p.U.id, to_uid = q.enemy_id, time = (int)World.Now, from_sociaty_id = g.Info.id, from_sociaty_area = g.Area });
				ShowWar(p);
				return new SociatyBattleResponse { error = 1 };
			}
			if (!fought && q.use_bomb == 1)
			{
				if (mine.bomb_cd > 0)
					return new SociatyBattleResponse { error = 3 };
				if (mine.bomb_count > 0)
					mine.bomb_count--;
				else
				{
					int price = cfg.buy_bomb_diamond.Count == 0 ? 0 : cfg.buy_bomb_diamond[Math.Min(mine.use_bomb_times, cfg.buy_bomb_diamond.Count - 1)];
					if (p.U.gem < price)
						return new SociatyBattleResponse { error = 2 };
					p.Pay(0, price);
				}
				mine.use_bomb_times++;
			}
			else if (!fought)
			{
				if (mine.times < 1 || p.U.vip < cfg.quick_battle_vip || !w.Events.Exists(e => e.from_uid == p.U.id && e.to_uid == q.enemy_id && e.is_win == 1 && e.use_bomb == 0))
					return new SociatyBattleResponse { error = 3 };
				UseWarFight(w, p);
			}
			mine.winning_streak++;
			CountKill(w, p, 1);
			w.Events.Add(new UserSociatyBattleEvent
			{
				from_uid = p.U.id, to_uid = q.enemy_id, is_win = 1, use_bomb = q.use_bomb, time = (int)World.Now,
				from_sociaty_id = g.Info.id, from_sociaty_area = g.Area, winning_streak = mine.winning_streak,
			});
			w.Morale[g.Info.id] = Count(w.Morale, g) + cfg.morale;
			g.WarScores[w.Start] = Count(w.Morale, g);
			w.Construct[g.Info.id] = Count(w.Construct, g) + cfg.construct;
			g.Info.construct += cfg.construct;
			p.U.sociaty_construct += cfg.construct;
			ShowWar(p);
			return new SociatyBattleResponse { error = 1, construct = cfg.construct, morale = cfg.morale, damage = cfg.morale };
		});
	}

	/// <summary>
	/// A hit at the war's boss (the boss screen's, is_vs_user 0): gold or, with full_damage_for_dragon,
	/// gems at the price of the player's hits at it so far (normal_ / full_vs_dragon_cost); it takes
	/// a tenth of the player's fight point off the boss's life, three times that with gems (the
	/// screen's triple attack), and counts it as his guild's damage. 1 hit, 2 not enough gems, 3 no
	/// such boss alive.
	/// </summary>
	static SociatyBattleResponse HitBoss(War w, Player p, SociatyBattleRequest q)
	{
		SociatyBattleConfig cfg = Tables.Config.sociatyBattleConfig;
		int which = q.enemy_id == cfg.big_dragon_id ? 1 : 0;
		if ((q.enemy_id != cfg.little_dragon_id && which == 0) || Boss(w, which).alive == 0)
			return new SociatyBattleResponse { error = 3 };
		UserSociatyBattlePersonal mine = WarPersonal(w, p);
		bool full = q.full_damage_for_dragon == 1;
		List<int> prices = full ? cfg.full_vs_dragon_cost : cfg.normal_vs_dragon_cost;
		int times = full ? (which == 1 ? mine.full_vs_big_dragon_times : mine.full_vs_little_dragon_times)
			: (which == 1 ? mine.normal_vs_big_dragon_times : mine.normal_vs_little_dragon_times);
		int price = prices.Count == 0 ? 0 : prices[Math.Min(times, prices.Count - 1)];
		if (full && p.U.gem < price)
			return new SociatyBattleResponse { error = 2 };
		p.Pay(full ? 0 : price, full ? price : 0);
		if (which == 1 && full)
			mine.full_vs_big_dragon_times++;
		else if (which == 1)
			mine.normal_vs_big_dragon_times++;
		else if (full)
			mine.full_vs_little_dragon_times++;
		else
			mine.normal_vs_little_dragon_times++;
		int damage = (int)Math.Min(w.BossLife[which], Math.Max(1, p.FightPoint() / 10 * (full ? 3 : 1)));
		w.BossLife[which] -= damage;
		if (w.BossLife[which] == 0)
			w.BossDeadTime[which] = (int)World.Now;
		Guild g = GuildOf(p);
		w.BossDamage[which][g.Info.id] = Count(w.BossDamage[which], g) + damage;
		ShowWar(p);
		return new SociatyBattleResponse { error = 1, damage = damage };
	}

	/// <summary>
	/// The war's boss (0 the little dragon, 1 the big) now: the big one comes big_dragon_start_time
	/// after the war's start and again each big_dragon_alive_again_time after its last coming, and
	/// stays big_dragon_alive_time; the little one comes at the start and again each
	/// little_dragon_alive_time, staying that long. Each coming brings it with its enemy row's life;
	/// brought to 0 it is dead until the next. startTime is its last coming's (0 before the first),
	/// hpRate its life left on 0..10000.
	/// </summary>
	static SociatyBattleDragon Boss(War w, int which)
	{
		SociatyBattleConfig cfg = Tables.Config.sociatyBattleConfig;
		int first = which == 1 ? cfg.big_dragon_start_time : 0;
		int every = Math.Max(1, which == 1 ? cfg.big_dragon_alive_again_time : cfg.little_dragon_alive_time);
		int stay = which == 1 ? cfg.big_dragon_alive_time : cfg.little_dragon_alive_time;
		Enemy e = Tables.Story.enemy.Find(x => x.id == (which == 1 ? cfg.big_dragon_id : cfg.little_dragon_id));
		long since = World.Now - w.Start - first, full = e == null ? 0 : Math.Max(1, e.life);
		if (since < 0 || e == null)
			return new SociatyBattleDragon();
		int coming = (int)(since / every);
		if (w.BossComing[which] != coming)
		{
			w.BossComing[which] = coming;
			w.BossLife[which] = full;
			w.BossDeadTime[which] = 0;
		}
		int at = w.Start + first + coming * every;
		return new SociatyBattleDragon
		{
			startTime = at, alive = World.Now < at + stay && w.BossLife[which] > 0 ? 1 : 0, deadTime = w.BossDeadTime[which],
			hpRate = (float)Math.Ceiling(10000.0 * w.BossLife[which] / full),
		};
	}

	/// <summary>
	/// A fight against a member of the opponent begins (the battle's getBattleCardsProperty type
	/// "sociaty_battle"): it uses one of the player's fights; its end comes with Sociaty/battle.
	/// </summary>
	public static void BeginWarFight(Player p, long enemy)
	{
		War w = WarOf(GuildOf(p));
		if (w == null)
			throw new Refuse("no guild war");
		if (WarPersonal(w, p).times < 1)
			throw new Refuse("no guild war fight left");
		UseWarFight(w, p);
		WarFightBegun[p.U.id] = enemy;
	}

	/// <summary>
	/// The guild's war of the day (from sociatyBattleConfig.start_hour for keep_time seconds): the
	/// one it is in, else a new one against the first other guild of its area (then of any area)
	/// not at war (none made unless make). Null when there is no other guild.
	/// </summary>
	public static War WarOf(Guild g, bool make = true)
	{
		int start = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds() + 3600 * Tables.Config.sociatyBattleConfig.start_hour;
		Wars.RemoveAll(x => x.Start != start || !Guilds.Contains(x.A) || !Guilds.Contains(x.B));
		War w = Wars.Find(x => x.A == g || x.B == g);
		if (w != null || !make)
			return w;
		Predicate<Guild> free = o => o != g && !Wars.Exists(x => x.A == o || x.B == o);
		Guild other = Guilds.Find(o => free(o) && o.Area == g.Area) ?? Guilds.Find(free);
		if (other == null)
			return null;
		w = new War { A = g, B = other, Start = start };
		Wars.Add(w);
		return w;
	}

	// Monday 00:00 of this week, from when the week's rankings count the wars
	static long WarWeek()
	{
		return new DateTimeOffset(DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7))).ToUnixTimeSeconds();
	}

	// a fight of the war reported: the player fought in it, and a won one is a kill
	static void CountKill(War w, Player p, int kills)
	{
		Dictionary<int, int> wars;
		if (!WarKills.TryGetValue(p.U.id, out wars))
			WarKills[p.U.id] = wars = new Dictionary<int, int>();
		int n;
		wars.TryGetValue(w.Start, out n);
		wars[w.Start] = n + kills;
	}

	// the kills of the wars since Monday, -1 for one who fought in none
	static int WeekKills(Player p)
	{
		Dictionary<int, int> wars;
		int sum = -1;
		if (WarKills.TryGetValue(p.U.id, out wars))
			foreach (KeyValuePair<int, int> kv in wars)
				if (kv.Key >= WarWeek())
					sum = Math.Max(sum, 0) + kv.Value;
		return sum;
	}

	/// <summary>
	/// The war's kill ranking of the week (LeadBoard/getRank kind 13): the area's players who
	/// fought in a war since Monday, by their kills, with their guild's name.
	/// </summary>
	static LeadBoardResponse WarKillRanking(Player me)
	{
		List<Player> all = new List<Player>(World.PlayersOf(me.Area)).FindAll(o => WeekKills(o) >= 0);
		all.Sort((a, b) => WeekKills(b) != WeekKills(a) ? WeekKills(b).CompareTo(WeekKills(a)) : a.U.id.CompareTo(b.U.id));
		var r = new LeadBoardResponse();
		for (int i = 0; i < all.Count; i++)
		{
			LeadBoardUser u = all[i].BoardUser(i + 1);
			u.kill_num = WeekKills(all[i]);
			if (i < BoardSize)
				r.users.Add(u);
			if (all[i] == me)
				r.own = u;
		}
		return r;
	}

	static bool Running(War w)
	{
		return World.Now < w.Start + Tables.Config.sociatyBattleConfig.keep_time;
	}

	static int Count(Dictionary<int, int> byGuild, Guild g)
	{
		int n;
		return byGuild.TryGetValue(g.Info.id, out n) ? n : 0;
	}

	static bool Beaten(War w, long by, long whom)
	{
		return w.Events.Exists(e => e.from_uid == by && e.to_uid == whom && e.is_win == 1);
	}

	// the member's counters; fights used come back one each recover_time up to WarTimes
	static UserSociatyBattlePersonal WarPersonal(War w, Player p)
	{
		UserSociatyBattlePersonal d;
		if (p == null)
			return new UserSociatyBattlePersonal();
		if (!w.Personal.TryGetValue(p.U.id, out d))
			w.Personal[p.U.id] = d = new UserSociatyBattlePersonal { times = WarTimes, bomb_count = Tables.Config.sociatyBattleConfig.original_bomb_count };
		int recover = Math.Max(1, Tables.Config.sociatyBattleConfig.recover_time);
		long at;
		if (d.times < WarTimes && !w.RecoverAt.ContainsKey(p.U.id))
			w.RecoverAt[p.U.id] = World.Now + recover;
		while (d.times < WarTimes && w.RecoverAt.TryGetValue(p.U.id, out at) && at <= World.Now)
		{
			d.times++;
			w.RecoverAt[p.U.id] = at + recover;
		}
		if (d.times >= WarTimes)
			w.RecoverAt.Remove(p.U.id);
		d.free_times_recover_time = w.RecoverAt.TryGetValue(p.U.id, out at) ? (int)(at - World.Now) : 0;
		return d;
	}

	static void UseWarFight(War w, Player p)
	{
		WarPersonal(w, p).times--;
		WarPersonal(w, p);
	}

	// a side of the war as userSociatyBattle gives it
	static UserSociatyBattleMySociaty Side(War w, Guild g)
	{
		Guild other = w == null ? null : w.Other(g);
		var s = new UserSociatyBattleMySociaty { id = g.Info.id, area = g.Area, sociatyName = g.Info.name, opponent = other == null ? 0 : other.Info.id, opponentArea = other == null ? 0 : other.Area };
		foreach (long id in g.Members)
			s.lineup.Add(id);
		if (w != null)
		{
			s.pairIndex = Wars.IndexOf(w) + 1;
			s.morale = Count(w.Morale, g);
			s.littleDragonDamage = Count(w.BossDamage[0], g);
			s.bigDragonDamage = Count(w.BossDamage[1], g);
			foreach (UserSociatyBattleEvent e in w.Events)
				if (e.from_sociaty_id == g.Info.id)
					s.winHistory.Add(e.is_win);
		}
		return s;
	}

	// a guild's members with the heroes of their defence line-up (else their story's)
	static SociatyBattleSociatyInfo Lineups(Guild g)
	{
		var line = new SociatyBattleOneLineup();
		foreach (long id in g.Members)
		{
			Player m = World.FindPlayer(id);
			if (m == null)
				continue;
			var u = new SociatyBattleUserInfo { user_id = (int)id, nickname = m.U.nickname, head = m.U.head, level = m.U.level, vip = m.U.vip, fight_point = m.FightPoint() };
			foreach (Lineup l in m.U.pvpdefendline.Count > 0 ? m.U.pvpdefendline : m.U.storyline)
			{
				UserCardData h;
				if (m.D.userCard.TryGetValue(l.id, out h))
					u.cards.Add(new UserCard { id = h.id, user_id = id, card_id = h.card_id, level = h.level, color = h.color, upgrade = h.upgrade, position = l.position });
			}
			line.users.Add(u);
		}
		return new SociatyBattleSociatyInfo { lineup = line };
	}

	/// <summary>
	/// The player's view of the war: its state (1 running, 2 over: the guild with more morale won;
	/// 0 no opponent), both sides, the war's bosses, the player's counters and the war's events.
	/// Without make no war is paired: with none paired today the view is of no war.
	/// </summary>
	static void ShowWar(Player p, bool make = true)
	{
		Guild g = GuildOf(p);
		War w = WarOf(g, make);
		UserSociatyBattle b = p.D.userSociatyBattle ?? (p.D.userSociatyBattle = new UserSociatyBattle());
		var scene = new UserSociatyBattleScene { startTime = w == null ? (int)World.Now : w.Start, bigDragon = new SociatyBattleDragon(), littleDragon = new SociatyBattleDragon() };
		b.scene = scene;
		b.mySociaty = Side(w, g);
		b.events.Clear();
		if (w == null)
		{
			b.opponentSociaty = null;
			b.personal = new UserSociatyBattlePersonal();
			return;
		}
		Guild other = w.Other(g);
		// both sides' members as the client holds them, read again from their current data
		if (p.D.userSociatyBattleFullInfo != null && p.D.userSociatyBattleFullInfo.status == 1)
			p.D.userSociatyBattleFullInfo = new UserSociatyBattleFullInfo { status = 1, mySociaty = Lineups(g), opponentSociaty = Lineups(other) };
		scene.battleState = Running(w) ? 1 : 2;
		scene.littleDragon = Boss(w, 0);
		scene.bigDragon = Boss(w, 1);
		if (scene.battleState == 2)
		{
			Guild won = Count(w.Morale, g) >= Count(w.Morale, other) ? g : other;
			scene.winner = won.Info.id;
			scene.winnerArea = won.Area;
		}
		b.opponentSociaty = Side(w, other);
		b.personal = WarPersonal(w, p);
		b.events.AddRange(w.Events);
	}
}
