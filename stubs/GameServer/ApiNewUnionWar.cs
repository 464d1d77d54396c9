// Stand-in for the game server's new guild war: the guilds paired for the day (the classic war's
// pairing, WarOf) each hold two towers and a city. A member marches against members of the other
// guild drawn for them (Sociaty/comeInfoBattle): a fight won (a battle, or overpowering one of less
// than half their strength) opens the way to the enemy's first standing tower, a strike paid in
// gems goes there at once; a hit on it (or its demolition paid in gems) takes its life, and the
// city's fall ends the war. Heroes keep the life they had left between fights; with none left the
// member waits recover_time or pays to revive. The war's view travels as attached info
// (userSociatyBattle); the members' scores and kills make its rankings and the day's rewards.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public class NewWarFighter
	{
		public int Score, Kills, Streak, BestStreak;
		public bool AtTower;
		public long DownUntil, RefreshAt, Fighting;
		public readonly List<long> Rivals = new List<long>();
		// the heroes' life (percent) and energy left, by card id
		public readonly Dictionary<int, ChallengeCard> Heroes = new Dictionary<int, ChallengeCard>();
		// the day's rewards taken: kill and streak steps, the day's win, the win streak's
		public readonly List<int> TakenKills = new List<int>(), TakenStreaks = new List<int>();
		public bool TakenWin, TakenSerial;
	}

	public class NewWar
	{
		public War W;
		// each guild's life left: tower 1, tower 2, city
		public readonly Dictionary<int, int[]> Life = new Dictionary<int, int[]>();
		public readonly Dictionary<int, int> Morale = new Dictionary<int, int>();
		public readonly Dictionary<long, NewWarFighter> Fighters = new Dictionary<long, NewWarFighter>();
		public readonly List<leftNotice> Notices = new List<leftNotice>();
		public string Notice = string.Empty;
		public int Winner;
	}

	public const int TowerLife = 500, CityLife = 1000, RivalsDrawn = 3, RivalsWait = 60;
	public static readonly Dictionary<War, NewWar> NewWars = new Dictionary<War, NewWar>();
	// each guild's war score (all wars) and its wars won in a row
	public static readonly Dictionary<int, int> NewWarScore = new Dictionary<int, int>(), NewWarWins = new Dictionary<int, int>();

	static void RegisterNewUnionWar()
	{
		On("Sociaty/newSociatyBattle", c =>
		{
			// the guild's construction (the war asks for sociatyBattleConfig.construct); none out of a guild
			Guild g = Guilds.Find(x => x.Info.id == c.P.U.sociaty_id);
			if (g == null)
				return new newSociatyBattleResponse();
			ShowNewWar(c.P);
			return new newSociatyBattleResponse { construct = g.Info.construct };
		});
		On("Sociaty/updateNewBattle", c =>
		{
			// 0 the field's view, 1 a revive paid in gems, 2 back from the march
			Player p = c.P;
			NewWar n = NewWarOf(GuildOf(p));
			var r = new updateNewBattleResponse { notice = n == null ? string.Empty : n.Notice };
			if (n != null)
			{
				NewWarFighter f = Fighter(n, p);
				if (c.Req<updateNewBattleRequest>().status == 1 && f.DownUntil > World.Now)
				{
					p.Pay(0, Tables.Config.sociatyBattleConfig.dieRefreah);
					f.DownUntil = 0;
					f.Heroes.Clear();
				}
				r.dieRefreah = f.DownUntil;
				r.leftNotice.AddRange(n.Notices);
			}
			ShowNewWar(p);
			return r;
		});
		On("Sociaty/comeInfoBattle", c =>
		{
			// 0 the march (status 2: the way to the tower is open), 1 a strike paid in gems to the
			// tower, 2 other members drawn
			Player p = c.P;
			NewWar n = NewWarOf(GuildOf(p));
			if (n == null || Over(n))
				throw new Refuse("no guild war");
			NewWarFighter f = Fighter(n, p);
			int type = c.Req<comeInfoBattleRequest>().type;
			if (type == 1 && !f.AtTower)
			{
				p.Pay(0, Tables.Config.sociatyBattleConfig.strike);
				f.AtTower = true;
			}
			if (type == 2 && f.RefreshAt <= World.Now)
			{
				f.Rivals.Clear();
				f.RefreshAt = World.Now + RivalsWait;
			}
			var r = new comeInfoBattleResponse { status = f.AtTower ? 2 : 0, refresh = (int)f.RefreshAt };
			Guild other = n.W.Other(GuildOf(p));
			f.Rivals.RemoveAll(id => !other.Members.Contains(id));
			// up to RivalsDrawn of the other guild's members, drawn again once none is left
			if (f.Rivals.Count == 0)
				for (var pool = new List<long>(other.Members); pool.Count > 0 && f.Rivals.Count < RivalsDrawn; )
				{
					int k = World.Rng.Next(pool.Count);
					f.Rivals.Add(pool[k]);
					pool.RemoveAt(k);
				}
			foreach (long id in f.Rivals)
			{
				Player m = World.FindPlayer(id);
				if (m == null)
					continue;
				var pc = new PlayerContainer { id = id, name = m.U.nickname, level = m.U.level, head = m.U.head, area = m.Area, vip = m.U.vip, fight_point = WarFightPoint(m), sociaty_name = other.Info.name, is_battle = Tables.Config.sociatyBattleConfig.construct, pvp_dan = Fighter(n, m).Kills };
				pc.userCard.AddRange(WarCards(m));
				r.player.Add(pc);
			}
			r.userCards.AddRange(f.Heroes.Values);
			ShowNewWar(p);
			return r;
		});
		On("Sociaty/getUserCards", c =>
		{
			Guild g = GuildOf(c.P);
			NewWar n = NewWarOf(g);
			var r = new getUserCardsResponse();
			foreach (long id in g.Members)
				if (World.FindPlayer(id) != null)
					r.usercards.AddRange(WarCards(World.FindPlayer(id)));
			if (n != null)
				foreach (long id in n.W.Other(g).Members)
					if (World.FindPlayer(id) != null)
						r.opponentcards.AddRange(WarCards(World.FindPlayer(id)));
			return r;
		});
		On("Sociaty/newBattle", c => NewWarBattle(c.P, c.Req<newBattleRequest>()));
		On("Sociaty/getBattleLog", c =>
		{
			// both sides' members with their score and kills in the war
			Guild g = GuildOf(c.P);
			NewWar n = NewWarOf(g);
			var r = new getBattleLogResponse();
			if (n != null)
				foreach (Guild side in new[] { n.W.A, n.W.B })
					foreach (long id in side.Members)
					{
						Player m = World.FindPlayer(id);
						if (m == null)
							continue;
						NewWarFighter f = Fighter(n, m);
						r.rank.Add(new battleRank { uid = id, userName = m.U.nickname, level = m.U.level, sociaty_id = side.Info.id, SociatyName = side.Info.name, area = side.Area, @int = f.Score, killNum = f.Kills });
					}
			return r;
		});
		On("Sociaty/getSociatyBattleRank", c =>
		{
			// 1 the guilds by their war score, 2 by their wars won in a row (current_count: the area)
			bool wins = c.Req<getSociatyBattleRankRequest>().type == 2;
			var r = new getSociatyBattleRankResponse();
			foreach (Guild g in Guilds)
			{
				int v = Count(wins ? NewWarWins : NewWarScore, g);
				if (v > 0)
					r.rank.Add(new SociatyInfo { id = g.Info.id, name = g.Info.name, icon = g.Info.icon, level = g.Info.level, current_count = g.Area, construct = v });
			}
			r.rank.Sort((a, b) => b.construct.CompareTo(a.construct));
			return r;
		});
		On("Sociaty/getSociatyBattleReward", c => NewWarReward(c.P, c.Req<getSociatyBattleRewardRequest>()));
	}

	/// <summary>
	/// The guild's new war of the day (its classic war's pairing), null without an opponent.
	/// </summary>
	public static NewWar NewWarOf(Guild g)
	{
		War w = WarOf(g);
		var gone = new List<War>();
		foreach (War old in NewWars.Keys)
			if (!Wars.Contains(old))
				gone.Add(old);
		gone.ForEach(old => NewWars.Remove(old));
		if (w == null)
			return null;
		NewWar n;
		if (!NewWars.TryGetValue(w, out n))
		{
			NewWars[w] = n = new NewWar { W = w };
			n.Life[w.A.Info.id] = new[] { TowerLife, TowerLife, CityLife };
			n.Life[w.B.Info.id] = new[] { TowerLife, TowerLife, CityLife };
		}
		if (n.Winner == 0 && !Running(w))
		{
			Guild won = Count(n.Morale, w.A) >= Count(n.Morale, w.B) ? w.A : w.B;
			EndWar(n, won);
		}
		return n;
	}

	static bool Over(NewWar n)
	{
		return n.Winner != 0;
	}

	// the war won: the winner's wars won in a row go on, the loser's end
	static void EndWar(NewWar n, Guild won)
	{
		n.Winner = won.Info.id;
		NewWarWins[won.Info.id] = Count(NewWarWins, won) + 1;
		NewWarWins.Remove(n.W.Other(won).Info.id);
	}

	/// <summary>
	/// A member's counters in the war; heroes down come back once recover_time has passed.
	/// </summary>
	public static NewWarFighter Fighter(NewWar n, Player p)
	{
		NewWarFighter f;
		if (!n.Fighters.TryGetValue(p.U.id, out f))
			n.Fighters[p.U.id] = f = new NewWarFighter();
		if (f.DownUntil > 0 && f.DownUntil <= World.Now)
		{
			f.DownUntil = 0;
			f.Heroes.Clear();
		}
		foreach (Lineup l in WarLine(p))
		{
			UserCardData h;
			if (p.D.userCard.TryGetValue(l.id, out h) && !f.Heroes.ContainsKey(h.card_id))
				f.Heroes[h.card_id] = new ChallengeCard { id = h.card_id, hp = 100 };
		}
		return f;
	}

	// the guild war line-up (the client's sociatybattleline), else the story's
	static List<Lineup> WarLine(Player p)
	{
		return p.U.sociatybattleline.Count > 0 ? p.U.sociatybattleline : p.U.storyline;
	}

	static List<CardBaseInfo> WarCards(Player p)
	{
		var list = new List<CardBaseInfo>();
		foreach (Lineup l in WarLine(p))
		{
			UserCardData h;
			if (p.D.userCard.TryGetValue(l.id, out h))
				list.Add(new CardBaseInfo { id = h.id, card_id = h.card_id, level = h.level, color = h.color, upgrade = h.upgrade, position = l.position });
		}
		return list;
	}

	// the strength of the war line-up, as Player.FightPoint reckons the story's
	static int WarFightPoint(Player p)
	{
		int fp = 0;
		foreach (Lineup l in WarLine(p))
		{
			UserCardData c;
			if (p.D.userCard.TryGetValue(l.id, out c))
				fp += 300 + c.level * 60 + c.upgrade * 400 + c.color * 250 + (c.skill_level_1 + c.skill_level_2 + c.skill_level_3 + c.skill_level_4) * 20;
		}
		return fp;
	}

	/// <summary>
	/// A battle against a member drawn begins (getBattleCardsProperty "sociaty_battle" with
	/// battle_type 1, or 2: the strike paid in gems); its end comes with Sociaty/newBattle.
	/// </summary>
	public static void BeginNewWarFight(Player p, BattleCardsPropertyRequest q)
	{
		NewWar n = NewWarOf(GuildOf(p));
		if (n == null || Over(n))
			throw new Refuse("no guild war");
		NewWarFighter f = Fighter(n, p);
		if (f.DownUntil > 0 || !f.Rivals.Contains(q.enemy_id))
			throw new Refuse("no such rival");
		if (q.battle_type == 2)
			p.Pay(0, Tables.Config.sociatyBattleConfig.doubleDamage);
		f.Fighting = q.enemy_id;
	}

	/// <summary>
	/// is_vs_user 1: a fight's end (a battle begun, or a win by overpowering); 2: a hit on the
	/// enemy's tower, 3: its demolition paid in gems (both once the way is open).
	/// </summary>
	static newBattleResponse NewWarBattle(Player p, newBattleRequest q)
	{
		Guild g = GuildOf(p);
		NewWar n = NewWarOf(g);
		if (n == null || Over(n))
			throw new Refuse("no guild war");
		SociatyBattleConfig cfg = Tables.Config.sociatyBattleConfig;
		NewWarFighter f = Fighter(n, p);
		Guild other = n.W.Other(g);
		var r = new newBattleResponse();
		if (q.is_vs_user == 1)
		{
			Player enemy = World.FindPlayer(q.enemy_id);
			bool fought = f.Fighting != 0 && f.Fighting == q.enemy_id;
			f.Fighting = 0;
			if (enemy == null || !f.Rivals.Contains(q.enemy_id) || !fought && (q.is_win != 1 || WarFightPoint(p) <= 2 * WarFightPoint(enemy)))
				throw new Refuse("no such fight");
			if (fought)
			{
				foreach (ChallengeCard h in q.player)
					f.Heroes[h.id] = h;
				if (f.Heroes.Count > 0 && new List<ChallengeCard>(f.Heroes.Values).TrueForAll(h => h.hp <= 0))
					f.DownUntil = World.Now + cfg.recover_time;
			}
			n.Notices.Add(new leftNotice { sociaty_id = g.Info.id, area = g.Area, user_name = p.U.nickname, enemy_name = enemy.U.nickname, is_win = q.is_win == 1 ? 1 : 0 });
			if (n.Notices.Count > 10)
				n.Notices.RemoveAt(0);
			if (q.is_win != 1)
			{
				f.Streak = 0;
				ShowNewWar(p);
				return r;
			}
			f.Kills++;
			f.BestStreak = Math.Max(f.BestStreak, ++f.Streak);
			f.Rivals.Remove(q.enemy_id);
			f.AtTower = true;
			r.morale = cfg.morale;
			r.construct = cfg.construct;
		}
		else if (q.is_vs_user == 2 || q.is_vs_user == 3)
		{
			if (!f.AtTower)
				throw new Refuse("the way to the tower is not open");
			int[] life = n.Life[other.Info.id];
			int at = life[0] > 0 ? 0 : life[1] > 0 ? 1 : 2;
			if (q.is_vs_user == 3)
				p.Pay(0, cfg.demolitions);
			r.hurt = q.is_vs_user == 3 ? life[at] : Math.Min(cfg.remove, life[at]);
			life[at] -= r.hurt;
			f.AtTower = false;
			f.Rivals.Clear();
			if (life[at] <= 0)
				n.Notice = p.U.nickname + " of " + g.Info.name + " brought down " + (at < 2 ? "a tower" : "the city") + " of " + other.Info.name + ".";
			if (life[2] <= 0)
				EndWar(n, g);
			r.morale = cfg.morale;
			r.construct = cfg.tower_construct;
		}
		else
			throw new Refuse("no such fight");
		f.Score += r.morale;
		n.Morale[g.Info.id] = Count(n.Morale, g) + r.morale;
		NewWarScore[g.Info.id] = Count(NewWarScore, g) + r.morale;
		g.Info.construct += r.construct;
		p.U.sociaty_construct += r.construct;
		Show(g);
		ShowNewWar(p);
		return r;
	}

	/// <summary>
	/// The day's rewards (type 0 only the state): the kill steps (11, dan), the streak steps
	/// (12, dan), the guild's day won (13), the guild's wars won in a row by the member's rank in
	/// the guild (14).
	/// </summary>
	static getSociatyBattleRewardResponse NewWarReward(Player p, getSociatyBattleRewardRequest q)
	{
		Guild g = GuildOf(p);
		NewWar n = NewWarOf(g);
		NewWarFighter f = n == null ? new NewWarFighter() : Fighter(n, p);
		var r = new getSociatyBattleRewardResponse { killNum = f.Kills, serialKillNum = f.BestStreak, is_win = n != null && n.Winner == g.Info.id ? 1 : 0, win_time = Count(NewWarWins, g) };
		r.is_serial_win = r.win_time > 0 ? 1 : 0;
		var members = new List<long>(g.Members);
		if (n != null)
			members.Sort((a, b) => Fighter(n, World.FindPlayer(b)).Score.CompareTo(Fighter(n, World.FindPlayer(a)).Score));
		r.user_rank = members.IndexOf(p.U.id) + 1;
		foreach (long id in members)
			r.lineup.Add(new SociatyBattleRewardLineup { name = World.FindPlayer(id).U.nickname, score = n == null ? 0 : Fighter(n, World.FindPlayer(id)).Score });
		RewardArena row = null;
		if (q.type == (int)RewardArenaType.guild_day_kill && !f.TakenKills.Contains(q.dan) && f.Kills >= q.dan)
			row = Tables.Base.rewardArena.Find(x => x.type == q.type && x.dan == q.dan);
		else if (q.type == (int)RewardArenaType.guild_everyday_seria && !f.TakenStreaks.Contains(q.dan) && f.BestStreak >= q.dan)
			row = Tables.Base.rewardArena.Find(x => x.type == q.type && x.dan == q.dan);
		else if (q.type == (int)RewardArenaType.guild_day_serial_win && !f.TakenWin && r.is_win == 1)
			row = Tables.Base.rewardArena.Find(x => x.type == q.type);
		else if (q.type == (int)RewardArenaType.guild_serial_win && !f.TakenSerial && r.win_time > 0)
			row = Tables.Base.rewardArena.Find(x => x.type == q.type && x.dan == r.win_time && x.min_rank <= r.user_rank && r.user_rank <= x.max_rank);
		else if (q.type != 0)
			throw new Refuse("no such reward");
		if (row != null)
		{
			if (q.type == (int)RewardArenaType.guild_day_kill)
				f.TakenKills.Add(q.dan);
			else if (q.type == (int)RewardArenaType.guild_everyday_seria)
				f.TakenStreaks.Add(q.dan);
			else if (q.type == (int)RewardArenaType.guild_day_serial_win)
				f.TakenWin = true;
			else
				f.TakenSerial = true;
			r.reward = Player.Reward(row.reward_id);
			p.Give(r.reward);
		}
		r.data = new SociatyBattleRewardData { is_win = f.TakenWin ? 1 : 0, is_serial_win = f.TakenSerial ? 1 : 0 };
		r.data.killNum.AddRange(f.TakenKills);
		r.data.serialKillNum.AddRange(f.TakenStreaks);
		return r;
	}

	/// <summary>
	/// The boards of the war's members (LeadBoard/getRank kind 19: by score, 20: by kills), both
	/// sides of the player's war.
	/// </summary>
	static LeadBoardResponse NewWarRanking(Player me, int kind)
	{
		Guild g = GuildOf(me);
		NewWar n = NewWarOf(g);
		var players = new List<Player> { me };
		if (n != null)
			foreach (Guild side in new[] { n.W.A, n.W.B })
				foreach (long id in side.Members)
					if (id != me.U.id && World.FindPlayer(id) != null)
						players.Add(World.FindPlayer(id));
		Func<Player, int> by = m => n == null ? 0 : kind == 19 ? Fighter(n, m).Score : Fighter(n, m).Kills;
		players.Sort((a, b) => by(b).CompareTo(by(a)));
		var r = new LeadBoardResponse();
		for (int i = 0; i < players.Count; i++)
		{
			LeadBoardUser u = players[i].BoardUser(i + 1);
			u.sociaty_score = n == null ? 0 : Fighter(n, players[i]).Score;
			u.sociaty_kill_num = n == null ? 0 : Fighter(n, players[i]).Kills;
			r.users.Add(u);
			if (players[i] == me)
				r.own = u;
		}
		return r;
	}

	/// <summary>
	/// The player's view of the new war: its state (1 running, 2 over; 0 no opponent), both sides
	/// with their towers' life and morale, the pair's number (0: none).
	/// </summary>
	static void ShowNewWar(Player p)
	{
		Guild g = GuildOf(p);
		NewWar n = NewWarOf(g);
		UserSociatyBattle b = p.D.userSociatyBattle ?? (p.D.userSociatyBattle = new UserSociatyBattle());
		b.scene = new UserSociatyBattleScene { startTime = n == null ? (int)World.Now : n.W.Start, battleState = n == null ? 0 : Over(n) ? 2 : 1, bigDragon = new SociatyBattleDragon(), littleDragon = new SociatyBattleDragon() };
		b.mySociaty = NewSide(n, g);
		b.opponentSociaty = n == null ? null : NewSide(n, n.W.Other(g));
		if (n == null || !Over(n))
			return;
		Guild won = Guilds.Find(x => x.Info.id == n.Winner);
		b.scene.winner = n.Winner;
		b.scene.winnerArea = won == null ? 0 : won.Area;
	}

	static UserSociatyBattleMySociaty NewSide(NewWar n, Guild g)
	{
		var s = new UserSociatyBattleMySociaty { id = g.Info.id, area = g.Area, sociatyName = g.Info.name, tower1 = TowerLife, tower2 = TowerLife, city = CityLife };
		s.lineup.AddRange(g.Members);
		if (n == null)
			return s;
		int[] life = n.Life[g.Info.id];
		s.tower1_hp = life[0];
		s.tower2_hp = life[1];
		s.city_hp = life[2];
		s.morale = Count(n.Morale, g);
		s.pairIndex = Wars.IndexOf(n.W) + 1;
		Guild other = n.W.Other(g);
		s.opponent = other.Info.id;
		s.opponentArea = other.Area;
		return s;
	}
}
