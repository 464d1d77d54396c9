/// <summary>
/// Which board a player's line-up is asked from (LeadBoardLineupRequest.kind); the guild war's is
/// its kill board (LeadBoardKind.UnionWarKill).
/// </summary>
public enum eLeadBoardLineupKind
{
	UNION_WAR = 13
}
