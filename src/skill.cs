/*
 * Looks up a skill by id in a list of SkillData and returns either its info or one of its effects
 * by effect id. A null list, a missing skill or a missing effect gives null; get_skill logs a
 * missing skill, while get_effect logs only a missing effect. Duplicate ids resolve to the first
 * match.
 */
using System.Collections.Generic;

public class skill
{
    public static SkillDataInfo get_skill(List<SkillData> listSkill, int skillId)
    {
        if (listSkill == null) return null;
        var sd = listSkill.Find(x => x.id == skillId);
        if (sd == null) {
            Logger.Out(string.Format("get_skill not find skillid {0} in Skill({0})", skillId), LogLevel.ERROR);
            return null;
        }
        return sd.skill;
    }
    public static SkillEffectInfo get_effect(List<SkillData> listSkill, int skillId, int effectId)
    {
        if (listSkill == null) return null;
        var sd = listSkill.Find(x => x.id == skillId);
        if (sd == null || sd.skillEffect == null) return null;
        var se = sd.skillEffect.Find(x => x.id == effectId);
        if (se == null)
        {
            Logger.Out(string.Format("get_effect not find effectid {0} in SkillEffect({1}, {0})", effectId, skillId), LogLevel.ERROR);
            return null;
        }
        return se;
    }
}
