/// <summary>
/// A building of a side (tower battles, our tower to defend): it never moves, shoots what comes in
/// view with its skills and attacks, and collapses at once when destroyed.
/// </summary>
public class Tower : BattlePlayer
{
    public override void AddStates()
    {
        mStateInit = PlayerState.AttachPlayerState<PlayerStateInit>(get_gameobject, this);
        mStateIdle = PlayerState.AttachPlayerState<PlayerStateIdle>(get_gameobject, this);
        mStateAttack = PlayerState.AttachPlayerState<PlayerStateAttack>(get_gameobject, this);
        mStateSkill = PlayerState.AttachPlayerState<PlayerStateSkill>(get_gameobject, this);
        mStateSkill2 = PlayerState.AttachPlayerState<PlayerStateSkill2>(get_gameobject, this);
        mStateVictory = PlayerState.AttachPlayerState<PlayerStateVictory>(get_gameobject, this);
        mStateDeath = PlayerState.AttachPlayerState<TowerStateDeath>(get_gameobject, this);
        ChangePlayerState(mStateInit);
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
        if (FindOneAttackTarget(this, runtimeData.view > 0f ? runtimeData.view : runtimeData.attack_range))
        {
            if (!CallSkill(false))
            {
                CallAttack();
            }
        }
    }
}
