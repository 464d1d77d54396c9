/// <summary>
/// First state of every unit: it waits one frame after setup and then hands over to idle.
/// </summary>
public class PlayerStateInit : PlayerState
{
    public override void OnUpdate()
    {
        base.OnUpdate();
        if (mPlayer.IsLive())
        {
            mPlayer.ToStateIdle();
        }
    }
}
