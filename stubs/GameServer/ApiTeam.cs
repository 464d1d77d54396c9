// Stand-in for the game server's part of the real-time 3v3 teams (the teams themselves are on the
// match server): the fair mode's heroes (pvp_user_card: a copy of each of the player's heroes,
// under an id of its own; a line-up naming them is the 3v3 one), and both sides of a team battle
// (BattleRealTime/getUserCardInfo type "18" fair, "2" strength from a team): the player's 3v3
// line-up (strength: his real-time one), and against a robot team (enemy_id 1) the resident of
// the area, not in the player's team, whose heroes' power is nearest the team's (each member
// fights with the first hero of his line-up, the robot team with all of the resident's), or an
// invited friend (enemy_id his id), with theirs.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public static void FairCards(Player p)
	{
		p.U.pvp_user_card.Clear();
		foreach (UserCardData u in p.D.userCard.Values)
		{
			int id;
			if (!p.FairIds.TryGetValue(u.id, out id))
				p.FairIds[u.id] = id = p.NewId();
			UserCard fair = Plain<UserCard>(u);
			fair.id = id;
			p.U.pvp_user_card.Add(fair);
		}
	}

	/// <summary>
	/// Whether the id is one of the player's fair heroes (the fair room's ReplaceTeamHero and
	/// GetMainCardID save those, as types 18 and 2; the arena's guard and the strength room their
	/// own heroes).
	/// </summary>
	public static bool IsFairCard(Player p, int id)
	{
		return p.FairIds.ContainsValue(id);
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
		if (!strength && p.U.pvponline3v3line.Count > 0)
		{
			// the 3v3 line-up names the fair copies: their heroes
			var line = new List<Lineup>();
			foreach (Lineup l in p.U.pvponline3v3line)
				foreach (KeyValuePair<int, int> f in p.FairIds)
					if (f.Value == l.id)
						line.Add(new Lineup { id = f.Key, position = l.position, site = l.site });
			return line;
		}
		return p.U.pvponlineline.Count > 0 ? p.U.pvponlineline : p.U.storyline;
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
