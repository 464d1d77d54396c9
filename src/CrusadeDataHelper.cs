using System.Collections.Generic;
using Card2pb;

/// <summary>
/// Health (percent of full life) and energy of both sides of a crusade battle, kept from wave to
/// wave and sent with the battle's result.
/// </summary>
public static class CrusadeDataHelper
{
	public static List<ChallengeCard> CrusadeHeroes = new List<ChallengeCard>();
	public static List<ChallengeCard> CrusadeEnemies = new List<ChallengeCard>();

	/// <summary>
	/// The crusade at the difficulty now chosen; null outside the crusade.
	/// </summary>
	public static UserChallenge GetCurCrusadeUserChallenge()
	{
		if (StateCrusade.share == null)
		{
			return null;
		}
		return StateCrusade.share.GetCurDifficultyUserChallenge();
	}

	/// <summary>
	/// A crusade battle starts: both sides enter with the health and energy the crusade has kept
	/// for them (full health for those it has none of); substitutes are not counted.
	/// </summary>
	public static void InitBattle(List<PlayerProperty> myProperty, List<PlayerProperty> enemyProperty)
	{
		UserChallenge challenge = GetCurCrusadeUserChallenge();
		Fill(CrusadeHeroes, myProperty, challenge != null ? challenge.user_cards : null);
		Fill(CrusadeEnemies, enemyProperty, challenge != null ? challenge.enemy_cards : null);
	}

	private static void Fill(List<ChallengeCard> list, List<PlayerProperty> properties, List<ChallengeCard> kept)
	{
		list.Clear();
		if (properties == null)
		{
			return;
		}
		foreach (PlayerProperty property in properties)
		{
			if (GameRuntimeData.IsServant(property.position))
			{
				continue;
			}
			ChallengeCard card = new ChallengeCard();
			card.id = property.card_id;
			card.hp = 100;
			card.ep = 0;
			if (kept != null)
			{
				ChallengeCard old = kept.Find(x => x.id == card.id);
				if (old != null)
				{
					card.hp = old.hp;
					card.ep = old.ep;
				}
			}
			list.Add(card);
		}
	}

	/// <summary>
	/// The battle ended: each fighter's health and energy as they are now (0 for the fallen).
	/// </summary>
	public static void StasticPlayerData(BattleManager bm)
	{
		Record(CrusadeHeroes, bm.playerlist);
		Record(CrusadeEnemies, bm.enemylist);
	}

	private static void Record(List<ChallengeCard> list, List<BattlePlayer> players)
	{
		foreach (ChallengeCard card in list)
		{
			BattlePlayer player = players != null ? players.Find(x => x.runtimeData.card_id == card.id) : null;
			if (player == null || player.runtimeData.LIFE <= 0)
			{
				card.hp = 0;
				card.ep = 0;
				continue;
			}
			int max = player.runtimeData.get_life_max();
			card.hp = max > 0 ? player.runtimeData.LIFE * 100 / max : 0;
			card.ep = player.runtimeData.skillList.Count > 0 ? player.runtimeData.skillList[0].energy : 0;
		}
	}
}
