using UnityEngine;

/// <summary>
/// Charge skill (run &gt; 0): the unit runs at the locked target at three times its move speed
/// and casts the skill when the target is within the skill's attack range, or when the charge
/// has taken as long as the run distance allows.
/// </summary>
public class PlayerStateRush : PlayerStateSkill
{
    private const float SpeedRate = 3f;
    private bool mArrived;
    private float mRushTime;
    protected Vector3 mStart;

    public override void OnEnter()
    {
        base.OnEnter();
        if (mDone)
        {
            return;
        }
        mArrived = false;
        mStart = mPlayer.get_transform.position;
        float speed = Mathf.Max(mPlayer.runtimeData.get_move_speed() * SpeedRate, 1f);
        mRushTime = (mSkill.run + 1f) / speed;
        PlayAnimation("run");
    }

    public override void OnUpdate()
    {
        if (mDone)
        {
            return;
        }
        if (mArrived)
        {
            base.OnUpdate();
            return;
        }
        mRushTime -= Time.deltaTime;
        if (mTarget == null || !mTarget.IsLive())
        {
            Finish();
            return;
        }
        Vector3 target = mTarget.get_transform.position;
        FaceTo(target);
        float reach = mSkill.attack_range + mTarget.runtimeData.attack_radius;
        if (mPlayer.IsInRange(target, reach) >= 0f || mRushTime <= 0f)
        {
            Arrive();
            return;
        }
        Vector3 pos = Vector3.MoveTowards(mPlayer.get_transform.position, target,
            mPlayer.runtimeData.get_move_speed() * SpeedRate * Time.deltaTime);
        Move(pos);
    }

    protected virtual void Move(Vector3 pos)
    {
        pos.y = mPlayer.get_transform.position.y;
        mPlayer.get_transform.position = pos;
    }

    protected virtual void Arrive()
    {
        mArrived = true;
        mTime = 0f;
        mPlayer.SetAgentPosition(mPlayer.get_transform.position);
        PlayAnimation(SkillClip(mSkill));
    }
}
