/*
 * Tracks each hero's hp percentage and energy across union war battles. InitBattle rebuilds the
 * static Heroes list from the player's properties, skipping servant positions, with every hero at
 * hp 100 and energy 0. StasticPlayerData then overwrites each entry from the BattleManager. Heroes
 * still in playerlist use their live hp rate and skill energy. Heroes found only in
 * otherPlayerList fall back to values stored in GameRuntimeData.NewUnionWarMyCards. The Get
 * helpers read that same dictionary, defaulting to full hp and zero energy.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class NewUnionWarBattleDataHelper
{
    public NewUnionWarBattleDataHelper()
    {
    }

    /// <summary>
    /// Shared static list; InitBattle must run before StasticPlayerData so the entries match the
    /// current lineup.
    /// </summary>
    public static List<ChallengeCard> Heroes = new List<Card2pb.ChallengeCard>();

    public static void InitBattle(List<PlayerProperty> myProperty)
    {
        if (Heroes == null)
        {
            Heroes = new List<ChallengeCard>();
        }
        // Cleared so heroes from an earlier battle are not carried into the new one.
        Heroes.Clear();

        foreach (PlayerProperty player in myProperty)
        {
            if (GameRuntimeData.IsServant(player.position))
            {
                continue;
            }

            ChallengeCard c = new Card2pb.ChallengeCard();
            c.id = player.card_id;
            c.hp = 100;
            c.ep = 0;
            Heroes.Add(c);
        }
    }

    /// <summary>
    /// 统计玩家的血量数据
    /// </summary>
    public static void StasticPlayerData(BattleManager bm)
    {
        foreach (var hero in Heroes)
        {
            // Heroes are matched by card id; no match in playerlist means the card is looked up in
            // otherPlayerList instead.
            BattlePlayer player = bm.playerlist.Find(x => x.runtimeData.card_id == hero.id);
            if (player == null)
            {
                BattleCardData[] cards = bm.otherPlayerList.ToArray();
                // Reset first so a hero missing from both lists reports 0 hp and 0 energy.
                hero.hp = 0;
                hero.ep = 0;
                foreach (BattleCardData c in cards)
                {
                    if (c.card_id == hero.id)
                    {
                        hero.hp = GetPlayerHpRate(c.card_id);
                        if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(c.card_id))
                        {
                            hero.ep = GameRuntimeData.NewUnionWarMyCards[c.card_id].ep;
                        }
                        else
                        {
                            hero.ep = 0;
                        }
                        break;
                    }
                }
                continue;
            }

            hero.hp = GetCurrentHpRate(player.runtimeData);
            // Energy is taken from the first entry of skillList only.
            hero.ep = player.runtimeData.skillList[0].energy;
        }
    }

    //依据hp百分比获取hp
    public static int GetPlayerHp(int maxhp, long cardid)
    {
        if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(cardid))
        {
            ChallengeCard c = GameRuntimeData.NewUnionWarMyCards[cardid];
            // Example: maxhp 1800 with a stored hp of 50 gives 1800 * 0.5 = 900; fractional
            // results are truncated by the int cast.
            return (int)(maxhp * (c.hp / 100.0f));
        }
        // A card with no stored data counts as full health.
        return maxhp;
    }

    public static int GetPlayerHpRate(long cardid)
    {
        if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(cardid))
        {
            ChallengeCard c = GameRuntimeData.NewUnionWarMyCards[cardid];
            return c.hp;
        }
        //这个值还是100
        return 100;
    }

    //获取怒气值
    public static int GetPlayerEnergy(long cardId)
    {
        if (GameRuntimeData.NewUnionWarMyCards.ContainsKey(cardId))
        {
            ChallengeCard c = GameRuntimeData.NewUnionWarMyCards[cardId];
            return c.ep;
        }
        return 0;
    }

    //计算战斗结束之后的hp百分比
    public static int GetCurrentHpRate(BattleCardData carddata)
    {
        //向上取整
        int hprate = (int)Math.Ceiling(((float)carddata.LIFE / (float)carddata.get_life_max()) * 100f);
        // The percentage is rounded up, so LIFE 1 of 1000 gives ceil(0.1) = 1, keeping any living
        // card above 0%.
        return hprate;
    }
}
