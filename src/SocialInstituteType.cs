/// <summary>
/// Kinds of guild academy entries (SociatyInstitute.type).
/// </summary>
public enum SocialInstituteType
{
	Establish = 1
}
