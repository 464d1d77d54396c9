using UnityEngine;

/// <summary>
/// What the units that think for themselves share (enemies, own side, mechanisms, totems, traps):
/// when they may think this frame, and how they fight a locked target or walk somewhere.
/// </summary>
public abstract class BattleAIUnit : BattlePlayer
{
    protected const float RepathTime = 0.5f;

    protected float mRepathTimer;

    /// <summary>
    /// False while the AI is off, the unit is dead, or the other side drives it in real-time play.
    /// </summary>
    protected bool CanThink()
    {
        if (!BattleStatus.AiEnable || !IsLive())
        {
            return false;
        }
        return !(BattleStatus.isRealtime && isRemotePlayer);
    }

    /// <summary>
    /// CanThink for a unit that walks: the path timer runs down, and a summon is left to
    /// UpdateSummonAI (false then too).
    /// </summary>
    protected bool CanThinkAndMove()
    {
        if (!CanThink())
        {
            return false;
        }
        mRepathTimer -= Time.deltaTime;
        if (runtimeData.owner != null)
        {
            UpdateSummonAI();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Casts a ready skill or attacks the locked target; failing both, closes in on it (a new path
    /// at most every RepathTime).
    /// </summary>
    protected void FightLockTarget()
    {
        if (CallSkill(false) || CallAttack())
        {
            return;
        }
        if (mRepathTimer <= 0f)
        {
            WalkTo(LockTarget.get_transform.position);
        }
    }

    protected void WalkTo(Vector3 position)
    {
        mRepathTimer = RepathTime;
        SetAIDestination(position, runtimeData.get_move_speed(), -1, false, false, true);
        ToStateMoveForward(true, false);
    }
}
