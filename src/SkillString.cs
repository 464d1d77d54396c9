/// <summary>
/// Declares a class with no members, data or behaviour.
/// </summary>
public class SkillString
{
}
