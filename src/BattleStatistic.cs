using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Statistics of a battle: damage dealt per attacking card and taken per defending card, with the
/// owners' names of the PvP line-ups, and each side's damage for the damage screen (SideDamage);
/// OutputHit logs the table and starts a new one.
/// </summary>
public class BattleStatistic
{
    private static BattleStatistic mInstance;

    private Dictionary<long, string> mNames = new Dictionary<long, string>();
    private Dictionary<long, long> mDealt = new Dictionary<long, long>();
    private Dictionary<long, long> mTaken = new Dictionary<long, long>();
    // Damage each side took in the battle under way (its BattleManager), for the damage screen.
    private BattleManager mBattle;
    private long mSelfTaken;
    private long mEnemyTaken;

    public static BattleStatistic Get
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BattleStatistic();
            }
            return mInstance;
        }
    }

    public void SetPlayerProperty(long userId, string nickname, Card2pb.PlayerProperty player)
    {
        mNames[player.card_id] = nickname + "(" + userId + "):" + player.card_id;
    }

    public void SetEnemyPlayerProperty(long enemyId, string enemyName, Card2pb.PlayerProperty player)
    {
        mNames[player.card_id] = enemyName + "(" + enemyId + "):" + player.card_id;
    }

    public void GetDamage(BattleCardData defender, long attackerCardId, int damage)
    {
        Add(mDealt, attackerCardId, damage);
        if (defender != null)
        {
            Add(mTaken, defender.card_id, damage);
            if (mBattle != BattleManager.share)
            {
                mBattle = BattleManager.share;
                mSelfTaken = 0;
                mEnemyTaken = 0;
            }
            if (defender.side == BasePlayer.WhichSide.Enemy)
            {
                mEnemyTaken += damage;
            }
            else
            {
                mSelfTaken += damage;
            }
        }
    }

    /// <summary>
    /// The damage side dealt in the battle under way: what the other side took.
    /// </summary>
    public long SideDamage(BasePlayer.WhichSide side)
    {
        if (mBattle != BattleManager.share)
        {
            return 0;
        }
        return side == BasePlayer.WhichSide.Self ? mEnemyTaken : mSelfTaken;
    }

    public void OutputHit()
    {
        StringBuilder sb = new StringBuilder("battle statistic (card: dealt / taken)\n");
        HashSet<long> cards = new HashSet<long>(mDealt.Keys);
        cards.UnionWith(mTaken.Keys);
        foreach (long card in cards)
        {
            long dealt;
            long taken;
            string name;
            mDealt.TryGetValue(card, out dealt);
            mTaken.TryGetValue(card, out taken);
            if (!mNames.TryGetValue(card, out name))
            {
                name = card.ToString();
            }
            sb.Append(name).Append(": ").Append(dealt).Append(" / ").Append(taken).Append('\n');
        }
        Debug.Log(sb.ToString());
        mDealt.Clear();
        mTaken.Clear();
    }

    private static void Add(Dictionary<long, long> table, long key, int value)
    {
        long old;
        table.TryGetValue(key, out old);
        table[key] = old + value;
    }
}
