// Stand-in for the game server's star fortune (pray): the player picks a star sign once; each prayer
// (as many a day as the VIP row's star_fortune) draws one of the twelve signs and a resident of that
// fortune, whose level sets the reward; the reward is taken once, and the next prayer waits out a
// cool-down after it.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public const int FortuneCooldownSeconds = 4 * 3600;
	const int MissionPray = 10;

	static void RegisterOther()
	{
		On("StarFortune/chooseStar", c =>
		{
			Player p = c.P;
			int star = c.Req<ChooseStarRequest>().star_id;
			if (p.U.star_id > 0)
				throw new Refuse("star sign already chosen");
			if (star < 1 || star > Tables.Base.starSign.Count)
				throw new Refuse("no such star sign");
			p.U.star_id = star;
			return new ChooseStarResponse();
		});
		On("StarFortune/pledge", c =>
		{
			Player p = c.P;
			FortuneInfo last = p.U.fortune_info;
			int times = last == null ? 0 : last.fortune_times;
			if (p.U.star_id <= 0)
				throw new Refuse("no star sign chosen");
			if (times >= p.Vip().star_fortune)
				throw new Refuse("no prayers left today");
			if (p.U.starfortune_left_time > 0)
				throw new Refuse("the stars are not ready yet");
			int drawn = 1 + World.Rng.Next(Tables.Base.starSign.Count);
			int level = FortuneLevel(p.U.star_id, drawn);
			Player partner = Npc.Opponent(p);
			p.U.fortune_info = new FortuneInfo
			{
				fortune_star_id = drawn, fortune_level = level, fortune_times = times + 1, fortune_reward = FortuneReward(level),
				user_id = partner.U.id, nickname = partner.U.nickname, user_level = partner.U.level, head_img = string.Empty,
			};
			p.Progress(MissionPray);
			return new PledgerResponse();
		});
		On("StarFortune/reveiveReward", c =>
		{
			Player p = c.P;
			FortuneInfo f = p.U.fortune_info;
			if (f == null || f.fortune_star_id == 0 || f.is_receive > 0)
				throw new Refuse("nothing to receive");
			p.Give(f.fortune_reward);
			f.is_receive = 1;
			if (f.fortune_times < p.Vip().star_fortune)
				p.U.starfortune_left_time = FortuneCooldownSeconds;
			return new PublicResponse { status = true };
		});
	}

	/// <summary>
	/// 5 when the drawn sign is the one the player's sign favours (starSign.feature_star), 3 for the
	/// player's own sign, else 1 or 2.
	/// </summary>
	static int FortuneLevel(int mine, int drawn)
	{
		StarSign sign = Tables.Base.starSign[mine - 1];
		if (drawn == sign.feature_star)
			return 5;
		if (drawn == mine)
			return 3;
		return 1 + World.Rng.Next(2);
	}

	static RandReward FortuneReward(int level)
	{
		var details = new List<RandRewardDetail> { new RandRewardDetail { type = (int)RewardType.Gold, object_num = 2000 * level } };
		if (level >= 3)
			details.Add(new RandRewardDetail { type = (int)RewardType.Gem, object_num = 10 * level });
		return RewardUtils.Convert(details);
	}
}
