// Stand-in for the game server's guild mine-cart battle (SociatyMineBattle/*): each guild member
// rolls a cart (re-rolled for gems), sets three of their heroes as its drivers and sends it down
// the area's mine for mine_time seconds; others hit it (vigor, or a bomb) for score and origin
// stones, its owner cheers it; a cart that arrives pays its owner for the life it kept and its
// guild the score. The area's residents keep their own carts on the road. The battle runs in
// the configured window (sociatyMineConfig), outside which no cart is re-rolled, sent or on the
// road (those left come home as it closes); each day's is a new one.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	/// <summary>A cart on the road (the client's GetSociatyMineInfoResponse, its order its lane).</summary>
	public class Cart
	{
		public Player Owner;
		public GetSociatyMineInfoResponse Info;
	}

	// the battle of each area: its carts on the road, the guilds' and players' scores, its news
	class CartWar
	{
		public long Day;
		public int Orders;
		public readonly List<Cart> Carts = new List<Cart>();
		public readonly Dictionary<int, int> GuildScore = new Dictionary<int, int>();
		public readonly Dictionary<long, int> PlayerScore = new Dictionary<long, int>();
		public readonly List<SociatyEvent> News = new List<SociatyEvent>();
	}

	static readonly Dictionary<int, CartWar> CartWars = new Dictionary<int, CartWar>();
	// each player's rolled cart and skill, not sent yet; the reward of a cart arrived, not told yet
	public static readonly Dictionary<long, int[]> CartRolls = new Dictionary<long, int[]>();
	static readonly Dictionary<long, RandReward> CartArrived = new Dictionary<long, RandReward>();
	// the origin stones (the mine shop's coin) an arrived cart and a hit pay
	const int OriginStone = 200076;

	static void RegisterMineCart()
	{
		On("SociatyMineBattle/getSociatyMineInfo", c => Rolled(c.P, false));
		On("SociatyMineBattle/refreshCar", c =>
		{
			Player p = c.P;
			// while the war is not running no cart is re-rolled and nothing is charged
			if (!CartWarOn())
				return new GetSociatyMineInfoResponse();
			p.Pay(0, Tables.Config.sociatyMineConfig.refresh_card_cost);
			return Rolled(p, true);
		});
		On("SociatyMineBattle/formationDriver", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			CartWar w = CartWarOf(p.Area);
			if (!CartWarOn())
				return new GetSociatyMineInfoResponse();
			if (w.Carts.Exists(x => x.Owner == p))
				throw new Refuse("your cart is on the road");
			var ids = new HashSet<int>();
			foreach (string id in (c.Req<FormationDriverRequest>().card_ids ?? string.Empty).Split(','))
				if (id.Trim().Length > 0)
					ids.Add(p.Card(int.Parse(id)).id);
			if (ids.Count != 3)
				throw new Refuse("three drivers");
			int[] roll = Roll(p, false);
			CartRolls.Remove(p.U.id);
			return SendCart(w, p, g, roll[0], roll[1], World.Now).Info;
		});
		On("SociatyMineBattle/getAllCar", c =>
		{
			Player p = c.P;
			CartWar w = CartWarOf(p.Area);
			MineVigor(p);
			var r = new GetAllCarResponse { is_start = CartWarOn() ? 1 : 0 };
			foreach (Cart x in w.Carts)
				r.allCar.Add(x.Info);
			r.@event.AddRange(w.News);
			RandReward got;
			if (CartArrived.TryGetValue(p.U.id, out got))
			{
				CartArrived.Remove(p.U.id);
				r.reward = got;
			}
			return r;
		});
		On("SociatyMineBattle/carAttack", c => CarAttack(c.P, c.Req<CarAttackRequest>()));
		On("SociatyMineBattle/getMineRank", c =>
		{
			Player p = c.P;
			CartWar w = CartWarOf(p.Area);
			var r = new GetMineRankResponse();
			if (c.Req<GetMineRankRequest>().type == 1)
			{
				foreach (KeyValuePair<int, int> s in w.GuildScore)
				{
					Guild g = Guilds.Find(x => x.Info.id == s.Key);
					if (g != null)
						r.rank.Add(new MineRank { id = g.Info.id, name = g.Info.chairman_name, sociaty_name = g.Info.name, level = g.Info.level, score = s.Value, area = g.Area });
				}
			}
			else
				foreach (KeyValuePair<long, int> s in w.PlayerScore)
				{
					Player o = World.FindPlayer(s.Key);
					Guild g = Guilds.Find(x => x.Info.id == o.U.sociaty_id);
					r.rank.Add(new MineRank { id = (int)o.U.id, name = o.U.nickname, head = o.U.head, level = o.U.level, vip = o.U.vip, score = s.Value, sociaty_name = g == null ? string.Empty : g.Info.name, area = o.Area });
				}
			r.rank.Sort((a, b) => b.score.CompareTo(a.score));
			for (int i = 0; i < r.rank.Count; i++)
				r.rank[i].rank = i + 1;
			return r;
		});
	}

	// the battle runs on its days (battle_start_day, 0 Sunday) from battle_start_time o'clock for
	// battle_duration_time seconds, by the clock the client reads the day with
	static bool CartWarOn()
	{
		SociatyMineConfig cfg = Tables.Config.sociatyMineConfig;
		DateTime now = DateTimeOffset.FromUnixTimeSeconds(World.Now).LocalDateTime;
		double since = (now - now.Date.AddHours(cfg.battle_start_time)).TotalSeconds;
		return cfg.battle_start_day.Contains((int)now.DayOfWeek) && since >= 0 && since < cfg.battle_duration_time;
	}

	static GetSociatyMineInfoResponse Rolled(Player p, bool again)
	{
		int[] roll = Roll(p, again);
		return new GetSociatyMineInfoResponse { car_id = roll[0], skill = roll[1], user_id = (int)p.U.id, name = p.U.nickname, area = p.Area, level = p.U.level };
	}

	// the player's rolled cart and skill (a new roll when asked or none yet)
	static int[] Roll(Player p, bool again)
	{
		int[] roll;
		if (again || !CartRolls.TryGetValue(p.U.id, out roll))
		{
			List<SociatyMineCar> cars = Tables.Base.sociatyMineCar;
			List<SociatyMineSkill> skills = Tables.Base.sociatyMineSkill;
			CartRolls[p.U.id] = roll = new[] { cars[World.Rng.Next(cars.Count)].id, skills[World.Rng.Next(skills.Count)].id };
		}
		return roll;
	}

	static Cart SendCart(CartWar w, Player p, Guild g, int car, int skill, long start)
	{
		var x = new Cart { Owner = p };
		x.Info = new GetSociatyMineInfoResponse
		{
			area = p.Area, car_id = car, skill = skill, order = ++w.Orders, start_time = (int)start, user_id = (int)p.U.id,
			name = p.U.nickname, level = p.U.level, head = p.U.head, sociaty_id = g.Info.id, sociaty_name = g.Info.name,
		};
		w.Carts.Add(x);
		if (!w.GuildScore.ContainsKey(g.Info.id))
			w.GuildScore[g.Info.id] = 0;
		if (!w.PlayerScore.ContainsKey(p.U.id))
			w.PlayerScore[p.U.id] = 0;
		return x;
	}

	/// <summary>
	/// The area's battle brought up to now: a new day starts it afresh, arrived carts pay and leave
	/// the road, and while the window is open each resident in a guild without a cart sends one;
	/// once it has closed every cart still on the road comes home.
	/// </summary>
	static CartWar CartWarOf(int area)
	{
		CartWar w;
		long day = World.Now / 86400;
		if (!CartWars.TryGetValue(area, out w) || w.Day != day)
			CartWars[area] = w = new CartWar { Day = day };
		int mineTime = Tables.Config.sociatyMineConfig.mine_time;
		bool on = CartWarOn();
		foreach (Cart x in w.Carts.ToArray())
			if (!on || World.Now - x.Info.start_time > mineTime)
				Arrive(w, x);
		if (!on)
			return w;
		int n = 0;
		bool first = w.Orders == 0;
		foreach (Player o in World.PlayersOf(area))
		{
			Guild g = o.Acc.IsNpc ? Guilds.Find(x => x.Info.id == o.U.sociaty_id) : null;
			if (g != null && !w.Carts.Exists(x => x.Owner == o))
			{
				List<SociatyMineCar> cars = Tables.Base.sociatyMineCar;
				SociatyMineCar car = cars[n % cars.Count];
				// the first carts of the day set out one after another
				SendCart(w, o, g, car.id, car.skill_id, World.Now - (first ? 60 * n : 0));
			}
			n++;
		}
		return w;
	}

	static int CartLife(GetSociatyMineInfoResponse info)
	{
		SociatyMineCar car = Tables.Base.sociatyMineCar.Find(x => x.id == info.car_id);
		return (car == null ? 0 : car.hp) + info.skill_hp - info.attack_hp;
	}

	// what a cart brings home: its quality's gold and origin stones, grown by the cheers, in
	// proportion to the life it kept
	static RandReward CartReward(GetSociatyMineInfoResponse info, bool kept)
	{
		SociatyMineConfig cfg = Tables.Config.sociatyMineConfig;
		SociatyMineCar car = Tables.Base.sociatyMineCar.Find(x => x.id == info.car_id);
		double part = (100 + cfg.cheer_add_value * info.cheer_time) / 100.0;
		if (kept)
			part *= Math.Max(0, CartLife(info)) / (double)Math.Max(1, car.hp + info.skill_hp);
		var r = new RandReward { money = (int)(1000 * car.quality * part) };
		r.item.Add(new RandRewardObject { object_id = OriginStone, object_num = Math.Max(1, (int)(10 * car.quality * part)) });
		return r;
	}

	static void Arrive(CartWar w, Cart x)
	{
		w.Carts.Remove(x);
		if (CartLife(x.Info) <= 0)
			return;
		SociatyMineCar car = Tables.Base.sociatyMineCar.Find(c => c.id == x.Info.car_id);
		int score;
		w.GuildScore.TryGetValue(x.Info.sociaty_id, out score);
		w.GuildScore[x.Info.sociaty_id] = score + 10 * car.quality;
		if (x.Owner.Acc.IsNpc)
			return;
		RandReward got = CartReward(x.Info, true);
		x.Owner.Give(got);
		CartArrived[x.Owner.U.id] = got;
	}

	// the mine's vigor is the world boss's (one pool); the client reads its wait as mine_vigor_cooling
	static void MineVigor(Player p)
	{
		BossVigor(p);
		p.U.mine_vigor_cooling = p.U.world_boss_vigor_colling;
	}

	/// <summary>
	/// An action on a cart: 4 look at it, 1 a hit (a vigor point), 2 a bomb (one of the day's free
	/// ones, else gems), 3 a cheer of one's own cart (a vigor point). Status 0 done, 1 no vigor, 2
	/// the cart arrived, 3 no life left, 4 not allowed (one's own guild, another's cheer, no cheers left).
	/// </summary>
	static CarAttackResponse CarAttack(Player p, CarAttackRequest q)
	{
		CartWar w = CartWarOf(p.Area);
		MineVigor(p);
		Cart x = w.Carts.Find(c => c.Info.user_id == q.player && (q.player_area == 0 || c.Info.area == q.player_area));
		var r = new CarAttackResponse();
		if (x == null || !CartWarOn())
			return new CarAttackResponse { status = 2 };
		r.player_car = x.Info;
		if (q.type == 4)
		{
			r.score_reward = CartReward(x.Info, false);
			return r;
		}
		bool own = x.Info.sociaty_id == p.U.sociaty_id || x.Owner == p;
		SociatyMineConfig cfg = Tables.Config.sociatyMineConfig;
		if (q.type == 3 ? x.Owner != p || x.Info.cheer_time >= cfg.max_cheer_time : own || p.U.sociaty_id == 0)
			r.status = 4;
		else if (q.type != 3 && CartLife(x.Info) <= 0)
			r.status = 3;
		else if (q.type != 2 && p.U.mine_vigor < 1)
			r.status = 1;
		if (r.status != 0)
			return r;
		if (q.type == 3)
		{
			PayBossVigor(p, 1);
			MineVigor(p);
			x.Info.cheer_time++;
			return r;
		}
		if (q.type == 2)
		{
			SociatyBattleConfig bc = Tables.Config.sociatyBattleConfig;
			int paid = p.U.bomb_time - bc.original_bomb_count;
			if (paid >= 0)
				p.Pay(0, bc.buy_bomb_diamond.Count == 0 ? 0 : bc.buy_bomb_diamond[Math.Min(paid, bc.buy_bomb_diamond.Count - 1)]);
			p.U.bomb_time++;
		}
		else
		{
			PayBossVigor(p, 1);
			MineVigor(p);
		}
		// a hit takes a tenth of the cart's full life, a bomb three tenths
		SociatyMineCar car = Tables.Base.sociatyMineCar.Find(c => c.id == x.Info.car_id);
		int full = car.hp + x.Info.skill_hp;
		r.attack = Math.Min(CartLife(x.Info), (full * (q.type == 2 ? 3 : 1) + 9) / 10);
		x.Info.attack_hp += r.attack;
		r.score = r.attack;
		r.score_reward = new RandReward();
		r.score_reward.item.Add(new RandRewardObject { object_id = OriginStone, object_num = Math.Max(1, r.attack / 10) });
		p.Give(r.score_reward);
		int score;
		w.GuildScore.TryGetValue(p.U.sociaty_id, out score);
		w.GuildScore[p.U.sociaty_id] = score + r.score;
		w.PlayerScore.TryGetValue(p.U.id, out score);
		w.PlayerScore[p.U.id] = score + r.score;
		w.News.Add(new SociatyEvent { text = p.U.nickname + " hit " + x.Info.name + "'s cart for " + r.attack + "." });
		if (w.News.Count > 10)
			w.News.RemoveAt(0);
		return r;
	}
}
