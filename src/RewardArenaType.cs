/// <summary>
/// Guild war reward tables (RewardArena.type).
/// </summary>
public enum RewardArenaType
{
	guild_day_kill = 11,
	guild_everyday_seria = 12,
	guild_day_serial_win = 13,
	guild_serial_win = 14
}
