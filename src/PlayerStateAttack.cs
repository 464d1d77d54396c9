using UnityEngine;

/// <summary>
/// One normal attack on the locked target: turn to it, play the attack, land the hit at the
/// middle of the swing (hit, dodge, block and crit rolls as BasePlayer.IsHit and GetDamage give
/// them), start the attack cooldown, and go back to idle when the swing is over.
/// </summary>
public class PlayerStateAttack : PlayerState
{
    private BattlePlayer mTarget;
    private bool mHit;
    private float mHitTime;
    private float mEndTime;

    public override void OnEnter()
    {
        base.OnEnter();
        mTarget = mPlayer.LockTarget;
        mHit = false;
        mEndTime = AnimationLength("attack", 0.6f);
        mHitTime = mEndTime * 0.5f;
        if (mTarget != null)
        {
            FaceTo(mTarget.get_transform.position);
        }
        PlayAnimation("attack");
        mPlayer.AttackTimer = mPlayer.GetAttackDelay();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (!mHit && mTime >= mHitTime)
        {
            mHit = true;
            Hit();
        }
        if (mTime >= mEndTime)
        {
            mPlayer.ToStateIdle();
        }
    }

    private void Hit()
    {
        if (mTarget == null || !mTarget.IsLive() || mTarget.IsRelive())
        {
            return;
        }
        mPlayer.runtimeData.AddAtkCount(1);
        mPlayer.OnAttack();

        BasePlayer.HitResultType result = BasePlayer.IsHit(mPlayer.runtimeData, mTarget.runtimeData);
        if (result == BasePlayer.HitResultType.Dodge || result == BasePlayer.HitResultType.Miss)
        {
            mTarget.TriggerDodgeSkill(mPlayer);
            return;
        }
        bool crit = result == BasePlayer.HitResultType.Critical;
        bool block = result == BasePlayer.HitResultType.Block;
        int damage = BasePlayer.GetDamage(mPlayer.runtimeData, mTarget.runtimeData, null, crit, block);
        BattleLine line = null;
        if (BattleCheck.Share().NeedCheck)
        {
            line = BattleCheck.Share().AddNormalDamageLine(mPlayer, mTarget, damage, (byte)result, mPlayer.IsLongRanged());
        }
        mTarget.SetDamage(mPlayer, mPlayer.runtimeData, damage, crit, null, false, line);
    }
}
