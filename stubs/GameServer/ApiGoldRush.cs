// Stand-in for the game server's gold rush (treasure hunt, relay; Player/getGoldRush,
// Story/goldRushCross, Story/cleanGoldRush, and Battle/getBattleCardsProperty of its stage). It is
// open all day; the VIP level gives the day's tries (gold_rush_times). A run is fought on the stage
// of the config's gold_rush band for its level, from the last block of ten of the best wave, with
// the gold rush line-up: GoldRushWaves waves of the stage's enemies, until the time runs out. Its
// end reports the wave reached (sent XOR the player's sun) and the gold picked up; a sweep claims
// the best wave at once (from wave 5 on). Either spends a try and pays the goldRush table's money
// of every wave up to the one reached, and GoldRushWaveExp experience a wave. The week's best
// waves rank the area's players (UserGoldRush.week_rank, LeadBoard/getRank kind 10).
using System;
using System.Collections.Generic;
using System.Globalization;
using Card2pb;

public static partial class Api
{
	const int GoldRushWaves = 10, GoldRushWaveExp = 10, GoldRushSweepFrom = 5, GoldRushBoard = 10;
	// the wave a player's run began at, from its battle's start to its end
	static readonly Dictionary<long, int> GoldRushRuns = new Dictionary<long, int>();
	// the best wave of the week (ISO week number, wave) by player
	static readonly Dictionary<long, int[]> GoldRushWeek = new Dictionary<long, int[]>();

	static void RegisterGoldRush()
	{
		On("Player/getGoldRush", c =>
		{
			GoldRushOf(c.P);
			return new PublicResponse { status = true };
		});
		On("Story/goldRushCross", c =>
		{
			Player p = c.P;
			GoldRushStoryCrossRequest q = c.Req<GoldRushStoryCrossRequest>();
			int start;
			if (!GoldRushRuns.TryGetValue(p.U.id, out start))
				return new GoldRushStoryCrossResponse();
			GoldRushRuns.Remove(p.U.id);
			int wave = Math.Max(0, Math.Min(start + GoldRushWaves, q.wave ^ p.U.sun));
			return GoldRushPay(p, wave, Math.Max(0, q.gold), true);
		});
		// reward 0 shows what a sweep would bring, 1 takes it
		On("Story/cleanGoldRush", c =>
		{
			Player p = c.P;
			UserGoldRush g = GoldRushOf(p);
			if (g.max_wave < GoldRushSweepFrom)
				return new GoldRushStoryCrossResponse();
			return GoldRushPay(p, g.max_wave, 0, c.Req<cleanGoldRushRequest>().reward == 1);
		});
	}

	/// <summary>
	/// The player's gold rush record (begun on first sight with the player's story line-up as his
	/// gold rush line-up), its week rank brought up to date.
	/// </summary>
	static UserGoldRush GoldRushOf(Player p)
	{
		UserGoldRush g = p.D.userGoldRush;
		if (g.user_id == 0)
		{
			g.user_id = p.U.id;
			if (p.U.goldrushline.Count == 0)
				foreach (Lineup l in p.U.storyline)
					p.U.goldrushline.Add(new Lineup { id = l.id, position = l.position, site = l.site });
		}
		int mine = GoldRushWeekWave(p);
		int rank = 1;
		foreach (Player o in World.PlayersOf(p.Area))
			if (o != p && (GoldRushWeekWave(o) > mine || GoldRushWeekWave(o) == mine && o.U.id < p.U.id))
				rank++;
		g.week_rank = mine > 0 ? rank : 0;
		return g;
	}

	/// <summary>
	/// The new day's tries, the day open (from Player.DailyReset).
	/// </summary>
	public static void GoldRushDay(Player p, long start)
	{
		p.U.gold_rush_start_time = start;
		p.U.gold_rush_end_time = start + 86400;
		p.U.gold_rush_times = p.Vip().gold_rush_times;
		p.D.userGoldRush.times = 0;
		p.D.userGoldRush.today_max_wave = 0;
	}

	public static int GoldRushWeekWave(Player p)
	{
		int[] w;
		return GoldRushWeek.TryGetValue(p.U.id, out w) && w[0] == ISOWeek.GetWeekOfYear(DateTime.Today) ? w[1] : 0;
	}

	/// <summary>
	/// A run's end or a sweep reaching wave: a try spent, the best waves kept, the waves' money (and
	/// gold picked up) and experience given when taken.
	/// </summary>
	static GoldRushStoryCrossResponse GoldRushPay(Player p, int wave, int picked, bool take)
	{
		UserGoldRush g = GoldRushOf(p);
		if (g.times >= p.U.gold_rush_times)
			return new GoldRushStoryCrossResponse();
		var r = new GoldRushStoryCrossResponse { status = true, wave = wave, gold = picked, exp_num = wave * GoldRushWaveExp };
		foreach (GoldRush row in Tables.Story.goldRush)
			if (row.wave <= wave)
				r.gold += row.money;
		if (take)
		{
			g.times++;
			g.max_wave = Math.Max(g.max_wave, wave);
			g.today_max_wave = Math.Max(g.today_max_wave, wave);
			if (wave > GoldRushWeekWave(p))
				GoldRushWeek[p.U.id] = new[] { ISOWeek.GetWeekOfYear(DateTime.Today), wave };
			p.U.money += r.gold;
			p.AddExp(r.exp_num);
			foreach (GoldRush row in Tables.Story.goldRush)
				if (row.wave <= wave && row.item_id > 0)
					p.AddItem(row.item_id, row.item_num);
			GoldRushOf(p);
		}
		r.max_wave = g.max_wave;
		return r;
	}

	static bool IsGoldRushStage(int storyId)
	{
		return Tables.Config.baseConfig.gold_rush.Exists(b => b.story_id == storyId);
	}

	/// <summary>
	/// A run's battle: the gold rush line-up against GoldRushWaves waves of the stage's enemies, one
	/// spawn point an enemy of the stage (the client sets their level by the wave); the run begins at
	/// the last block of ten of the best wave.
	/// </summary>
	static BattleCardsPropertyResponse GoldRushProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		UserGoldRush g = GoldRushOf(p);
		GoldRushRuns[p.U.id] = g.max_wave / 10 * 10;
		r.myProperty.AddRange(Heroes(p, p.U.goldrushline));
		var scene = new SceneProperty { id = 1 };
		scene.transmitPoint.Add(new TransmitPoint { id = 1, scene = "0", point = 1, is_mainline = 1 });
		int point = 1;
		foreach (StoryEnemy se in Tables.Story.storyEnemy.FindAll(x => x.story_id == (int)q.enemy_id))
		{
			Enemy e = Tables.Story.enemy.Find(x => x.id == se.enemy_id);
			if (e == null)
				continue;
			var ep = new EnemyPoint { id = point };
			for (int wave = 1; wave <= GoldRushWaves; wave++)
				ep.enemyProperty.Add(new EnemyProperty
				{
					id = point, enemy_id = e.id, name = e.name, level = se.enemy_level, count = 1, scene = 1, wave = wave, point = point,
					group = point, race = e.race, vocation_id = e.vocation_id, attack_type = e.attack_type, life = e.life,
					physical_atk = e.attack, physical_def = e.defense, magic_atk = e.magic_attack, magic_def = e.magic_defense,
					hit_rate = e.hit_rate, crit = e.crit, crit_hurt = e.crit_hurt, dodge = e.dodge, block = e.block, tough = e.tough,
					move_speed = e.move_speed, attack_speed = e.attack_speed, attack_range = e.attack_range, view = e.view,
					ai_type = e.ai_type, actionname = e.actionname ?? string.Empty, action_interval = e.action_interval ?? string.Empty,
					dialog_id = string.Empty,
				});
			scene.enemyPoint.Add(ep);
			point++;
		}
		r.storyProperty = new StoryProperty { normalReward = new RandReward(), bossReward = new RandReward(), chestReward = new RandReward(), reward = new RandReward() };
		r.storyProperty.sceneProperty.Add(scene);
		return r;
	}
}
