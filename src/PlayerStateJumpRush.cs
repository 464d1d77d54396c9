using UnityEngine;

/// <summary>
/// Charge skill with a leap: the same run as PlayerStateRush, on an arc that peaks at half the
/// distance, landing back on the ground before the cast.
/// </summary>
public class PlayerStateJumpRush : PlayerStateRush
{
    private const float JumpHeight = 2f;
    private float mGround;

    public override void OnEnter()
    {
        mGround = mPlayer.get_transform.position.y;
        base.OnEnter();
        if (!mDone)
        {
            PlayAnimation("jump");
        }
    }

    protected override void Move(Vector3 pos)
    {
        float total = Vector3.Distance(new Vector3(mStart.x, 0f, mStart.z), new Vector3(mTarget.get_transform.position.x, 0f, mTarget.get_transform.position.z));
        float done = Vector3.Distance(new Vector3(mStart.x, 0f, mStart.z), new Vector3(pos.x, 0f, pos.z));
        float k = total > 0.01f ? Mathf.Clamp01(done / total) : 1f;
        pos.y = mGround + JumpHeight * 4f * k * (1f - k);
        mPlayer.get_transform.position = pos;
    }

    protected override void Arrive()
    {
        Vector3 pos = mPlayer.get_transform.position;
        pos.y = mGround;
        mPlayer.get_transform.position = pos;
        base.Arrive();
    }

    public override void OnLeave()
    {
        Vector3 pos = mPlayer.get_transform.position;
        pos.y = mGround;
        mPlayer.get_transform.position = pos;
        base.OnLeave();
    }
}
