// Stand-in for the game server's tower endpoints (Story/crossTower, crossTower1, resetTower,
// cleanTower). The tower's floors are the story stages from 7000001 up; the player's climb is kept
// where the client reads it: UserInfo.farm_exp the last floor cleared since the last reset (7000000
// none), farm_level the highest floor ever cleared, farm_thief_number a floor's treasure waiting,
// rob_star the resets used today (the field a guild member's day fills with the rob tries,
// ApiGuild's NewRobDay), first_bullet the gems the next reset costs.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	const int TowerBase = 7000000;
	const int TowerResetGem = 50;
	public static readonly Dictionary<long, long> TowerDay = new Dictionary<long, long>();

	static void RegisterPve()
	{
		// a floor won: the next one above the last cleared; its spoils, and its treasure (the
		// stage's boss reward) waits to be opened
		On("Story/crossTower", c =>
		{
			Player p = c.P;
			TowerToday(p);
			StoryStage stage = Stage(c.Req<StoryCleanRequest>().story_id);
			if (stage.id != TowerFloor(p) + 1)
				throw new Refuse("not the next floor");
			p.U.farm_exp = stage.id;
			p.U.farm_level = Math.Max(p.U.farm_level, stage.id);
			if (stage.boss_reward_id > 0)
				p.U.farm_thief_number = 1;
			var r = new StoryCleanResponse { status = true };
			r.reward.Add(GiveReward(p, stage.global_reward_id));
			return r;
		});
		// the treasure of the floor last cleared
		On("Story/crossTower1", c =>
		{
			Player p = c.P;
			if (p.U.farm_thief_number <= 0)
				return new StoryCleanResponse();
			p.U.farm_thief_number = 0;
			var r = new StoryCleanResponse { status = true };
			r.reward.Add(GiveReward(p, Stage(TowerFloor(p)).boss_reward_id));
			return r;
		});
		// back to the foot of the tower: the first reset of the day is free, the others cost gems,
		// as many a day as the VIP level's star_fortune
		On("Story/resetTower", c =>
		{
			Player p = c.P;
			TowerToday(p);
			if (p.U.rob_star >= p.Vip().star_fortune)
				throw new Refuse("no resets left today");
			if (p.U.rob_star > 0)
				p.Pay(0, p.U.first_bullet);
			p.U.rob_star++;
			p.U.first_bullet = TowerResetGem * p.U.rob_star;
			p.U.farm_exp = TowerBase;
			p.U.farm_thief_number = 0;
			return new PublicResponse { status = true };
		});
		// the floors between the last cleared and the highest ever cleared, won at once: each
		// floor's spoils, a row each
		On("Story/cleanTower", c =>
		{
			Player p = c.P;
			var r = new StoryCleanResponse { status = true };
			for (int id = TowerFloor(p) + 1; id <= p.U.farm_level; id++)
			{
				r.reward.Add(GiveReward(p, Stage(id).global_reward_id));
				p.U.farm_exp = id;
			}
			return r;
		});
	}

	/// <summary>
	/// The event chapters (2001-2999) of the day: each open from midnight for its duration, with
	/// its first stage's challenge_time tries (UserInfo.activitystage, type 0).
	/// </summary>
	public static void EventStages(Player p)
	{
		int midnight = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
		foreach (StoryChapter ch in Tables.Story.storyChapter)
		{
			if (ch.id <= 2000 || ch.id >= 3000)
				continue;
			StoryStage first = Tables.Story.storyStage.Find(s => s.chapter_id == ch.id && s.stage_id == 1);
			Activitystage a = p.U.activitystage.Find(x => x.id == ch.id);
			if (a == null)
				p.U.activitystage.Add(a = new Activitystage { id = ch.id });
			a.lavetime = first != null ? first.challenge_time : 0;
			a.startdate = midnight;
		}
	}

	/// <summary>
	/// count of the day's tries of a trial stage (is_challenge 2, ChallengeType.Test: its chapter's
	/// activitystage, where the sweep choice reads them), spent; refused when too few are left.
	/// Other stages have none to spend.
	/// </summary>
	static void SpendEventTries(Player p, StoryStage stage, int count)
	{
		Activitystage a = p.U.activitystage.Find(x => x.id == stage.chapter_id);
		if (stage.is_challenge != (int)ChallengeType.Test || a == null)
			return;
		if (a.lavetime < count)
			throw new Refuse("no tries left today");
		a.lavetime -= count;
	}

	// The spoils of a reward row given to the player, as an answer lists them.
	static RandReward GiveReward(Player p, int rewardId)
	{
		List<RandRewardDetail> got = Player.RewardDetails(rewardId);
		p.Give(got);
		return RewardUtils.Convert(got);
	}

	static int TowerFloor(Player p)
	{
		return Math.Max(TowerBase, p.U.farm_exp);
	}

	// the highest floor ever cleared, as the tower screen numbers it (0: never climbed)
	static int TopFloor(Player p)
	{
		return p.U.farm_level > TowerBase ? Stage(p.U.farm_level).stage_id : 0;
	}

	// a new day gives the first reset's price back (its resets used, rob_star, are set by the
	// player's new day, Player.DailyReset)
	static void TowerToday(Player p)
	{
		long day = World.Now / 86400, last;
		if (TowerDay.TryGetValue(p.U.id, out last) && last == day)
			return;
		TowerDay[p.U.id] = day;
		p.U.first_bullet = TowerResetGem;
	}
}
