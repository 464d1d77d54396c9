// Stand-in for the game server's other residents: a few players in each area, so that rankings,
// arena opponents, friend suggestions and guilds have someone in them besides the human players.
using System;
using System.Collections.Generic;
using Card2pb;

public static class Npc
{
	static readonly string[] Names = { "Orla", "Tamsin", "Bram", "Kestrel", "Wren" };

	public static void Populate()
	{
		List<int> cards = new List<int>();
		foreach (Card c in Tables.Base.card)
			cards.Add(c.id);
		foreach (AreaInfo area in World.Areas())
			for (int i = 0; i < Names.Length; i++)
			{
				Account a = World.Create("npc-" + area.id + "-" + i, Guid.NewGuid().ToString("N"));
				a.IsNpc = true;
				var p = new Player(a, area.id);
				a.Players[area.id] = p;
				p.U.nickname = Names[i];
				p.U.level = 3 + i * 4;
				p.U.vip = i % 3;
				p.U.pvp_integral = 1000 + 150 * i;
				p.U.arena_rank = i + 1;
				for (int k = 0; k < 3 && k < cards.Count; k++)
				{
					UserCardData hero = p.AddCard(cards[(i + k) % cards.Count]);
					hero.level = p.U.level;
					hero.upgrade = 1 + i % 3;
					hero.color = 1 + i % 2;
					var line = new Lineup { id = hero.id, position = k + 1, site = 2 * k + 3 };
					p.U.storyline.Add(line);
					p.U.pvpdefendline.Add(new Lineup { id = hero.id, position = k + 1, site = 2 * k + 3 });
				}
				p.U.head = p.D.userCard.Count > 0 ? Tables.Base.card[i % cards.Count].image : string.Empty;
				Api.Guild guild = Api.Guilds.Find(g => g.Area == area.id);
				if (guild == null)
					Api.Join(Api.Found(area.id, "Border Wardens", "1", p), p, Api.JobChairman);
				else if (i < 3)
					Api.Join(guild, p, Api.JobMember);
			}
	}

	/// <summary>
	/// Someone of the player's area to fight when no one else is named.
	/// </summary>
	public static Player Opponent(Player me)
	{
		var list = new List<Player>();
		foreach (Player p in World.PlayersOf(me.Area))
			if (p != me)
				list.Add(p);
		return list.Count > 0 ? list[World.Rng.Next(list.Count)] : me;
	}
}
