// Stand-in for the game server's missions: the daily missions of server.json (renewed each day,
// counted by what the player does, claimed for their reward and activity points) and the activity
// chests those points open.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	static void RegisterEvents()
	{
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
