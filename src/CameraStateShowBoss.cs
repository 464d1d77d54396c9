using UnityEngine;

/// <summary>
/// The boss entrance: the camera closes in on the boss for a moment (input waits meanwhile), then
/// goes back to the battle view.
/// </summary>
public class CameraStateShowBoss : CameraStateFocus
{
    private const float ShowTime = 2.5f;

    public CameraStateShowBoss(BattleCamera camera) : base(camera)
    {
    }

    public void SetBoss(BattlePlayer boss)
    {
        Set(boss, boss != null ? boss.get_transform.position : Vector3.zero, mCamera.distance_close, ShowTime, mCamera.ToStateMain);
    }
}
