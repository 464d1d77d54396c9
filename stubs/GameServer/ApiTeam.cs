// Stand-in for the game server's part of the real-time 3v3 teams (the teams themselves are on the
// match server): the fair mode's heroes (pvp_user_card: a copy of each of the player's heroes,
// under its id), and both sides of a team battle (BattleRealTime/getUserCardInfo type "18" fair,
// "2" strength from a team): the player's 3v3 line-up (strength: his real-time one), and against a
// robot team (enemy_id 1) the resident of the area, not in the player's team, whose heroes' power
// is nearest the team's (each member fights with the first hero of his line-up, the robot team
// with all of the resident's), or an invited friend (enemy_id his id), with theirs.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public static void FairCards(Player p)
	{
		p.U.pvp_user_card.Clear();
		foreach (UserCardData u in p.D.userCard.Values)
			p.U.pvp_user_card.Add(Plain<UserCard>(u));
	}

	/// <summary>
	/// The heroes a player fights a team battle with: his 3v3 line-up (or the real-time one, or
	/// the story's); in the strength mode his real-time one (or the story's).
	/// </summary>
	public static List<PlayerProperty> TeamHeroes(Player p, bool strength = false)
	{
		return Heroes(p, TeamLine(p, strength));
	}

	static List<Lineup> TeamLine(Player p, bool strength)
	{
		return !strength && p.U.pvponline3v3line.Count > 0 ? p.U.pvponline3v3line : p.U.pvponlineline.Count > 0 ? p.U.pvponlineline : p.U.storyline;
	}

	/// <summary>
	/// The robot team a team meets: the resident of the area, not in the team, whose heroes' power
	/// is nearest the power of the heroes the members fight with (the first of each one's line-up).
	/// </summary>
	static Player RobotTeam(Player p, bool strength)
	{
		List<long> team = MatchServer.TeamOf(p.U.id);
		if (team.Count == 0)
			team.Add(p.U.id);
		int power = 0;
		foreach (long id in team)
		{
			Player m = World.FindPlayer(id);
			if (m != null)
				power += m.FightPoint(TeamLine(m, strength).FindAll(l => l.position == 1));
		}
		Player robot = null;
		int gap = int.MaxValue;
		foreach (Player o in World.PlayersOf(p.Area))
		{
			if (!o.Acc.IsNpc || o == p || team.Contains(o.U.id))
				continue;
			int d = Math.Abs(o.FightPoint(TeamLine(o, strength)) - power);
			if (d < gap)
			{
				robot = o;
				gap = d;
			}
		}
		return robot;
	}

	static BattleCardsPropertyResponse TeamProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		bool strength = q.type == "2";
		r.myProperty.AddRange(TeamHeroes(p, strength));
		Player other = World.FindPlayer(q.enemy_id);
		if (q.enemy_id == 1)
			other = RobotTeam(p, strength);
		if (other == null)
			return r;
		r.playerProperty.AddRange(TeamHeroes(other, strength));
		r.enemy_id = other.U.id;
		r.enemy_name = other.U.nickname;
		r.enemy_area = other.Area;
		r.enemy_score = other.U.threevsthree;
		return r;
	}
}
