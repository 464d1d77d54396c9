/// <summary>
/// End of the battle for this unit: it stops and holds its win pose (idle for enemies). The state
/// is final: BattlePlayer.ChangePlayerState never leaves it.
/// </summary>
public class PlayerStateVictory : PlayerState
{
    public override void OnEnter()
    {
        base.OnEnter();
        mPlayer.StopMovement();
        mPlayer.LockTarget = null;
        PlayAnimation(mPlayer.side == BasePlayer.WhichSide.Self ? "win" : "idle_A");
    }
}
