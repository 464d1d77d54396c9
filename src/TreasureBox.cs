/// <summary>
/// A chest (or tub) on the field: it never acts; heroes break it open, and its death is reported
/// through OnDeath so the stage hands out its rewards.
/// </summary>
public class TreasureBox : BattlePlayer
{
    public event DelegateManager.PlayerDeathDelegate OnDeath;

    public override void AddStates()
    {
        mStateInit = PlayerState.AttachPlayerState<PlayerStateInit>(get_gameobject, this);
        mStateIdle = PlayerState.AttachPlayerState<PlayerStateIdle>(get_gameobject, this);
        mStateVictory = PlayerState.AttachPlayerState<PlayerStateVictory>(get_gameobject, this);
        mStateDeath = PlayerState.AttachPlayerState<TowerStateDeath>(get_gameobject, this);
        callWhenDeath += Opened;
        ChangePlayerState(mStateInit);
    }

    public override bool IsNormalEnemy()
    {
        return false;
    }

    private void Opened(BattlePlayer player)
    {
        if (OnDeath != null)
        {
            OnDeath(player);
        }
    }
}
