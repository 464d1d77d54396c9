/// <summary>
/// Leaderboards of the server.
/// </summary>
public enum ServerLeaderboardID
{
	CAMPAIGN = 1
}
