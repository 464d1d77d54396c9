/// <summary>
/// A hero before its skill upgrade: slot and fight points, for the result panel.
/// </summary>
public class HeroSkillUpgradeData
{
	public int idx;
	public int fpBefore;
	public UserCardData ucd;
}
