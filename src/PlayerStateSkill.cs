using UnityEngine;

/// <summary>
/// Casting the current skill of a unit whose skill has no behaviour tree: turn to the aim, play
/// the skill clip, cast at the middle of it (ActionProfile applies damage, cure, buffs and
/// summons), then take the skill off the queue and go back to idle. Leaving early drops the skill.
/// </summary>
public class PlayerStateSkill : PlayerState
{
    protected SkillData mSkill;
    protected BattlePlayer mTarget;
    protected bool mCast;
    protected bool mDone;
    protected float mCastTime;
    protected float mEndTime;

    public override void OnEnter()
    {
        base.OnEnter();
        mSkill = mPlayer.currentSkill;
        mCast = false;
        mDone = false;
        if (mSkill == null)
        {
            mDone = true;
            mPlayer.ToStateIdle();
            return;
        }
        mTarget = mPlayer.LockTarget;
        if (mTarget != null && mSkill.target == TargetType.Enemy)
        {
            FaceTo(mTarget.get_transform.position);
        }
        string clip = SkillClip(mSkill);
        mEndTime = AnimationLength(clip, 1.0f);
        mCastTime = mEndTime * 0.4f;
        PlayAnimation(clip);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (mDone)
        {
            return;
        }
        if (!mCast && mTime >= mCastTime)
        {
            mCast = true;
            CastSkill(mSkill, mTarget, AimPosition());
        }
        if (mTime >= mEndTime)
        {
            Finish();
        }
    }

    public override void OnLeave()
    {
        if (!mDone)
        {
            // Interrupted (death, control, a new order): the skill leaves the queue uncast.
            mDone = true;
            mPlayer.ResetSkillState();
        }
    }

    protected void Finish()
    {
        mDone = true;
        mPlayer.ResetSkillState();
        if (mPlayer.IsLive())
        {
            mPlayer.ToStateIdle();
        }
    }

    /// <summary>
    /// Area skills land on the target, self skills and skills without a target on the caster.
    /// </summary>
    protected Vector3 AimPosition()
    {
        if (mSkill.target != TargetType.Self && mTarget != null && mTarget.IsLive())
        {
            return mTarget.get_transform.position;
        }
        return mPlayer.get_transform.position;
    }
}
