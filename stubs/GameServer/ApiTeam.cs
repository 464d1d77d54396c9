// Stand-in for the game server's part of the real-time 3v3 teams (the teams themselves are on the
// match server): the fair mode's heroes (pvp_user_card: a copy of each of the player's heroes,
// under its id), and both sides of a team battle (BattleRealTime/getUserCardInfo type "18" fair,
// "2" strength from a team): the player's 3v3 line-up (strength: his real-time one), and against a
// robot team (enemy_id 1) a resident of the area who is not in the player's team, or an invited
// friend (enemy_id his id), with theirs.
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
		return Heroes(p, !strength && p.U.pvponline3v3line.Count > 0 ? p.U.pvponline3v3line : p.U.pvponlineline.Count > 0 ? p.U.pvponlineline : p.U.storyline);
	}

	static BattleCardsPropertyResponse TeamProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		bool strength = q.type == "2";
		r.myProperty.AddRange(TeamHeroes(p, strength));
		Player other = World.FindPlayer(q.enemy_id);
		if (q.enemy_id == 1)
		{
			List<long> team = MatchServer.TeamOf(p.U.id);
			List<Player> robots = new List<Player>(World.PlayersOf(p.Area)).FindAll(x => x.Acc.IsNpc && x != p && !team.Contains(x.U.id));
			other = robots.Count > 0 ? robots[World.Rng.Next(robots.Count)] : null;
		}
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
