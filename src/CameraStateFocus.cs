using UnityEngine;

/// <summary>
/// The camera looks at one unit (or point) from a given distance, for a time or until another state
/// is set; when the time is up it calls the finish action.
/// </summary>
public class CameraStateFocus : CameraState
{
    private BattlePlayer mTarget;
    private Vector3 mPoint;
    private float mDistance;
    private float mDuration;
    private System.Action mFinish;

    public CameraStateFocus(BattleCamera camera) : base(camera)
    {
    }

    /// <summary>
    /// A duration of 0 or less keeps the focus until the next state.
    /// </summary>
    public void Set(BattlePlayer target, Vector3 point, float distance, float duration, System.Action finish)
    {
        mTarget = target;
        mPoint = point;
        mDistance = distance;
        mDuration = duration;
        mFinish = finish;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mCamera.SetView(mCamera.degree_to_target, mDistance);
        Aim();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        Aim();
        if (mDuration > 0f && mTime >= mDuration)
        {
            mDuration = 0f;
            if (mFinish != null)
            {
                mFinish();
            }
        }
    }

    private void Aim()
    {
        if (mTarget != null && mTarget.get_transform != null)
        {
            mCamera.currentTarget.position = mTarget.get_transform.position;
        }
        else if (mTarget == null)
        {
            mCamera.currentTarget.position = mPoint;
        }
    }
}
