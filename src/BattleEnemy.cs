using UnityEngine;

/// <summary>
/// An enemy of the stage. It stays at its post until a hero of its zone comes into view; then it
/// is alerted, tells its group and fights (skill, attack or chase). Without a target it walks back
/// to its spawn point. ResetAlert (the player changed hero) makes it look for a target again.
/// </summary>
public class BattleEnemy : BattlePlayer
{
    private const float RepathTime = 0.5f;

    private bool mAlert;
    private float mRepathTimer;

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
        if (!BattleStatus.AiEnable || !IsLive())
        {
            return;
        }
        if (BattleStatus.isRealtime && isRemotePlayer)
        {
            return;
        }
        mRepathTimer -= Time.deltaTime;
        if (runtimeData.owner != null)
        {
            UpdateSummonAI();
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
            if (CallSkill(false))
            {
                return;
            }
            if (CallAttack())
            {
                return;
            }
            if (mRepathTimer <= 0f)
            {
                mRepathTimer = RepathTime;
                SetAIDestination(LockTarget.get_transform.position, runtimeData.get_move_speed(), -1, false, false, true);
                ToStateMoveForward(true, false);
            }
            return;
        }
        mAlert = false;
        if (spawn != null && mRepathTimer <= 0f && !HasPath()
            && Vector3.Distance(spawn.getTransform.position, get_transform.position) > spawn.radius)
        {
            mRepathTimer = RepathTime;
            SetAIDestination(spawn.getTransform.position, runtimeData.get_move_speed(), -1, false, false, true);
            ToStateMoveForward(true, false);
        }
    }
}
