using UnityEngine;

/// <summary>
/// One behaviour of the battle camera. The base state holds the camera where it is.
/// </summary>
public class CameraState
{
    protected BattleCamera mCamera;
    protected float mTime;

    public CameraState(BattleCamera camera)
    {
        mCamera = camera;
    }

    public virtual void OnEnter()
    {
        mTime = 0f;
    }

    public virtual void OnUpdate()
    {
        mTime += Time.deltaTime;
    }
}
