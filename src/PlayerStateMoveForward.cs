/// <summary>
/// Walking along the path set by SetAIDestination. The AI keeps deciding while the unit walks, so
/// a target that comes into range is attacked at once; an empty path ends the walk.
/// </summary>
public class PlayerStateMoveForward : PlayerState
{
    public override void OnEnter()
    {
        base.OnEnter();
        PlayAnimation("run");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (!mPlayer.HasPath())
        {
            mPlayer.ToStateIdle();
            return;
        }
        mPlayer.UpdateMove();
        mPlayer.AILoop();
    }

    public override void OnLeave()
    {
        mPlayer.StopMovement();
    }
}
