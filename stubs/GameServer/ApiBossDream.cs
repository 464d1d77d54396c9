// Stand-in for the game server's boss dream (StateBossDream): its stages are the story stages of
// is_challenge 11 (ChallengeType.Ysera). The day's tries are kept where the client reads them:
// UserInfo.boss_dream_num the tries used today of the config's bossDreamTime, boss_dream_buy_num the
// tries bought today (as many as the VIP level's boss_dream_num), boss_dream_buy_price the gems one
// costs. Story/buyBossDream is here; the fight (Battle/getBattleCardsProperty), its win (Story/cross)
// and a sweep (Story/clean) of such a stage go through ApiBattle.cs, which calls the helpers below.
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public const int BossDreamGem = 50;

	static void RegisterBossDream()
	{
		// one more try today, for gems, as many a day as the VIP level allows
		On("Story/buyBossDream", c =>
		{
			Player p = c.P;
			if (p.U.boss_dream_buy_num >= p.Vip().boss_dream_num)
				throw new Refuse("no buys left today");
			p.Pay(0, p.U.boss_dream_buy_price);
			p.U.boss_dream_buy_num++;
			return new PublicResponse { status = true };
		});
	}

	static bool IsBossDream(StoryStage stage)
	{
		return stage.is_challenge == (int)ChallengeType.Ysera;
	}

	/// <summary>
	/// The fight with a boss dream stage begins (type "story", enemy_id the stage): the boss dream
	/// line-up (the story line-up while it has none) against the stage's boss, while a try is left.
	/// False for other stages.
	/// </summary>
	static bool BossDreamFight(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		StoryStage stage = Tables.Story.storyStage.Find(s => s.id == (int)q.enemy_id);
		if (stage == null || !IsBossDream(stage))
			return false;
		if (BossDreamLeft(p) < 1)
			throw new Refuse("no tries left today");
		List<Lineup> line = p.U.bossdreamline.Count > 0 ? p.U.bossdreamline : p.U.storyline;
		r.myProperty.AddRange(Heroes(p, line));
		r.storyProperty = StageProperty(p, stage);
		foreach (SceneProperty sc in r.storyProperty.sceneProperty)
			foreach (EnemyPoint ep in sc.enemyPoint)
				ep.enemyProperty.ForEach(e => e.wave = 0);     // the dream's boss stands from the start, no waves
		return true;
	}

	/// <summary>
	/// count of the day's tries spent on a boss dream stage (a win or a sweep), counted for the
	/// daily mission of the boss dream (type 26); refused when too few are left. Other stages have
	/// none to spend.
	/// </summary>
	static void SpendBossDream(Player p, StoryStage stage, int count)
	{
		if (!IsBossDream(stage))
			return;
		if (BossDreamLeft(p) < count)
			throw new Refuse("no tries left today");
		p.U.boss_dream_num += count;
		p.Progress((int)DailyMissionItem.GotoType.bossdream, count);
	}

	static int BossDreamLeft(Player p)
	{
		return Tables.Config.bossDreamTime - p.U.boss_dream_num + p.U.boss_dream_buy_num;
	}
}
