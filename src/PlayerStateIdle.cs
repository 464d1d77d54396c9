/// <summary>
/// Standing still: plays the idle pose and lets the unit's AI pick the next action each frame.
/// </summary>
public class PlayerStateIdle : PlayerState
{
    public override void OnEnter()
    {
        base.OnEnter();
        PlayAnimation("idle_A");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (mPlayer.IsLive())
        {
            mPlayer.AILoop();
        }
    }
}
