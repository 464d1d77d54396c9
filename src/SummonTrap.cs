/// <summary>
/// A trap laid by a skill: it springs once on the first enemy of its owner's side that steps into
/// range, then vanishes.
/// </summary>
public class SummonTrap : Trap
{
    protected override void Spring(SkillData skill)
    {
        base.Spring(skill);
        Kill();
    }
}
