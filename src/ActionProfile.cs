/*
 * Runs a skill's action on the battlefield, either at once or after a delay through a coroutine on
 * the owner. Apply summons first, then gathers the targets. It rolls damage on each enemy among
 * them. Then, for every effect of the skill, it cures friends and adds buffs. A miss or dodge on
 * an enemy skips all of that skill's effects on that unit. Each summon, damage, cure and buff is
 * also logged as a BattleCheck line while NeedCheck is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Applies a skill's action: its summon, the damage on the units it hits (hit, dodge, block and
/// crit rolled unless checkHit is off), the cure of its cure effects on friends, and its buffs.
/// A single target takes it alone; otherwise every living unit the skill aims at (enemies,
/// friends or both) within the skill's explode range (or attack range) of the position.
/// </summary>
public static class ActionProfile
{
    public static void Create(BattlePlayer owner, BattlePlayer target, Vector3 pos, SkillData skill, bool checkHit, float delay)
    {
        // Without an owner or a skill there is nothing to run, and no coroutine is started.
        if (owner == null || skill == null)
        {
            return;
        }
        if (delay > 0f)
        {
            // The coroutine runs on the owner's MonoBehaviour, so Unity stops it if the owner's
            // object is destroyed or deactivated before the delay ends.
            owner.StartCoroutine(CreateDelay(owner, target, pos, skill, checkHit, delay));
            return;
        }
        Apply(owner, target, pos, skill, checkHit);
    }

    public static BuffData CreateBuff(BattlePlayer owner, BattlePlayer target, SkillData skill, SkillEffectInfo effect, BattleLine line = null)
    {
        if (target == null || effect == null)
        {
            return null;
        }
        // The value line only records the effect id when a buff was actually made, since
        // CreateFrom can return null.
        BuffData buff = BuffData.CreateFrom(owner, target, skill, effect, false);
        if (buff != null && line != null)
        {
            line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_ADD_BUFF_ID, effect.id);
        }
        return buff;
    }

    private static IEnumerator CreateDelay(BattlePlayer owner, BattlePlayer target, Vector3 pos, SkillData skill, bool checkHit, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The owner is checked again after the wait, because it may have died meanwhile; the
        // target is not checked here, but Targets drops dead or reliving units.
        if (owner != null && owner.IsLive())
        {
            Apply(owner, target, pos, skill, checkHit);
        }
    }

    private static void Apply(BattlePlayer owner, BattlePlayer target, Vector3 pos, SkillData skill, bool checkHit)
    {
        if (skill.summon > 0)
        {
            Summon(owner, skill, pos);
        }
        // A unit counts as an enemy only when it is in the owner's enemy list; every other target,
        // the owner included, is treated as a friend.
        List<BattlePlayer> enemies = owner.GetEnemyList();
        foreach (BattlePlayer t in Targets(owner, target, pos, skill))
        {
            bool enemy = enemies.Contains(t);
            // Only damaging skills roll a hit. A buff-only skill reaches enemies without a roll,
            // while a miss on a damaging one also skips that unit's buffs.
            if (enemy && (skill.attack > 0f || skill.harm > 0))
            {
                if (!Hit(owner, t, skill, checkHit))
                {
                    continue;
                }
            }
            if (skill.skillEffect == null)
            {
                continue;
            }
            foreach (SkillEffectInfo effect in skill.skillEffect)
            {
                // Cures go to friends only; enemies in the same area get the buffs but never the
                // cure.
                if (!enemy && effect.cure > 0f)
                {
                    int max = t.runtimeData.get_life_max();
                    // A cure of 1 or less is a share of max life, and above 1 it is flat. With max
                    // 1000, a cure of 0.2 gives 200 and 150 gives 150. Exactly 1 heals full max
                    // life. The amount SetRecover returns is what gets logged.
                    int cure = t.SetRecover((int)(effect.cure <= 1f ? effect.cure * max : effect.cure));
                    if (BattleCheck.Share().NeedCheck)
                    {
                        BattleCheck.Share().AddSkillCureLine(owner, t, skill.id, cure);
                    }
                }
                if (CreateBuff(owner, t, skill, effect) != null && BattleCheck.Share().NeedCheck)
                {
                    BattleCheck.Share().AddSkillAddBuffLine(owner, t, skill.id, effect.id);
                }
            }
        }
    }

    private static bool Hit(BattlePlayer owner, BattlePlayer t, SkillData skill, bool checkHit)
    {
        BasePlayer.HitResultType result = BasePlayer.HitResultType.Hit;
        // With checkHit off the result stays Hit, so there is no dodge, block or crit.
        if (checkHit)
        {
            result = BasePlayer.IsHit(owner.runtimeData, t.runtimeData);
        }
        // Dodge and Miss both let the target fire its dodge skill against the owner, and both end
        // the skill's effect on this target.
        if (result == BasePlayer.HitResultType.Dodge || result == BasePlayer.HitResultType.Miss)
        {
            t.TriggerDodgeSkill(owner);
            return false;
        }
        bool crit = result == BasePlayer.HitResultType.Critical;
        bool block = result == BasePlayer.HitResultType.Block;
        int damage = BasePlayer.GetDamage(owner.runtimeData, t.runtimeData, skill, crit, block);
        BattleLine line = null;
        if (BattleCheck.Share().NeedCheck)
        {
            // The line is made before SetDamage so that SetDamage can add its own values to it.
            line = BattleCheck.Share().AddSkillDamageLine(owner, t, skill.id, damage);
        }
        t.SetDamage(owner, owner.runtimeData, damage, crit, skill, false, line);
        return true;
    }

    private static List<BattlePlayer> Targets(BattlePlayer owner, BattlePlayer target, Vector3 pos, SkillData skill)
    {
        List<BattlePlayer> result = new List<BattlePlayer>();
        // An explicit target overrides the skill's target type and range. If it is dead or
        // reliving, the list comes back empty and nothing is applied.
        if (target != null)
        {
            if (target.IsLive() && !target.IsRelive())
            {
                result.Add(target);
            }
            return result;
        }
        // Self aims at the owner alone, with no liveness or range check.
        if (skill.target == TargetType.Self)
        {
            result.Add(owner);
            return result;
        }
        List<BattlePlayer> search = new List<BattlePlayer>();
        // Enemy searches only enemies, Friend only own units, and any other type searches both
        // lists.
        if (skill.target != TargetType.Friend)
        {
            search.AddRange(owner.GetEnemyList());
        }
        if (skill.target != TargetType.Enemy)
        {
            search.AddRange(owner.GetSelfList());
        }
        // The explode range wins when it is positive; otherwise the attack range is used.
        float range = skill.skill != null && skill.skill.explode_range > 0f ? skill.skill.explode_range : skill.attack_range;
        foreach (BattlePlayer p in search)
        {
            // The Contains check keeps a unit that sits in both lists from being hit twice.
            if (p == null || !p.IsLive() || p.IsRelive() || result.Contains(p))
            {
                continue;
            }
            // The distance is measured on the ground plane, and a unit's own radius widens the
            // reach. With range 3 and radius 0.5, reach is 3.5 and its square is 12.25. A unit
            // offset by (3, 5, 1) gives 9 + 1 = 10 after y is dropped, so it is included.
            Vector3 d = p.get_transform.position - pos;
            d.y = 0f;
            float reach = range + p.runtimeData.attack_radius;
            if (d.sqrMagnitude <= reach * reach)
            {
                result.Add(p);
            }
        }
        return result;
    }

    private static void Summon(BattlePlayer owner, SkillData skill, Vector3 pos)
    {
        // Without a spawn point or a battle manager the summon is skipped, but the rest of the
        // skill still applies.
        if (owner.spawn == null || BattleManager.share == null)
        {
            return;
        }
        // The summon joins the owner's side.
        bool friend = owner.side == BasePlayer.WhichSide.Self;
        BattlePlayer p = BattleManager.share.Summon(skill.summon, owner, owner.spawn, friend, skill);
        if (p == null)
        {
            return;
        }
        // The summon is moved from the spawn point to the skill's position.
        p.SetAgentPosition(pos);
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddSkillSummonLine(owner, p, skill.id, skill.summon);
        }
    }
}
