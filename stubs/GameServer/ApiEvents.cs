// Stand-in for the game server's missions: the daily missions of server.json (renewed each day,
// counted by what the player does, claimed for their reward and activity points) and the activity
// chests those points open; the achievements (base.json task, counted from the player's record), the
// bounty tasks (three a refresh, won in battle or finished with gems) and the seven-day targets
// (base.json sevendayconfig, a day more unlocked each day since the first login).
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	const int SevenDayPointsPerTarget = 10;
	const int SevenDayPoints = 50;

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
			if (o == null || q.reward_key < 0 || q.reward_key >= o.reward_info.Count || o.reward_info[q.reward_key].status != 1)
				return new GetOperRewardResponse();
			Card2pb.RewardInfo info = o.reward_info[q.reward_key];
			p.Give(info.reward);
			info.status = 0;
			return new GetOperRewardResponse { status = true, reward = info.reward };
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
	/// The events of server.json, each player's copy with the state of its rewards (HuodongItem.ReceiveStatus:
	/// 0 taken, 1 to take, 2 not yet): a gift to take at once, or a level to reach.
	/// </summary>
	static void Events(Player p)
	{
		foreach (Operation o in Tables.Data.operations)
			if (!p.U.operations.Exists(x => x != null && x.id == o.id))
			{
				Operation mine = ProtoBuf.Serializer.DeepClone(o);
				foreach (Card2pb.RewardInfo r in mine.reward_info)
					r.status = 2;
				p.U.operations.Add(mine);
			}
		foreach (Operation o in p.U.operations)
			if (o != null)
				foreach (Card2pb.RewardInfo r in o.reward_info)
					if (r.status != 0)
					{
						r.current_times = r.condition_desc == "level" ? p.U.level : r.times;
						r.status = r.current_times >= r.times ? 1 : 2;
					}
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
