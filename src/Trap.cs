using UnityEngine;

/// <summary>
/// A trap on the ground: whenever one of its skills is ready and a unit of the other side stands
/// within the skill's range, it springs that skill at its own position. Traps do not move, attack
/// or count as enemies to beat.
/// </summary>
public class Trap : BattleAIUnit
{
    public override bool IsNormalEnemy()
    {
        return false;
    }

    public override void AILoop()
    {
        if (!CanThink())
        {
            return;
        }
        foreach (SkillData skill in runtimeData.skillList)
        {
            if (skill.getCTTimer > 0 || !HasVictimInRange(skill.attack_range))
            {
                continue;
            }
            Spring(skill);
            break;
        }
    }

    protected virtual void Spring(SkillData skill)
    {
        CrossFadeAnimation("attack");
        if (!string.IsNullOrEmpty(skill.fx))
        {
            FXFactory.Share.CreateCachedFX(get_transform.position, skill.fx, skill.soundname, 0f, 0f);
        }
        ActionProfile.Create(this, null, get_transform.position, skill, true, 0f);
        skill.Reset();
    }

    protected bool HasVictimInRange(float range)
    {
        foreach (BattlePlayer p in GetEnemyList())
        {
            if (p == null || !p.IsLive() || p.IsRelive())
            {
                continue;
            }
            if (IsInRangeFromMe(p, range) >= 0f)
            {
                return true;
            }
        }
        return false;
    }
}
