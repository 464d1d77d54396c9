// Stand-in for the game server's world boss (WorldBoss/*, and Battle/getBattleCardsProperty of type
// "world_boss"). A player without a boss of his own finds one (the worldboss table's row, its life
// that of its story's boss enemy at the row's level); he fights it, and once he shares it his
// friends fight it too. Its life is kept here (WorldBossInfo.attack_hp: the part left); each
// attack costs the vigor of its kind (worldBossConfig.battle_type; UserInfo.mine_vigor, one point
// back every mine_vigor_cd seconds up to max_mine_vigor) and multiplies the heroes' damage by its
// type. The battle reports the boss's life left (WorldBossBattleRequest.attack): the damage is
// what it had when the fight began less that. Damage scores (one point a hundred); the kill earns
// the row's kill reward; a dead or expired boss is gone (its finder finds the next once its time
// is up). A killed boss stays in the lists of those who hit it as a reward row, taken once each
// (WorldBoss/getWorldBossReward): every one's sun reward, and the MVP's (most damage) and first
// hitter's rewards to them.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	/// <summary>
	/// A killed boss whose rewards some of its fighters have still to take.
	/// </summary>
	class KilledBoss
	{
		public WorldBossInfo Boss;
		public long Mvp, First;
		public HashSet<long> Due = new HashSet<long>();
	}

	const int BossScoreDivisor = 100;
	public static readonly Dictionary<long, WorldBossInfo> WorldBosses = new Dictionary<long, WorldBossInfo>();
	static readonly List<KilledBoss> KilledBosses = new List<KilledBoss>();
	// the boss's life when a player's fight with it began, by fighter
	static readonly Dictionary<long, int> BossFightLife = new Dictionary<long, int>();
	static readonly Dictionary<long, long> BossVigorTime = new Dictionary<long, long>();

	static void RegisterWorldBoss()
	{
		On("WorldBoss/getFriendWorldBoss", c =>
		{
			Player p = c.P;
			BossVigor(p);
			OwnBoss(p);
			// the reward group the client reads the boss's score rewards by (rewardPvpScoreArena type 3)
			if (p.U.worldboss_group == 0)
				p.U.worldboss_group = 1;
			var r = new GetFriendWorldBossResponse();
			foreach (WorldBossInfo b in BossesOf(p))
				r.friendworldboss.Add(b);
			foreach (KilledBoss k in KilledBosses)
				if (k.Due.Contains(p.U.id))
					r.rewardworldboss.Add(new RewardWorldBoss { id = k.Boss.id, player_id = k.Boss.user_id });
			return r;
		});
		// a reward row ("finder-boss id"): the sun reward, and the MVP's and first hit's if they are the player's
		On("WorldBoss/getWorldBossReward", c =>
		{
			Player p = c.P;
			string key = c.Req<WorldBossRewardRequest>().boss_type ?? string.Empty;
			KilledBoss k = KilledBosses.Find(x => x.Due.Contains(p.U.id) && x.Boss.user_id + "-" + x.Boss.id == key);
			var r = new WorldBossRewardResponse();
			if (k == null)
				return r;
			k.Due.Remove(p.U.id);
			if (k.Due.Count == 0)
				KilledBosses.Remove(k);
			WorldBoss row = GameInfoDatabase.FindWorldBoss(k.Boss.id);
			r.sun_reward = BossReward(p, row.sun_reward);
			if (k.Mvp == p.U.id)
				r.mvp_reward = BossReward(p, row.mvp_reward);
			if (k.First == p.U.id)
				r.first_knife_reward = BossReward(p, row.first_knife_reward);
			return r;
		});
		On("WorldBoss/getWorldBoss", c =>
		{
			Player p = c.P;
			BossVigor(p);
			WorldBossInfo b = LiveBoss(c.Req<GetWorldBossRequest>().playerid);
			return new GetWorldBossResponse { worldboss = b != null && CanFight(p, b) ? b : null };
		});
		On("WorldBoss/shareWorldBoss", c =>
		{
			WorldBossInfo b = LiveBoss(c.P.U.id);
			if (b != null)
				b.is_share = 1;
			return new PublicIntResponse { status = b != null ? 1 : 0 };
		});
		On("WorldBoss/worldBossBattle", c =>
		{
			Player p = c.P;
			WorldBossBattleRequest q = c.Req<WorldBossBattleRequest>();
			int start;
			if (!BossFightLife.TryGetValue(p.U.id, out start))
				return new WorldBossBattleResponse();
			BossFightLife.Remove(p.U.id);
			return HitBoss(p, q.player_id, q.type, Math.Max(0, Math.Min(start, start - q.attack)));
		});
		// a quick attack on a boss the player has fought: his best damage on it for the kind chosen,
		// for the kind's vigor and as many sweep tickets (gems for those missing)
		On("WorldBoss/worldBossCross", c =>
		{
			Player p = c.P;
			WorldBossCrossRequest q = c.Req<WorldBossCrossRequest>();
			WorldBossInfo b = LiveBoss(q.player_id);
			BossBattleType kind = BossKind(q.type);
			BattleLog best = null;
			if (b != null)
				foreach (BattleLog l in b.battle_log)
					if (l.uid == p.U.id && (best == null || l.attack / Math.Max(1, l.type) > best.attack / Math.Max(1, best.type)))
						best = l;
			BossVigor(p);
			if (best == null || kind == null || p.U.mine_vigor < kind.vigor || !CanFight(p, b))
				return new WorldBossBattleResponse();
			int tickets = Math.Min(kind.vigor, p.ItemCount(GameInfoDatabase.sweepTicketItemID));
			p.Pay(0, (kind.vigor - tickets) * Tables.Config.baseConfig.clean_story_gem);
			p.UseItems(GameInfoDatabase.sweepTicketItemID, tickets);
			PayBossVigor(p, kind.vigor);
			return HitBoss(p, q.player_id, q.type, best.attack / Math.Max(1, best.type) * Math.Max(1, q.type));
		});
		// the area's players by their world boss score, as the rank reads them (the player cache)
		On("WorldBoss/worldBossRank", c =>
		{
			Player p = c.P;
			var all = new List<Player>(World.PlayersOf(p.Area)).FindAll(o => o.U.worldboss_score > 0);
			all.Sort((a, b) => b.U.worldboss_score.CompareTo(a.U.worldboss_score));
			p.D.userPlayerContainer.Clear();
			for (int i = 0; i < all.Count; i++)
			{
				PlayerContainer pc = Container(all[i]);
				pc.rank = i + 1;
				pc.score = all[i].U.worldboss_score;
				p.D.userPlayerContainer[(int)all[i].U.id] = pc;
				all[i].U.worldboss_rank = i + 1;
			}
			return new PublicResponse { status = true };
		});
	}

	/// <summary>
	/// The fight with a world boss begins (getBattleCardsProperty type "world_boss", enemy_id its
	/// finder, battle_type the kind of attack): status 2 no such boss, 3 too little vigor, 4 a
	/// boss of someone not a friend or not shared; else the vigor is paid and the boss's story
	/// fought, its enemies standing from the start (no waves), its life scaled by the client.
	/// </summary>
	static BattleCardsPropertyResponse WorldBossProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		WorldBossInfo b = LiveBoss(q.enemy_id);
		BossBattleType kind = BossKind(q.battle_type);
		BossVigor(p);
		if (b == null || kind == null)
			return new BattleCardsPropertyResponse { status = 2 };
		if (!CanFight(p, b))
			return new BattleCardsPropertyResponse { status = 4 };
		if (p.U.mine_vigor < kind.vigor)
			return new BattleCardsPropertyResponse { status = 3 };
		PayBossVigor(p, kind.vigor);
		WorldBoss row = GameInfoDatabase.FindWorldBoss(b.id);
		BossFightLife[p.U.id] = (int)(BossLife(row) * b.attack_hp);
		r.myProperty.AddRange(Heroes(p, p.U.storyline));
		r.storyProperty = StageProperty(p, new StoryStage { id = row.story_id });
		p.PendingSpoils.Remove(row.story_id);
		foreach (SceneProperty sc in r.storyProperty.sceneProperty)
			foreach (EnemyPoint ep in sc.enemyPoint)
				ep.enemyProperty.ForEach(e => e.wave = 0);
		return r;
	}

	static WorldBossBattleResponse HitBoss(Player p, long finder, int type, int damage)
	{
		var r = new WorldBossBattleResponse();
		WorldBossInfo b = LiveBoss(finder);
		if (b == null)
			return r;
		WorldBoss row = GameInfoDatabase.FindWorldBoss(b.id);
		int total = BossLife(row);
		int life = Math.Max(0, (int)Math.Round(total * b.attack_hp) - damage);
		b.battle_log.Add(new BattleLog { uid = (int)p.U.id, nickname = p.U.nickname, attack = damage, type = type, time = (int)World.Now });
		BattleLog mine = b.battle_attack.Find(l => l.uid == p.U.id);
		if (mine == null)
			b.battle_attack.Add(mine = new BattleLog { uid = (int)p.U.id, nickname = p.U.nickname });
		mine.attack += damage;
		b.attack_hp = total > 0 ? (float)life / total : 0f;
		r.add_score = damage / BossScoreDivisor;
		p.U.worldboss_score += r.add_score;
		if (life == 0)
		{
			r.kill_reward = BossReward(p, row.kill_reward);
			var k = new KilledBoss { Boss = b, First = b.battle_log.Find(l => l.attack > 0).uid };
			BattleLog mvp = b.battle_attack[0];
			foreach (BattleLog l in b.battle_attack)
			{
				k.Due.Add(l.uid);
				if (l.attack > mvp.attack)
					mvp = l;
			}
			k.Mvp = mvp.uid;
			KilledBosses.Add(k);
		}
		return r;
	}

	static RandReward BossReward(Player p, int rewardId)
	{
		List<RandRewardDetail> got = Player.RewardDetails(rewardId);
		p.Give(got);
		return RewardUtils.Convert(got);
	}

	// the life of the row's story boss at the row's level, as the main panel reckons it
	static int BossLife(WorldBoss row)
	{
		foreach (StoryEnemy se in Tables.Story.storyEnemy.FindAll(x => x.story_id == row.story_id))
		{
			Enemy e = Tables.Story.enemy.Find(x => x.id == se.enemy_id);
			if (e != null && e.is_boss == 1)
				return (int)e.life + (int)e.life_grow * row.level;
		}
		return 0;
	}

	static BossBattleType BossKind(int type)
	{
		return Tables.Config.worldBossConfig.battle_type.Find(t => t.type == type);
	}

	/// <summary>
	/// The player's boss, alive and not expired (the row's delay_time after it was found); null
	/// when there is none. A killed boss keeps its finder's place until that time, so an attack on
	/// it is answered as killed (not as one on a boss found after it).
	/// </summary>
	static WorldBossInfo LiveBoss(long finder)
	{
		WorldBossInfo b;
		if (!WorldBosses.TryGetValue(finder, out b))
			return null;
		WorldBoss row = GameInfoDatabase.FindWorldBoss(b.id);
		if (row == null || World.Now - b.time >= row.delay_time)
		{
			WorldBosses.Remove(finder);
			return null;
		}
		return b.attack_hp > 0 ? b : null;
	}

	static void OwnBoss(Player p)
	{
		LiveBoss(p.U.id);
		if (WorldBosses.ContainsKey(p.U.id) || Tables.Base.worldboss.Count == 0)
			return;
		WorldBosses[p.U.id] = new WorldBossInfo
		{
			id = Tables.Base.worldboss[0].id, user_id = (int)p.U.id, user_name = p.U.nickname, attack_hp = 1f, time = (int)World.Now,
		};
	}

	static bool CanFight(Player p, WorldBossInfo b)
	{
		return b.user_id == p.U.id || (b.is_share == 1 && p.Friends.ContainsKey(b.user_id));
	}

	static List<WorldBossInfo> BossesOf(Player p)
	{
		var list = new List<WorldBossInfo>();
		foreach (long finder in new List<long>(WorldBosses.Keys))
		{
			WorldBossInfo b = LiveBoss(finder);
			if (b != null && CanFight(p, b))
				list.Add(b);
		}
		return list;
	}

	/// <summary>
	/// Vigor comes back one point every mine_vigor_cd seconds up to max_mine_vigor (a new player
	/// starts full); world_boss_vigor_colling is the time until it is full again.
	/// </summary>
	static void BossVigor(Player p)
	{
		SociatyMineConfig cfg = Tables.Config.sociatyMineConfig;
		long now = World.Now, since;
		if (!BossVigorTime.TryGetValue(p.U.id, out since))
		{
			p.U.mine_vigor = cfg.max_mine_vigor;
			since = now;
		}
		if (p.U.mine_vigor >= cfg.max_mine_vigor || cfg.mine_vigor_cd <= 0)
			since = now;
		else
		{
			int back = (int)((now - since) / cfg.mine_vigor_cd);
			p.U.mine_vigor = Math.Min(cfg.max_mine_vigor, p.U.mine_vigor + back);
			since = p.U.mine_vigor >= cfg.max_mine_vigor ? now : since + back * cfg.mine_vigor_cd;
		}
		BossVigorTime[p.U.id] = since;
		p.U.world_boss_vigor_colling = p.U.mine_vigor >= cfg.max_mine_vigor ? 0
			: (int)((cfg.max_mine_vigor - p.U.mine_vigor) * (long)cfg.mine_vigor_cd - (now - since));
	}

	static void PayBossVigor(Player p, int vigor)
	{
		p.U.mine_vigor -= vigor;
		BossVigor(p);
	}
}
