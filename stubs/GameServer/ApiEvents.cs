// Stand-in for the game server's missions: the daily missions of server.json (renewed each day,
// counted by what the player does, claimed for their reward and activity points) and the activity
// chests those points open; the achievements (base.json task, counted from the player's record), the
// bounty tasks (three a refresh, won in battle or finished with gems) and the seven-day targets
// (base.json sevendayconfig, a day more unlocked each day since the first login); and the events
// of server.json (operations: the events screen, first and second top-up gifts, the growth fund,
// the online reward), whose rewards count the player's real progress: one conditioned on a payment
// is met only by what the player really paid, and no store pays here.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	const int SevenDayPointsPerTarget = 10;
	const int SevenDayPoints = 50;
	// the lucky wheel's ticket (the item its buttons show)
	const int LuckyWheelTicket = 900121;

	/// <summary>
	/// When each player's seven days began (the first answer to them).
	/// </summary>
	public static readonly Dictionary<long, DateTime> SevenDayStarts = new Dictionary<long, DateTime>();

	static void RegisterEvents()
	{
		// achievements: claimed once, when the count reaches the task's time
		On("Activity/growReward", c =>
		{
			Player p = c.P;
			var r = new ActRewardResponse { reward = new RandReward() };
			UserGrow g;
			if (p.D.userGrow.TryGetValue(c.Req<ActRewardRequest>().id, out g))
				r.status = TakeGrow(p, g, r.reward);
			return r;
		});
		On("Activity/growRewardAll", c =>
		{
			Player p = c.P;
			var r = new ActRewardResponse { reward = new RandReward() };
			foreach (UserGrow g in p.D.userGrow.Values)
				r.status |= TakeGrow(p, g, r.reward);
			return r;
		});

		// bounty tasks: count 0 a lost battle, 1 a won one (the reward is ready), 2 takes the reward,
		// 3 finishes the task with gems and takes it
		On("Story/crossBountyTask", c =>
		{
			Player p = c.P;
			StoryCleanRequest q = c.Req<StoryCleanRequest>();
			BountyTasks t = p.U.bounty_task.Find(x => x.id == q.story_id);
			var r = new StoryCleanResponse();
			if (t == null || t.state == 2 || q.count == 0)
				return r;
			if (q.count == 1 && t.state == 0)
				t.state = 1;
			else if (q.count == 2 && t.state == 1 || q.count == 3 && t.state == 0)
			{
				if (q.count == 3)
					p.Pay(0, Tables.Config.bounty_task.gem[Math.Min(t.star, Tables.Config.bounty_task.gem.Count) - 1]);
				p.Give(t.reward);
				r.otherReward = t.reward;
				t.state = 2;
			}
			else
				return r;
			r.status = true;
			return r;
		});
		// a new set of tasks once a refresh hour (bounty_task.refresh_time) has passed
		On("Player/refresh", c =>
		{
			Player p = c.P;
			DateTime last;
			sBountyDealt.TryGetValue(p.U.id, out last);
			bool due = Tables.Config.bounty_task.refresh_time.Exists(h =>
			{
				DateTime at = DateTime.Today.AddHours(h);
				return at > last && at <= DateTime.Now;
			});
			if (due)
				NewBounty(p);
			return new PublicResponse { status = due };
		});

		// events: a reward of an event (reward_info[reward_key]) once its condition is met
		On("Operations/getOperReward", c =>
		{
			Player p = c.P;
			GetOperRewardRequest q = c.Req<GetOperRewardRequest>();
			Operation o = p.U.operations.Find(x => x != null && x.id == q.id);
			if (o == null || q.reward_key < 0 || q.reward_key >= o.reward_info.Count)
				return new GetOperRewardResponse();
			RandReward got = TakeEventReward(p, o, q.reward_key);
			return new GetOperRewardResponse { status = got != null, reward = got };
		});
		// the first top-up gift (WidgetStateFirstRecharge): its one reward, once the player has paid
		On("Activity/onceActReward", c =>
		{
			Player p = c.P;
			Operation o = p.U.operations.Find(x => x != null && x.id == c.Req<OnceActRewardRequest>().id);
			if (o == null || o.reward_info.Count == 0)
				return new OnceActRewardResponse();
			RandReward got = TakeEventReward(p, o, 0);
			return new OnceActRewardResponse { status = got != null, reward = got };
		});
		// the growth fund: bought once with gems by a player of the VIP level it asks (VIP comes
		// only from real payments); its rewards then come with the levels
		On("Operations/buyFund", c =>
		{
			Player p = c.P;
			Operation o = p.U.operations.Find(x => x != null && x.id == c.Req<GetOperRewardRequest>().id && x.type == (int)HuodongType.Fund);
			if (o == null || o.reward_info.Count == 0)
				return new PublicResponse();
			if (FundsBought.Contains(FundKey(p, o)))
				return new PublicResponse();
			Card2pb.RewardInfo first = o.reward_info[0];
			if (first.conditon_config != null && p.U.vip < first.conditon_config.vip)
				throw new Refuse("the fund needs VIP " + first.conditon_config.vip);
			p.Pay(0, first.now_price);
			FundsBought.Add(FundKey(p, o));
			Events(p);
			return new PublicResponse { status = true };
		});

		// the lucky wheel (the player's, made from the wheel event): type 1 a spin (a free one of the
		// day, else a ticket, else its gems), 2 ten (ten tickets, else their gems); the event's
		// "score" marks pay as the spins pass them. Code 1 turned (key the slot of the last prize),
		// 2 neither tickets nor gems enough, 4 closed
		On("Operations/getLuckyWheelReward", c =>
		{
			Player p = c.P;
			LuckyWheel w = p.U.luckywheel;
			if (w == null || w.reward_info.Count == 0 || w.end_time <= World.Now)
				return new GetLuckyWheelRewardResponse { code = 4 };
			int spins = c.Req<GetLuckyWheelRewardRequest>().type == 2 ? 10 : 1, gems = spins == 1 ? w.gem_cost : w.gem_cost_ten;
			if (spins == 1 && w.free_use < w.free_times)
				w.free_use++;
			else if (p.ItemCount(LuckyWheelTicket) >= spins)
				p.UseItems(LuckyWheelTicket, spins);
			else if (p.U.gem >= gems)
				p.Pay(0, gems);
			else
				return new GetLuckyWheelRewardResponse { code = 2 };
			var r = new GetLuckyWheelRewardResponse { code = 1 };
			for (int i = 0; i < spins; i++)
			{
				r.key = World.Rng.Next(w.reward_info.Count);
				r.reward.Add(w.reward_info[r.key]);
				p.Give(w.reward_info[r.key]);
			}
			foreach (ScoreInfo s in w.score_info)
				if (w.score < s.score && w.score + spins >= s.score)
				{
					r.score_reward = s.reward;
					p.Give(s.reward);
				}
			w.score += spins;
			return r;
		});
		// the ranking's rewards: the wheel event's "rank" entries (times the place, their text the condition's)
		On("Operations/getLuckyWheelRankRewardInfo", c =>
		{
			var r = new GetLuckyWheelRankRewardInfoResponse();
			Operation o = Tables.Data.operations.Find(x => x.type == (int)HuodongType.Turntable);
			if (o != null)
				foreach (Card2pb.RewardInfo i in o.reward_info.FindAll(x => x.condition_desc == "rank"))
					r.reward.Add(new LuckyWheelRankReward { desc = i.conditon_config != null ? i.conditon_config.content : i.times.ToString(), reward = i.reward });
			return r;
		});

		// seven-day targets: a target's reward once it is done, and the final reward at full points
		On("Event/getSevenDayReward", c =>
		{
			Player p = c.P;
			int id = c.Req<GetEventRewardsRequest>().key;
			conditions t = p.U.seven_days == null ? null : p.U.seven_days.config.Find(x => x.id == id);
			SevenDayConfig row = Tables.Base.sevendayconfig.Find(x => x.id == id);
			if (t == null || row == null || t.flag != 1)
				return new GetEventRewardsResponse();
			// a gift pack of the day (type 4) is bought: task_value_1 gems, from VIP task_value_2
			if (row.type == 4)
			{
				if (p.U.vip < row.task_value_2)
					throw new Refuse("the pack needs VIP " + row.task_value_2);
				p.Pay(0, row.task_value_1);
				p.Give(Player.RewardDetails(row.reward_id));
				t.flag = 2;
				return new GetEventRewardsResponse { status = true };
			}
			p.Give(Player.RewardDetails(row.reward_id));
			t.flag = 2;
			p.U.seven_days.@int = Math.Min(p.U.seven_days.integral, p.U.seven_days.@int + SevenDayPointsPerTarget);
			if (p.U.seven_days.flag == 0 && p.U.seven_days.@int >= p.U.seven_days.integral)
				p.U.seven_days.flag = 1;
			return new GetEventRewardsResponse { status = true };
		});
		On("Event/getSevenDayIntReward", c =>
		{
			Player p = c.P;
			if (p.U.seven_days == null || p.U.seven_days.flag != 1)
				return new GetEventRewardsResponse();
			p.Give(Player.RewardDetails(p.U.seven_days.reward_id));
			p.U.seven_days.flag = 2;
			return new GetEventRewardsResponse { status = true };
		});

		On("Activity/ActReward", c =>
		{
			Player p = c.P;
			int id = c.Req<ActRewardRequest>().id;
			Activity a;
			if (!p.D.userActivity.TryGetValue(id, out a) || a.currentTime < a.time)
				return new ActRewardResponse();
			var r = new ActRewardResponse { status = true, reward = a.reward ?? new RandReward() };
			p.Give(r.reward);
			p.U.active += a.active;
			p.D.userActivity.Remove(id);
			return r;
		});
		// chest id: vip * 10 + slot (0 to 4); activeConfig rows come five a VIP level
		On("Activity/getActiveReward", c =>
		{
			Player p = c.P;
			int slot = c.Req<ActRewardRequest>().id % 10;
			int row = p.U.vip * 5 + slot;
			List<ActiveConfig> rows = Tables.Base.activeConfig;
			if (slot > 4 || row >= rows.Count || p.U.active < rows[row].active || p.U.activeList.Contains(slot))
				return new ActRewardResponse();
			var r = new ActRewardResponse { status = true, reward = Player.Reward(rows[row].reward_id) };
			p.Give(r.reward);
			p.U.activeList.Add(slot);
			return r;
		});
	}

	static readonly Dictionary<long, DateTime> sBountyDealt = new Dictionary<long, DateTime>();

	/// <summary>
	/// Three bounty tasks of the table, of one to three stars (the stars raise the reward).
	/// </summary>
	public static void NewBounty(Player p)
	{
		sBountyDealt[p.U.id] = DateTime.Now;
		p.U.bounty_task.Clear();
		foreach (BountyTask b in Tables.Base.bountyTask)
		{
			int star = 1 + World.Rng.Next(Math.Max(1, Tables.Config.bounty_task.gem.Count));
			RandReward r = b.reward_id ?? new RandReward();
			p.U.bounty_task.Add(new BountyTasks
			{
				id = b.id, star = star, state = 0, reward = new RandReward { money = r.money * star, exp = r.exp * star },
			});
		}
	}

	static bool TakeGrow(Player p, UserGrow g, RandReward into)
	{
		Task task = Tables.Base.task.Find(t => t.id == g.task_id);
		if (task == null || g.isreceive == 1 || g.current_time < task.time)
			return false;
		List<RandRewardDetail> got = Player.RewardDetails(task.reward_id);
		p.Give(got);
		foreach (RandRewardDetail d in got)
			Merge(into, d);
		g.isreceive = 1;
		return true;
	}

	/// <summary>
	/// The counts the missions read from the player's record, brought up to date before each answer:
	/// the achievements and the seven-day targets.
	/// </summary>
	public static void Missions(Player p)
	{
		if (p.Acc.IsNpc)
			return;
		foreach (Task task in Tables.Base.task)
		{
			UserGrow g;
			if (!p.D.userGrow.TryGetValue(task.id, out g))
				p.D.userGrow[task.id] = g = new UserGrow { task_id = task.id };
			if (g.isreceive == 0)
				g.current_time = GrowCount(p, task);
		}
		SevenDays(p);
		Events(p);
	}

	/// <summary>
	/// The funds each player bought ("player id:event id").
	/// </summary>
	public static readonly HashSet<string> FundsBought = new HashSet<string>();

	/// <summary>
	/// When each player's wait for the next online reward began (server time, seconds).
	/// </summary>
	public static readonly Dictionary<long, long> OnlineSince = new Dictionary<long, long>();

	// each player's day of the year and what he had recharged when it began
	static readonly Dictionary<long, int[]> sRechargeDay = new Dictionary<long, int[]>();

	static string FundKey(Player p, Operation o)
	{
		return p.U.id + ":" + o.id;
	}

	/// <summary>
	/// Gives reward key of an event once its condition is met (status 1, counted again now); null
	/// (a plain "no") for one taken or not reached. A reward conditioned on a payment is met only by
	/// what the player really paid (recharge_num, raised by Pay/verify alone): unpaid, the claim is
	/// refused with the error the client shows.
	/// </summary>
	static RandReward TakeEventReward(Player p, Operation o, int key)
	{
		Events(p);
		Card2pb.RewardInfo info = o.reward_info[key];
		if (info.condition_desc == "pack")
			return BuyPack(p, o, info);
		if (info.status == Taken(o))
			return null;
		if (info.status != (int)HuodongItem.ReceiveStatus.Receivable)
		{
			if (Unpaid(p, o, info))
				throw new Refuse("no payment has been received");
			return null;
		}
		p.Give(info.reward);
		info.status = Taken(o);
		if (info.condition_desc == "online")
			OnlineSince[p.U.id] = World.Now;
		Events(p);
		return info.reward;
	}

	/// <summary>
	/// A gift pack of the gift screens (WidgetGiftItem, conditon_config.pay = OperationPayType):
	/// one for gems is bought here, up to Packs (current_times counts them); one for real money
	/// only through the store, which never pays here.
	/// </summary>
	static RandReward BuyPack(Player p, Operation o, Card2pb.RewardInfo info)
	{
		ConditionConfig cfg = info.conditon_config ?? new ConditionConfig();
		if (cfg.pay != (int)OperationPayType.Gem)
			throw new Refuse("no payment has been received");
		if (info.current_times >= Packs(o, info) || p.U.level < cfg.lv || p.U.vip < cfg.vip)
			return null;
		p.Pay(0, info.now_price);
		p.Give(info.reward);
		info.current_times++;
		Events(p);
		return info.reward;
	}

	// how many of a pack one buys: its times, but once each in the VIP gift, whose times is the
	// tier's VIP level (WidgetStateRecharge.OnBtnBuy)
	static int Packs(Operation o, Card2pb.RewardInfo info)
	{
		return o.type == (int)HuodongType.VIP ? 1 : info.times;
	}

	// a reward that waits for a payment: a recharge, a VIP level, or a fund not bought
	static bool Unpaid(Player p, Operation o, Card2pb.RewardInfo info)
	{
		switch (info.condition_desc)
		{
			case "recharge":
			case "dayrecharge":
			case "vip": return true;
			case "fund": return !FundsBought.Contains(FundKey(p, o));
			default: return false;
		}
	}

	/// <summary>
	/// The events of server.json, each player's copy with the state of its rewards (HuodongItem.ReceiveStatus:
	/// 0 taken, 1 to take, 2 not yet; the VIP daily gift's other way, see Taken), counted from the
	/// player's real progress by each reward's condition_desc against its times: "gift" at once,
	/// "level", "login" (days since the first login), "sign" (sign-in days), "vip", "recharge" (gems
	/// bought with real money), "dayrecharge" (the same, today), "fund" (the level, once the fund is
	/// bought), "online" (times seconds of play since the last online reward, the first reward not
	/// taken only), "pack" (a gift pack: bought, see BuyPack); any other never.
	/// </summary>
	static void Events(Player p)
	{
		foreach (Operation o in Tables.Data.operations)
			if (!p.U.operations.Exists(x => x != null && x.id == o.id))
			{
				Operation mine = ProtoBuf.Serializer.DeepClone(o);
				foreach (Card2pb.RewardInfo r in mine.reward_info)
					r.status = 2 - Taken(mine);
				p.U.operations.Add(mine);
			}
		// the lucky wheel's screen reads the player's wheel, made from the wheel event: "spin" (free
		// spins a day, the gems of a spin and of ten), the "wheel" slots in order, the "score" marks
		Operation turntable = p.U.operations.Find(x => x != null && x.type == (int)HuodongType.Turntable);
		if (turntable != null && p.U.luckywheel == null)
		{
			var w = new LuckyWheel { end_time = turntable.endTime };
			foreach (Card2pb.RewardInfo r in turntable.reward_info)
				if (r.condition_desc == "spin")
				{
					w.free_times = r.times;
					w.gem_cost = r.now_price;
					w.gem_cost_ten = r.original_price;
				}
				else if (r.condition_desc == "wheel")
					w.reward_info.Add(r.reward);
				else if (r.condition_desc == "score")
					w.score_info.Add(new ScoreInfo { score = r.times, reward = r.reward });
			p.U.luckywheel = w;
		}
		if (p.U.oper_status == null)
			p.U.oper_status = new OperStatus();
		int[] day;
		if (!sRechargeDay.TryGetValue(p.U.id, out day))
			sRechargeDay[p.U.id] = day = new[] { DateTime.Now.DayOfYear, p.U.recharge_num };
		bool newDay = day[0] != DateTime.Now.DayOfYear;
		if (newDay)
			sRechargeDay[p.U.id] = day = new[] { DateTime.Now.DayOfYear, p.U.recharge_num };
		long since;
		if (!OnlineSince.TryGetValue(p.U.id, out since))
			OnlineSince[p.U.id] = since = World.Now;
		foreach (Operation o in p.U.operations)
		{
			if (o == null)
				continue;
			bool firstOnline = true;
			foreach (Card2pb.RewardInfo r in o.reward_info)
			{
				if (newDay && o.type == (int)HuodongType.dayrecharge)
					r.status = 2;
				if (r.status == Taken(o))
					continue;
				if (r.condition_desc == "pack")
				{
					// bought, not earned: to take while some are left, for gems only
					bool gems = r.conditon_config != null && r.conditon_config.pay == (int)OperationPayType.Gem;
					r.status = !gems ? 2 : r.current_times < Packs(o, r) ? 1 : 0;
					continue;
				}
				if (r.condition_desc == "online")
				{
					// WidgetStateOnlineReward: claimable from current_times + times on
					r.current_times = (int)since;
					r.status = firstOnline && World.Now >= since + r.times ? 1 : 2;
					firstOnline = false;
					continue;
				}
				r.current_times = Progress(p, o, r, p.U.recharge_num - day[1]);
				r.status = r.current_times >= r.times && r.times > 0 ? 1 : 2 - Taken(o);
			}
		}
		// the first and second top-up gifts (StateMainStage, WidgetStateFirstRecharge): 0 taken,
		// 1 not paid yet, 2 to take
		p.U.oper_status.first_pay_reward = PayGiftState(p, (int)HuodongId.FirstTopupGift);
		p.U.oper_status.vip_reward = PayGiftState(p, (int)HuodongId.SecondTopupGift);
		// the marquee (TStateChatNoticeNew) shows the announcements shown on the events screen; the
		// client takes the text once, and it comes again with each login
		var news = new List<string>();
		foreach (Operation o in Tables.Data.operations)
			if (o.type == (int)HuodongType.Notice && o.is_show == 1)
				news.Add(o.title + ": " + o.desc);
		p.U.notice = string.Join("   ", news);
	}

	// the status of a reward taken: 0, but 2 for the VIP daily gift (63), whose page reads 2 as
	// claimed and 0 as neither claimed nor to take (WidgetStateRecharge.SetVIPInfo)
	static int Taken(Operation o)
	{
		return o.id == (int)HuodongId.VIPGift ? (int)HuodongItem.ReceiveStatus.Ceased : (int)HuodongItem.ReceiveStatus.Received;
	}

	static int Progress(Player p, Operation o, Card2pb.RewardInfo r, int rechargedToday)
	{
		switch (r.condition_desc)
		{
			case "gift": return r.times;
			case "level": return p.U.level;
			case "login":
				DateTime start;
				return SevenDayStarts.TryGetValue(p.U.id, out start) ? (int)(DateTime.Today - start).TotalDays + 1 : 1;
			case "sign": return p.U.sign_day;
			case "vip": return p.U.vip;
			case "recharge": return p.U.recharge_num;
			case "dayrecharge": return rechargedToday;
			case "fund": return FundsBought.Contains(FundKey(p, o)) ? p.U.level : 0;
			default: return 0;
		}
	}

	static int PayGiftState(Player p, int id)
	{
		Operation o = p.U.operations.Find(x => x != null && x.id == id);
		if (o == null || o.reward_info.Count == 0 || o.reward_info[0].status == 0)
			return 0;
		return o.reward_info[0].status == 1 ? 2 : 1;
	}

	// AchievementMissionItem.GotoType: 1 a stage cleared, 2 the level, 3 heroes owned, 9 friends
	static int GrowCount(Player p, Task task)
	{
		switch (task.type)
		{
			case 1: return p.D.userStory.ContainsKey(task.conditions) ? 1 : 0;
			case 2: return p.U.level;
			case 3: return p.D.userCard.Count;
			case 9: return p.Friends.Count;
			default: return 0;
		}
	}

	static void SevenDays(Player p)
	{
		DateTime start;
		if (!SevenDayStarts.TryGetValue(p.U.id, out start))
			SevenDayStarts[p.U.id] = start = DateTime.Today;
		SevenDays s = p.U.seven_days;
		if (s == null)
		{
			p.U.seven_days = s = new SevenDays { integral = SevenDayPoints, reward_id = 510 };
			foreach (SevenDayConfig row in Tables.Base.sevendayconfig)
				s.config.Add(new conditions { id = row.id, day = row.day });
		}
		s.diff_day = Math.Min(7, (int)(DateTime.Today - start).TotalDays + 1);
		foreach (conditions t in s.config)
		{
			SevenDayConfig row = Tables.Base.sevendayconfig.Find(x => x.id == t.id);
			if (row == null || t.flag == 2)
				continue;
			// WidgetStateSevenDay.SevenType: 0 the day's gift, 1 a stage cleared, 2 the level
			t.condition = row.task_type == 2 ? p.U.level : row.task_type == 1 && p.D.userStory.ContainsKey(row.task_value_2) ? 1 : 0;
			bool done = row.task_type == 0 || row.task_type == 1 ? t.condition > 0 || row.task_type == 0 : t.condition >= row.task_value_2;
			t.flag = done && s.diff_day >= row.day ? 1 : 0;
		}
	}

	/// <summary>
	/// The day's missions, fresh: none done, none claimed.
	/// </summary>
	public static void NewDailyMissions(Player p)
	{
		p.D.userActivity.Clear();
		p.U.active = 0;
		p.U.activeList.Clear();
		foreach (Tables.Mission m in Tables.Data.daily_missions)
			p.D.userActivity[m.id] = new Activity
			{
				id = m.id, type = m.type, name = m.name, name_en = m.name, describe = m.describe, describe_en = m.describe,
				image = m.image ?? string.Empty, time = m.time,
				active = m.active, reward = Player.Reward(m.reward_id), currentTime = 0,
			};
	}
}
