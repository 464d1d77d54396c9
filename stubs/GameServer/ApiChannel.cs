// Stand-in for the game server's side of the channel SDKs: a channel's sign-in finds (or makes) the
// account of the channel's user, and a watched rewarded ad (Player/sendReward) pays its reward.
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	// WidgetShowAd's ads: five, the reward of the n-th (question_id n) is 99999991 + n.
	const int AdCount = 5, AdRewardBase = 99999991;

	/// <summary>
	/// The account of a channel's sign-in (no name): the game server would ask the channel to verify
	/// the session; here the channel's user id names it (platform_id, or the session where the
	/// channel's helper sends that alone). Null when there is none.
	/// </summary>
	static Account ChannelAccount(LoginRequest q)
	{
		string id = string.IsNullOrEmpty(q.platform_id) ? q.verify_string : q.platform_id;
		if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(q.platform) || q.platform == "None")
			return null;
		string name = q.platform + ":" + id;
		return World.ByName(name) ?? World.Create(name, World.NewSession());
	}

	static void RegisterChannel()
	{
		// an ad watched: the player's next ad's reward, once; none after the last
		On("Player/sendReward", c =>
		{
			Player p = c.P;
			if (p.U.question_id >= AdCount)
				return new PublicResponse();
			List<RandRewardDetail> got = Player.RewardDetails(AdRewardBase + p.U.question_id);
			p.U.question_id++;
			p.Give(got);
			return new PublicResponse { status = true };
		});
	}
}
