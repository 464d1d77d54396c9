using UnityEngine;

/// <summary>
/// An enemy of the stage. It stays at its post until a hero of its zone comes into view; then it
/// is alerted, tells its group and fights (skill, attack or chase). Without a target it walks back
/// to its spawn point. ResetAlert (the player changed hero) makes it look for a target again.
/// </summary>
public class BattleEnemy : BattleAIUnit
{
    private bool mAlert;

    public int stroy_enemy_id
    {
        get { return runtimeData.story_enemy_id; }
    }

    public void ResetAlert()
    {
        mAlert = false;
        LockTarget = null;
    }

    public override void AILoop()
    {
        if (!CanThinkAndMove())
        {
            return;
        }
        if (czoneid != 0 && czoneid != BattleDataHelper.Instance.zoneID)
        {
            return;
        }
        if (FindOneAttackTarget(this, runtimeData.view))
        {
            if (!mAlert)
            {
                mAlert = true;
                TellFoundEnemies(LockTarget);
            }
            FightLockTarget();
            return;
        }
        mAlert = false;
        if (spawn != null && mRepathTimer <= 0f && !HasPath()
            && Vector3.Distance(spawn.getTransform.position, get_transform.position) > spawn.radius)
        {
            WalkTo(spawn.getTransform.position);
        }
    }
}
