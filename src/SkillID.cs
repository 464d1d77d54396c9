/// <summary>
/// Guild academy skills with their own rules (SociatyInstitute.id).
/// </summary>
public enum SkillID
{
	LeadArmy = 1,
	StreamlineDomination = 2
}
