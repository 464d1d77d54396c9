using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// The three star conditions of a stage (StoryStarup rows: a StarConditionType and its value)
/// followed through a battle: counters, events that win or lose a star, and the result.
/// </summary>
public class StarConditionHelper
{
	private class Star
	{
		public StoryStarup config;
		public StarConditionType type;
		public int value;
		public int count;
		public bool passed;
	}

	private readonly List<Star> mStars = new List<Star>();
	private float mStartTime;

	/// <summary>
	/// Starts following the stage's conditions (ids of StoryStarup rows; 0 for none).
	/// </summary>
	public void Set(int starup1, int starup2, int starup3)
	{
		mStars.Clear();
		mStartTime = Time.time;
		foreach (int id in new int[] { starup1, starup2, starup3 })
		{
			if (id <= 0)
			{
				continue;
			}
			StoryStarup config = GameInfoDatabase.FindStarup(id);
			if (config == null)
			{
				continue;
			}
			Star star = new Star();
			star.config = config;
			star.type = (StarConditionType)config.type;
			star.value = config.value;
			star.passed = PassedAtStart(star.type);
			mStars.Add(star);
		}
	}

	// Conditions the player keeps unless something happens (no deaths, no hit by a skill ...).
	private static bool PassedAtStart(StarConditionType type)
	{
		switch (type)
		{
			case StarConditionType.HeroDeath:
			case StarConditionType.HeroHpLess:
			case StarConditionType.NotKillEnemy:
			case StarConditionType.NotHitSkill:
			case StarConditionType.NotTrap:
			case StarConditionType.UseBuffItemLess:
			case StarConditionType.TowerKill:
			case StarConditionType.ChangeLeader:
				return true;
		}
		return false;
	}

	/// <summary>
	/// Counts one event of a kind (a hero died, an enemy was killed, a buff item used ...).
	/// </summary>
	public void AddNum(StarConditionType type)
	{
		foreach (Star star in mStars)
		{
			if (star.type != type)
			{
				continue;
			}
			star.count++;
			switch (type)
			{
				case StarConditionType.HeroDeath:
				case StarConditionType.UseBuffItemLess:
				case StarConditionType.TowerKill:
				case StarConditionType.ChangeLeader:
					star.passed = star.count <= star.value;
					break;
				default:
					star.passed = star.count >= star.value;
					break;
			}
		}
	}

	/// <summary>
	/// An event with its subject: a fighter (killed, or low on life), a skill id that hit, a card
	/// id whose buff item was used.
	/// </summary>
	public void Check(StarConditionType type, object subject)
	{
		foreach (Star star in mStars)
		{
			if (star.type != type)
			{
				continue;
			}
			BattleCardData card = subject as BattleCardData;
			switch (type)
			{
				case StarConditionType.KillBossOnHp:
					star.passed = true;
					break;
				case StarConditionType.HeroHpLess:
					if (card != null && card.get_life_max() > 0 && card.LIFE * 100 / card.get_life_max() < star.value)
					{
						star.passed = false;
					}
					break;
				case StarConditionType.KillEnemy:
					if (card != null && card.card_id == star.value)
					{
						star.passed = true;
					}
					break;
				case StarConditionType.NotKillEnemy:
					if (card != null && card.card_id == star.value)
					{
						star.passed = false;
					}
					break;
				case StarConditionType.NotHitSkill:
					if (subject != null && System.Convert.ToInt64(subject) == star.value)
					{
						star.passed = false;
					}
					break;
				case StarConditionType.UseBuffItem:
					if (subject != null && (star.value == 0 || System.Convert.ToInt64(subject) == star.value))
					{
						star.passed = true;
					}
					break;
			}
		}
	}

	/// <summary>
	/// The battle starts: the conditions on the team's makeup (heroes of a race, a vocation or a
	/// star sign in it, no more than so many heroes) are decided from the team sent.
	/// </summary>
	public void Check(BattleCardsPropertyResponse response)
	{
		List<PlayerProperty> team = response.myProperty ?? new List<PlayerProperty>();
		foreach (Star star in mStars)
		{
			bool hasMatch = false;
			foreach (PlayerProperty hero in team)
			{
				if ((star.type == StarConditionType.Race && hero.race == star.value)
					|| (star.type == StarConditionType.Vocation && hero.vocation_id == star.value))
				{
					hasMatch = true;
				}
				if (star.type == StarConditionType.StarSign)
				{
					Card card = GameInfoDatabase.FindCard(hero.card_id);
					hasMatch |= card != null && card.star_sign == star.value;
				}
			}
			switch (star.type)
			{
				case StarConditionType.LessHeroes:
					star.passed = team.Count <= star.value;
					break;
				case StarConditionType.Race:
				case StarConditionType.Vocation:
				case StarConditionType.StarSign:
					star.passed = hasMatch;
					break;
			}
		}
	}

	/// <summary>
	/// The battle is won: the conditions on the team as it ends (life left in percent, heroes
	/// standing) are decided.
	/// </summary>
	public void Check(BattleManager bm)
	{
		List<BattlePlayer> heroes = bm.playerlist ?? new List<BattlePlayer>();
		foreach (Star star in mStars)
		{
			int alive = 0;
			bool allAbove = true;
			foreach (BattlePlayer hero in heroes)
			{
				BattleCardData data = hero.runtimeData;
				int max = data.get_life_max();
				if (data.LIFE > 0)
				{
					alive++;
				}
				if (max > 0 && data.LIFE * 100 / max < star.value)
				{
					allAbove = false;
				}
			}
			switch (star.type)
			{
				case StarConditionType.HeroHp:
					star.passed = allAbove;
					break;
				case StarConditionType.MoreHeroes:
					star.passed = alive >= star.value;
					break;
			}
		}
	}

	/// <summary>
	/// The battle is won: the time conditions (value in seconds) are decided.
	/// </summary>
	public void Finish()
	{
		float seconds = Time.time - mStartTime;
		foreach (Star star in mStars)
		{
			switch (star.type)
			{
				case StarConditionType.Time:
				case StarConditionType.TimeKillBoss:
				case StarConditionType.TimeFindBoss:
				case StarConditionType.TimeKillEnemy:
					star.passed = seconds <= star.value;
					break;
			}
		}
	}

	public int GetStarNum()
	{
		int num = 0;
		foreach (Star star in mStars)
		{
			if (star.passed)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Adds the ids of the conditions met to list.
	/// </summary>
	public void GetStars(List<int> list)
	{
		foreach (Star star in mStars)
		{
			if (star.passed)
			{
				list.Add(star.config.id);
			}
		}
	}
}
