/// <summary>
/// An explosive tub: the first time a unit of the other side comes within range it blows up with
/// its skill and is gone.
/// </summary>
public class TubTrap : Trap
{
    protected override void Spring(SkillData skill)
    {
        base.Spring(skill);
        Kill();
    }
}
