using UnityEngine;

/// <summary>
/// A unit on the player's side: own heroes, friends and summons. Each frame of idle or walking it
/// picks a target in view and casts, attacks or closes in; without a target the heroes that are
/// not led by hand follow the controlled hero. The controlled hero in manual play only fights what
/// the player locked or what is already within reach.
/// </summary>
public class BattleNPC : BattleAIUnit
{
    private const float FollowDistance = 3f;

    public override void AILoop()
    {
        if (!CanThinkAndMove())
        {
            return;
        }
        if (HasStrategyTarget)
        {
            // Walking to a point the player chose; the order stands until the path is done.
            if (HasPath())
            {
                return;
            }
            HasStrategyTarget = false;
        }

        bool manual = isControl && !BattleManager.autoBattle;
        float range = manual && !CheckLockTarget ? runtimeData.attack_range : runtimeData.view;
        if (FindOneAttackTarget(this, range))
        {
            FightLockTarget();
            return;
        }

        BattlePlayer leader = BattleManager.share.controllerPlayer;
        if (!isControl && leader != null && leader.IsLive() && mRepathTimer <= 0f
            && Vector3.Distance(leader.get_transform.position, get_transform.position) > FollowDistance)
        {
            WalkTo(leader.followPos(this, 1f));
        }
    }
}
