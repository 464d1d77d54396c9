using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Revival by a "dying" trigger skill: the unit, held at 1 life, plays the revival for a moment
/// and cannot be pulled out of it (CanChangeState), then heals by the skill's cure effects, fires
/// its after-relive triggers and goes back to idle.
/// </summary>
public class PlayerStateRelive : PlayerState
{
    private const float ReliveTime = 1.5f;

    public bool CanChangeState = true;
    private SkillData mSkill;

    public void SetSkillData(SkillData skill)
    {
        mSkill = skill;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        CanChangeState = false;
        mPlayer.StopMovement();
        PlayAnimation("relive");
        string fx = mSkill != null && !string.IsNullOrEmpty(mSkill.fx) ? mSkill.fx : "common/fx_relive";
        FXFactory.CreateSimpleFX(mPlayer.get_transform.position, Vector3.zero, fx, mPlayer.get_transform, ReliveTime);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (CanChangeState || mTime < ReliveTime)
        {
            return;
        }
        int cure = CureValue();
        if (cure > 0)
        {
            cure = mPlayer.SetRecover(cure);
        }
        if (BattleCheck.Share().NeedCheck && mSkill != null)
        {
            BattleCheck.Share().AddReliveCureLine(mPlayer, mSkill.id, cure);
        }
        mPlayer.ReliveCount++;
        CanChangeState = true;

        List<SkillData> after = mPlayer.SkillTrigger(AiTriggerType.AfterRelive);
        if (after != null)
        {
            foreach (SkillData skill in after)
            {
                string fileName = BattleSkillManager.SkillBTreePrefix + skill.id + BattleSkillManager.SkillBTreePost_Trigger;
                mPlayer.TriggerTriggerSkill(mPlayer, skill, fileName, mPlayer.isUpdateToRTS);
            }
        }
        mPlayer.ToStateIdle();
    }

    public override void OnLeave()
    {
        CanChangeState = true;
        mSkill = null;
    }

    /// <summary>
    /// Cure of the skill's effects: a value up to 1 is a share of max life, a larger one points of life.
    /// </summary>
    private int CureValue()
    {
        if (mSkill == null || mSkill.skillEffect == null)
        {
            return 0;
        }
        int max = mPlayer.runtimeData.get_life_max();
        float cure = 0f;
        foreach (SkillEffectInfo effect in mSkill.skillEffect)
        {
            if (effect.cure <= 0f)
            {
                continue;
            }
            cure += effect.cure <= 1f ? effect.cure * max : effect.cure;
        }
        return (int)cure;
    }
}
