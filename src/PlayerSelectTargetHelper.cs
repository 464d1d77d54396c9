/*
 * Picks the owner unit's automatic target and holds it on the owner through mOwner.SetLockTarget.
 * Each Find* rule first asks Keep whether the current LockTarget is still valid and younger than
 * changeSelectionTime. If so, the rule reports success without searching. Otherwise it chooses a
 * candidate and passes it to Select, which stamps mLastSelection only when the target changes; the
 * attack, life and armour rules fall back to FindClosestTarget when they find nothing.
 * IsValidTarget is the common filter for every rule, for FindInArea and for the separate
 * lockedTarget slot.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Target choice of one unit: which units are valid targets, who is in an area, and the target
/// rules of ai_mode (closest, top attack, lowest life, backline). A taunt or a target locked by the
/// player (SetLockedTarget) wins over the rules, and an automatic pick is kept at least
/// changeSelectionTime seconds while it stays valid.
/// </summary>
public class PlayerSelectTargetHelper
{
    public float changeSelectionTime = 1.0f;

    private BattlePlayer mOwner;
    private BattlePlayer mLocked;
    /// <summary>
    /// Starts far in the past so Keep is false before the first pick: at Time.time 0, 0 - (-1000) =
    /// 1000 is not under the default 1.0.
    /// </summary>
    private float mLastSelection = -1000f;

    public PlayerSelectTargetHelper(BattlePlayer owner)
    {
        mOwner = owner;
    }

    public BattlePlayer lockedTarget
    {
        get
        {
            // An invalid locked target is cleared on read, so callers get null rather than a dead,
            // hidden or peaceful unit.
            if (mLocked != null && !IsValidTarget(mLocked))
            {
                mLocked = null;
            }
            return mLocked;
        }
    }

    public void SetLockedTarget(BattlePlayer target)
    {
        mLocked = target;
    }

    public bool IsValidTarget(BattlePlayer target)
    {
        if (target == null || target == mOwner || !target.IsLive() || target.IsRelive())
        {
            return false;
        }
        if (target is ConsumerItem || target.runtimeData.isSummonTrap)
        {
            return false;
        }
        if (target.runtimeData.HasBuff(SkillEffectType.Hidden) != null)
        {
            return false;
        }
        NeutralEnemy neutral = target as NeutralEnemy;
        return neutral == null || !neutral.Peaceful;
    }

    /// <summary>
    /// A taunted unit must attack its taunter.
    /// </summary>
    public bool CheckTaunt()
    {
        BuffData taunt = mOwner.runtimeData.IsTaunt();
        if (taunt == null || taunt.owner == null || !taunt.owner.IsLive())
        {
            return false;
        }
        // SetLockTarget is only called when the taunter is not already the lock, and with true
        // rather than the false that Select passes.
        if (mOwner.LockTarget != taunt.owner)
        {
            mOwner.SetLockTarget(taunt.owner, true);
        }
        return true;
    }

    public List<BattlePlayer> FindInArea(BattlePlayer viewer, float range, List<BattlePlayer> list, bool isSelf)
    {
        List<BattlePlayer> result = new List<BattlePlayer>();
        if (viewer == null || list == null)
        {
            return result;
        }
        foreach (BattlePlayer p in list)
        {
            if (!IsValidTarget(p))
            {
                continue;
            }
            // With isSelf set, only units in the viewer's czoneid are kept.
            if (isSelf && p.czoneid != viewer.czoneid)
            {
                continue;
            }
            // A non-negative result from IsInRangeFromMe counts as in range.
            if (viewer.IsInRangeFromMe(p, range) >= 0f)
            {
                result.Add(p);
            }
        }
        return result;
    }

    public bool FindClosestTarget(BattlePlayer viewer, List<BattlePlayer> list, bool isSelf)
    {
        if (Keep())
        {
            return true;
        }
        BattlePlayer best = null;
        // -1 marks that no candidate has been measured yet; on equal distances the earlier unit in
        // list stays.
        float bestDist = -1f;
        foreach (BattlePlayer p in list)
        {
            if (!IsValidTarget(p))
            {
                continue;
            }
            float d = BasePlayer.FastDistance(viewer.get_transform.position, p.get_transform.position);
            if (bestDist < 0f || d < bestDist)
            {
                bestDist = d;
                best = p;
            }
        }
        // With no valid unit in list, best is null and Select returns false.
        return Select(best);
    }

    public bool FindTopAtkTarget(BattlePlayer viewer, List<BattlePlayer> list, bool isSelf)
    {
        if (Keep())
        {
            return true;
        }
        BattlePlayer phy = mOwner.GetMaxPhyAtkTarget<BattlePlayer>(list);
        BattlePlayer mag = mOwner.GetMaxMagAtkTarget<BattlePlayer>(list);
        BattlePlayer best = phy;
        // Weighs the top magic attacker's magic_atk against the top physical attacker's
        // physical_atk: 120 against 100 picks the magic one, and a tie keeps the physical one.
        if (mag != null && (phy == null || mag.runtimeData.get_magic_atk() > phy.runtimeData.get_physical_atk()))
        {
            best = mag;
        }
        // FindClosestTarget runs only when Select got null.
        return Select(best) || FindClosestTarget(viewer, list, isSelf);
    }

    public bool FindMinLifeTarget(BattlePlayer viewer, List<BattlePlayer> list, bool isSelf)
    {
        if (Keep())
        {
            return true;
        }
        return Select(mOwner.GetMinLifeTarget<BattlePlayer>(list)) || FindClosestTarget(viewer, list, isSelf);
    }

    /// <summary>
    /// The closest ranged unit; without one, the unit with the weakest armour.
    /// </summary>
    public bool FindBacklineTarget(BattlePlayer viewer, List<BattlePlayer> list, bool isSelf)
    {
        if (Keep())
        {
            return true;
        }
        // Invalid ranged units are kept here; FindClosestTarget filters them out.
        List<BattlePlayer> ranged = list.FindAll(p => p != null && p.IsLongRanged());
        if (ranged.Count > 0)
        {
            // Makes sure the Keep check at the start of FindClosestTarget cannot return early.
            mLastSelection = -1000f;
            return FindClosestTarget(viewer, ranged, isSelf);
        }
        return Select(mOwner.GetMinPhysicDefTarget<BattlePlayer>(list)) || FindClosestTarget(viewer, list, isSelf);
    }

    private bool Keep()
    {
        BattlePlayer current = mOwner.LockTarget;
        // Example: with changeSelectionTime 1.0 and a pick at 10.0, a call at 10.4 keeps it (0.4 <
        // 1.0) and one at 11.0 searches again.
        return current != null && IsValidTarget(current) && Time.time - mLastSelection < changeSelectionTime;
    }

    private bool Select(BattlePlayer target)
    {
        if (target == null)
        {
            return false;
        }
        // Re-selecting the current target neither restarts the hold time nor calls SetLockTarget.
        if (mOwner.LockTarget != target)
        {
            mLastSelection = Time.time;
            mOwner.SetLockTarget(target, false);
        }
        return true;
    }
}
