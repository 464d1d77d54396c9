// Stand-in for the game server's PvP seasons and the HTTP side of real-time PvP: each day the
// arena, the 3v3 teams, the guild boss and the guild war are open from midnight to midnight
// (the windows the adventure menu checks).
using System;
using Card2pb;

public static partial class Api
{
	public static void OpenSeasons(Player p)
	{
		int start = (int)new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
		int end = start + 86400;
		p.U.arena_start_time = start;
		p.U.arena_end_time = end;
		p.U.pvp3v3_start_time = start;
		p.U.pvp3v3_end_time = end;
		p.D.userSociatyBoss.start_time = start;
		p.D.userSociatyBoss.end_time = end;
		if (p.D.userSociatyBattle == null)
			p.D.userSociatyBattle = new UserSociatyBattle();
		p.D.userSociatyBattle.start_time = start;
		p.D.userSociatyBattle.end_time = end;
	}
}
