/// <summary>
/// Battle view: the camera follows the controlled hero at the zone's main angle and distance,
/// unless it is locked.
/// </summary>
public class CameraStateMain : CameraState
{
    public CameraStateMain(BattleCamera camera) : base(camera)
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mCamera.SetView(mCamera.degree_main, mCamera.distance_to_main);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        BattlePlayer leader = BattleManager.share != null ? BattleManager.share.controllerPlayer : null;
        if (!mCamera.LOCK && leader != null && leader.get_transform != null)
        {
            mCamera.currentTarget.position = leader.get_transform.position;
        }
    }
}
