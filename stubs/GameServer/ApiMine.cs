// Stand-in for the game server's personal crystal mines (Mine/*): the mines of each area (their
// occupants, the time mined), occupying a free mine, robbing a held one after a fight, and the
// output of a line once its mine was held to the end (or, in part, when it was lost or given up).
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	/// <summary>
	/// A held mine: who holds it with which line-up (13-15), the nominal seconds mined so far (twice
	/// as fast while sped up), when that was reckoned, and the end of its protection.
	/// </summary>
	class MineHold
	{
		public Player Owner;
		public int Line;
		public double Mined;
		public long Reckoned;
		public int Hold;
		public int Delay;
		public bool SpedUp;
		public long ProtectUntil;
	}

	static readonly Dictionary<string, MineHold> Mines = new Dictionary<string, MineHold>();
	static readonly HashSet<int> MineAreasSeeded = new HashSet<int>();
	static readonly Dictionary<long, List<BattleEvent>> MineEvents = new Dictionary<long, List<BattleEvent>>();
	static readonly Dictionary<string, List<RandRewardDetail>> MineOutput = new Dictionary<string, List<RandRewardDetail>>();

	static MineConfig MineConf(int id)
	{
		MineConfig m = Tables.Base.mineconfig.Find(x => x.id == id);
		if (m == null)
			throw new Refuse("no such mine");
		return m;
	}

	/// <summary>
	/// The hold of a mine in the player's area, brought up to now; null when nobody holds it. The
	/// first look at an area gives the first mine of each level to one of its residents.
	/// </summary>
	static MineHold MineOf(int area, int id)
	{
		if (MineAreasSeeded.Add(area))
		{
			var npcs = new List<Player>();
			foreach (Player o in World.PlayersOf(area))
				if (o.Acc.IsNpc)
					npcs.Add(o);
			for (int level = 1; level <= 3 && npcs.Count > 0; level++)
			{
				MineConfig first = Tables.Base.mineconfig.Find(x => x.mine_level == level);
				if (first != null)
					Mines[area + ":" + first.id] = new MineHold { Owner = npcs[(level - 1) % npcs.Count], Line = 13, Hold = first.hold_time, Reckoned = World.Now };
			}
		}
		MineHold h;
		if (!Mines.TryGetValue(area + ":" + id, out h))
			return null;
		long now = World.Now;
		h.Mined += (now - h.Reckoned) * (h.SpedUp ? Math.Max(1, Tables.Config.mineAllConfig.speedup_double) : 1);
		h.Reckoned = now;
		if (h.Mined >= h.Hold + h.Delay)
		{
			EndHold(area, id, h);
			return null;
		}
		return h;
	}

	/// <summary>The seconds of mining left (as the client counts them: nominal).</summary>
	static int MineLeft(MineHold h)
	{
		return Math.Max(0, (int)(h.Hold + h.Delay - h.Mined));
	}

	/// <summary>
	/// The hold ends (held to the end, robbed or given up): the mine is free again and the holder's
	/// line keeps what was mined, the mine's reward pack in proportion to the time mined.
	/// </summary>
	static void EndHold(int area, int id, MineHold h)
	{
		Mines.Remove(area + ":" + id);
		Player p = h.Owner;
		p.U.mineinfo.RemoveAll(l => l.mine_id == id);
		if (p.Acc.IsNpc)
			return;
		MineConfig conf = MineConf(id);
		double part = Math.Min(1.0, h.Mined / Math.Max(1, h.Hold));
		var output = new List<RandRewardDetail>();
		foreach (RandRewardDetail d in Player.RewardDetails(conf.reward_id))
		{
			int num = (int)(d.object_num * part);
			if (num > 0)
				output.Add(new RandRewardDetail { type = d.type, object_id = d.object_id, object_num = num });
		}
		if (output.Count == 0)
			return;
		MineOutput[p.U.id + ":" + h.Line] = output;
		if (!p.U.reward_mine_id.Contains(h.Line))
			p.U.reward_mine_id.Add(h.Line);
	}

	/// <summary>The player's lines as the client reads them (UserInfo.mineinfo), brought up to now.</summary>
	static void MineLines(Player p)
	{
		foreach (MineLine l in p.U.mineinfo.ToArray())
		{
			MineHold h = MineOf(p.Area, l.mine_id);
			if (h != null && h.Owner == p)
			{
				l.lave_time = MineLeft(h);
				l.speedup_time = h.SpedUp ? 1 : 0;
			}
			else
				p.U.mineinfo.Remove(l);
		}
	}

	static MineHold MyMine(Player p, int id)
	{
		MineHold h = MineOf(p.Area, id);
		if (h == null || h.Owner != p)
			throw new Refuse("not your mine");
		return h;
	}

	// an attack in the defender's history: result 1 the defence held, 0 the mine was robbed
	static void MineEvent(Player defender, Player attacker, int result)
	{
		List<BattleEvent> list;
		if (!MineEvents.TryGetValue(defender.U.id, out list))
			MineEvents[defender.U.id] = list = new List<BattleEvent>();
		list.Insert(0, new BattleEvent { user_id = attacker.U.id, nickname = attacker.U.nickname, result = result, time = World.Now });
		defender.U.new_mine_battle_event++;
	}

	/// <summary>
	/// The holder of a mine the player attacks and the line-up that defends it (its mine line-up;
	/// a resident defends with its arena line-up); null when nobody holds the mine.
	/// </summary>
	public static Player MineDefender(Player p, int id, out List<Lineup> line)
	{
		MineHold h = MineOf(p.Area, id);
		line = null;
		if (h == null)
			return null;
		line = h.Owner.Acc.IsNpc ? h.Owner.U.pvpdefendline : LineupOf(h.Owner, h.Line);
		return h.Owner;
	}

	static void RegisterMine()
	{
		On("Mine/getMineInfo", c =>
		{
			Player p = c.P;
			int level = c.Req<GetMineInfoRequest>().type;
			MineLines(p);
			var r = new GetMineInfoResponse { status = 1 };
			foreach (MineConfig m in Tables.Base.mineconfig.FindAll(x => x.mine_level == level))
			{
				MineHold h = MineOf(p.Area, m.id);
				if (h == null)
					continue;
				Guild g = Guilds.Find(x => x.Members.Contains(h.Owner.U.id));
				r.mineInfo.Add(new MineInfo
				{
					id = m.id, user_id = h.Owner.U.id, nickname = h.Owner.U.nickname, protect = h.ProtectUntil > World.Now ? (int)h.ProtectUntil : 0,
					speedup_time = h.SpedUp ? 1 : 0, sociaty_id = g == null ? 0 : g.Info.id, sociaty_name = g == null ? string.Empty : g.Info.name,
				});
			}
			return r;
		});

		// the mine's holder comes as UserMineInfo with the changes (userMineInfo), user_id 0 for none
		On("Mine/getMineById", c =>
		{
			Player p = c.P;
			int id = c.Req<GetMineByIdRequest>().id;
			MineConfig conf = MineConf(id);
			MineLines(p);
			MineHold h = MineOf(p.Area, id);
			var info = new UserMineInfo { hold_time = conf.hold_time };
			if (h != null)
			{
				Player o = h.Owner;
				List<Lineup> line = o.Acc.IsNpc ? o.U.pvpdefendline : LineupOf(o, h.Line);
				Guild g = Guilds.Find(x => x.Members.Contains(o.U.id));
				info.user_id = (int)o.U.id;
				info.name = o.U.nickname;
				info.level = o.U.level;
				info.sociaty_name = g == null ? string.Empty : g.Info.name;
				info.lave_time = MineLeft(h);
				info.delay = h.Delay;
				info.speedup = h.SpedUp ? 1 : 0;
				info.protect = h.ProtectUntil > World.Now ? (int)h.ProtectUntil : 0;
				info.fight_point = o.FightPoint();
				foreach (Lineup l in line)
				{
					UserCardData u;
					if (o.D.userCard.TryGetValue(l.id, out u))
						info.cards.Add(new CardBaseInfo { id = u.id, card_id = u.card_id, level = u.level, color = u.color, upgrade = u.upgrade, position = l.position });
				}
			}
			p.D.userMineInfo = info;
			return new GetMineByIdResponse();
		});

		// a free mine is taken at once (victory 1, enemy 0); a held one after the fight against its
		// holder (enemy_id), won (victory 1) or lost (0); status 2: the holder changed, 3: the line
		// is busy or the mine protected
		On("Mine/occupyMine", c =>
		{
			Player p = c.P;
			OccupyMineRequest q = c.Req<OccupyMineRequest>();
			MineConfig conf = MineConf(q.id);
			MineLines(p);
			MineHold h = MineOf(p.Area, q.id);
			if (h == null ? q.enemy_id != 0 : h.Owner.U.id != q.enemy_id || h.Owner == p)
				return new OccupyMineResponse { status = 2 };
			if (h != null && q.victory <= 0)
			{
				MineEvent(h.Owner, p, 1);     // the defence held
				return new OccupyMineResponse { status = 1 };
			}
			if (q.line_id < 13 || q.line_id > 15 || p.U.mineinfo.Exists(l => l.line_id == q.line_id) || (h != null && h.ProtectUntil > World.Now))
				return new OccupyMineResponse { status = 3 };
			p.Pay(0, conf.occupy_cost);
			if (h != null)
			{
				MineEvent(h.Owner, p, 0);
				EndHold(p.Area, q.id, h);
			}
			Mines[p.Area + ":" + q.id] = new MineHold { Owner = p, Line = q.line_id, Hold = conf.hold_time, Reckoned = World.Now };
			p.U.mineinfo.Add(new MineLine { line_id = q.line_id, mine_id = q.id, lave_time = conf.hold_time });
			return new OccupyMineResponse { status = 1 };
		});

		On("Mine/giveupMine", c =>
		{
			Player p = c.P;
			int id = c.Req<GiveupMineRequest>().id;
			EndHold(p.Area, id, MyMine(p, id));
			return new PublicResponse { status = true };
		});

		// longer mining (hours of the delay table, once a hold), for delay_cost gems an hour
		On("Mine/extendMine", c =>
		{
			Player p = c.P;
			ExtendMineRequset q = c.Req<ExtendMineRequset>();
			MineHold h = MyMine(p, q.id);
			if (h.Delay > 0 || !Tables.Config.mineAllConfig.mine_delay_config.Exists(d => d.time == q.time))
				return new PublicResponse();
			p.Pay(0, MineConf(q.id).delay_cost * q.time);
			h.Delay = q.time * 3600;
			MineLines(p);
			return new PublicResponse { status = true };
		});

		On("Mine/protectMine", c =>
		{
			Player p = c.P;
			int id = c.Req<ProtectMineRequset>().id;
			MineHold h = MyMine(p, id);
			if (h.ProtectUntil > World.Now || p.U.mine_protect_buy_time >= Tables.Config.mineAllConfig.buy_protect_max_time)
				return new PublicIntResponse();
			p.Pay(0, MineConf(id).protect_cost);
			p.U.mine_protect_buy_time++;
			h.ProtectUntil = World.Now + MineLeft(h);
			return new PublicIntResponse { status = 1 };
		});

		On("Mine/speedupMine", c =>
		{
			Player p = c.P;
			int id = c.Req<SpeedupMineRequset>().id;
			MineHold h = MyMine(p, id);
			if (h.SpedUp || p.U.mine_speedup_buy_time >= Tables.Config.mineAllConfig.buy_speedup_max_time)
				return new PublicIntResponse();
			p.Pay(0, MineConf(id).speedup_cost);
			p.U.mine_speedup_buy_time++;
			h.SpedUp = true;
			MineLines(p);
			return new PublicIntResponse { status = 1 };
		});

		// the output kept for a line (13-15) once its hold ended
		On("Mine/receiveMineReward", c =>
		{
			Player p = c.P;
			int line = c.Req<ReceiveMineRewardRequest>().id;
			MineLines(p);
			List<RandRewardDetail> output;
			if (!MineOutput.TryGetValue(p.U.id + ":" + line, out output))
				return new ReceiveMineRewardResponse();
			MineOutput.Remove(p.U.id + ":" + line);
			p.U.reward_mine_id.Remove(line);
			p.Give(output);
			return new ReceiveMineRewardResponse { mine_reward = RewardUtils.Convert(output) };
		});

		On("Mine/getBattleEvent", c =>
		{
			Player p = c.P;
			var r = new GetBattleEventResponse();
			List<BattleEvent> list;
			if (MineEvents.TryGetValue(p.U.id, out list))
				r.battle_event.AddRange(list);
			p.U.new_mine_battle_event = 0;
			return r;
		});

		// the lines of another player (revenge from the history)
		On("Mine/getMineByUserid", c =>
		{
			Player p = c.P;
			Player o = World.FindPlayer(c.Req<LeadBoardLineupRequest>().user_id);
			if (o == null)
				return new GetMineByUseridResponse();
			MineLines(o);
			Guild g = Guilds.Find(x => x.Members.Contains(o.U.id));
			var r = new GetMineByUseridResponse { nickname = o.U.nickname, level = o.U.level, vip = o.U.vip, sociaty_name = g == null ? string.Empty : g.Info.name };
			r.playermineinfo.AddRange(o.U.mineinfo);
			return r;
		});
	}
}
