// Stand-in for the game server's battle and story endpoints: what a battle is fought with
// (Battle/getBattleCardsProperty: the player's heroes, and the stage's enemies or the other
// player's heroes), and its outcome: clearing a stage (rewards, stars, experience, stamina),
// losing, sweeping a cleared stage.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	static void RegisterBattle()
	{
		// each answer is also the player's userBattleCardsPropertyResponse, which the client
		// (BattleManager.JsonResponse) reads for an answer without his heroes, such as a refusal's status
		On("Battle/getBattleCardsProperty", c => c.P.D.userBattleCardsPropertyResponse = BattleProperty(c.P, c.Req<BattleCardsPropertyRequest>()));
		On("BattleRealTime/getUserCardInfo", c => c.P.D.userBattleCardsPropertyResponse = BattleProperty(c.P, c.Req<BattleCardsPropertyRequest>()));

		// a stage cleared: its stamina (and one of the day's tries of an elite stage or a boss dream),
		// the rewards fixed when the battle began, first-clear rewards once, experience for the player
		// and the heroes who fought, and its stars
		On("Story/cross", c =>
		{
			Player p = c.P;
			CrossStoryRequest q = c.Req<CrossStoryRequest>();
			StoryStage stage = Stage(q.story_id);
			ZhiXian tries = TriesFor(p, stage, 1);
			p.PayStamina(stage.cost);
			SpendEventTries(p, stage, 1);
			SpendBossDream(p, stage, 1);
			if (tries != null)
				tries.times++;
			var r = new CrossStoryResponse();
			var got = new List<RandRewardDetail>();
			UserStory done;
			bool first = !p.D.userStory.TryGetValue(stage.id, out done);
			if (first)
				got.AddRange(Player.RewardDetails(stage.first_reward_id));
			List<RandRewardDetail> spoils;
			if (!p.PendingSpoils.TryGetValue(stage.id, out spoils))
				spoils = Spoils(stage);
			p.PendingSpoils.Remove(stage.id);
			got.AddRange(spoils);
			GiveSpoils(p, got);
			if (done == null)
				p.D.userStory[stage.id] = done = new UserStory { story_id = stage.id };
			int stars = Math.Max(1, Math.Min(3, q.score));
			if (stars >= done.score)
			{
				done.score = stars;
				done.star_condition = new List<int>(q.star_condition);
			}
			r.reward.Add(RewardUtils.Convert(got));
			FindBox(p, stage, first);
			p.Progress(2);
			return r;
		});
		On("Story/crossLose", c =>
		{
			Player p = c.P;
			p.PendingSpoils.Remove(c.Req<CrossStoryLoseRequest>().story_id);
			return new PublicResponse { status = true };
		});

		// sweeping: a stage cleared with three stars (with fewer, as the client allows: an is_challenge
		// 2 stage, or VIP on and the player's VIP level at the first with clean_allow), again count
		// times at once, each with a sweep ticket (or gems) and the stage's stamina; a row each of
		// the stage's spoils, their hero experience to the line-up as a won fight's, and the
		// player's own in the extra row
		On("Story/clean", c =>
		{
			Player p = c.P;
			StoryCleanRequest q = c.Req<StoryCleanRequest>();
			StoryStage stage = Stage(q.story_id);
			UserStory done;
			Vip allow = Tables.Base.vip.Find(v => v.clean_allow > 0);
			if (!p.D.userStory.TryGetValue(stage.id, out done) || done.score < 3 && stage.is_challenge != 2
				&& (Tables.Config.baseConfig.enable_vip <= 0 || allow == null || p.U.vip < allow.vip))
				return new StoryCleanResponse();
			int count = Math.Max(1, Math.Min(10, q.count));
			ZhiXian tries = TriesFor(p, stage, count);
			p.PayStamina(stage.cost * count);
			SpendEventTries(p, stage, count);
			SpendBossDream(p, stage, count);
			if (tries != null)
				tries.times += count;
			int tickets = Math.Min(count, p.ItemCount(GameInfoDatabase.sweepTicketItemID));
			if (!IsBossDream(stage))     // a boss dream's sweep is paid with its tries alone
			{
				p.UseItems(GameInfoDatabase.sweepTicketItemID, tickets);
				p.Pay(0, (count - tickets) * Tables.Config.baseConfig.clean_story_gem);
			}
			var r = new StoryCleanResponse { status = true, otherReward = new RandReward() };
			p.AddExp(stage.cost * 10 * count);     // first, as a won fight's: the heroes' cap is the player's new level's
			r.otherReward.userExp = stage.cost * 10 * count;
			for (int i = 0; i < count; i++)
			{
				List<RandRewardDetail> got = Player.RewardDetails(stage.global_reward_id);
				GiveSpoils(p, got);
				r.reward.Add(RewardUtils.Convert(got));
			}
			return r;
		});
		// the day's tries of a stage again, at the price of the refresh table 11 for the resets done
		// today, as many times a day as the VIP level allows
		On("Story/resetElite", c =>
		{
			Player p = c.P;
			ZhiXian z = Tries(p, Stage(c.Req<ResetEliteRequest>().storyid));
			if (z.reset >= p.Vip().reset_diff_story)
				return new PublicResponse();
			ShopRefresh price = Tables.Base.shopRefresh.Find(r => r.type == 11 && r.time == z.reset)
				?? Tables.Base.shopRefresh.FindLast(r => r.type == 11);
			if (price != null)
				Spend(p, price.spendtype, price.spendnumber);
			z.reset++;
			z.times = 0;
			return new PublicResponse { status = true };
		});
	}

	/// <summary>
	/// The day's tries of a stage as the client reads them (UserInfo.zhixian by chapter and stage).
	/// </summary>
	static ZhiXian Tries(Player p, StoryStage stage)
	{
		ZhiXian z = p.U.zhixian.Find(x => x.chapter_id == stage.chapter_id && x.stage_id == stage.stage_id);
		if (z == null)
			p.U.zhixian.Add(z = new ZhiXian { chapter_id = stage.chapter_id, stage_id = stage.stage_id });
		return z;
	}

	/// <summary>
	/// The tries of a limited stage (hard: is_challenge 1, the config's daily number; 9 and 10: the
	/// stage's challenge_time) when count of them are left, to spend once the stage is paid; null for
	/// a stage without a limit. Refused when too few are left.
	/// </summary>
	static ZhiXian TriesFor(Player p, StoryStage stage, int count)
	{
		int max = stage.is_challenge == 1 ? Tables.Config.baseConfig.eliteStoryMaxDailyTimes
			: stage.is_challenge == 9 || stage.is_challenge == 10 ? stage.challenge_time : 0;
		if (max <= 0)
			return null;
		ZhiXian z = Tries(p, stage);
		if (z.times + count > max)
			throw new Refuse("no tries left today");
		return z;
	}

	/// <summary>
	/// What a stage's clearing brings besides its first-clear rewards: its reward pack and the
	/// player's experience, ten a stamina point.
	/// </summary>
	static List<RandRewardDetail> Spoils(StoryStage stage)
	{
		List<RandRewardDetail> spoils = Player.RewardDetails(stage.global_reward_id);
		spoils.Add(new RandRewardDetail { type = (int)RewardType.UserExp, object_num = stage.cost * 10 });
		return spoils;
	}

	/// <summary>
	/// A stage's spoils given: the experience of the rewards (type Exp) to each hero of the story
	/// line-up, as the victory screen and a sweep's rows show it; the rest, the player's own
	/// experience (UserExp) among it, to the player.
	/// </summary>
	static void GiveSpoils(Player p, List<RandRewardDetail> got)
	{
		p.Give(got.FindAll(d => d.type != (int)RewardType.Exp));
		int heroExp = 0;
		foreach (RandRewardDetail d in got)
			if (d.type == (int)RewardType.Exp)
				heroExp += d.object_num;
		foreach (Lineup l in p.U.storyline)
		{
			UserCardData hero;
			if (heroExp > 0 && p.D.userCard.TryGetValue(l.id, out hero))
				p.CardExp(hero, heroExp);
		}
	}

	static StoryStage Stage(int storyId)
	{
		StoryStage stage = Tables.Story.storyStage.Find(s => s.id == storyId);
		if (stage == null)
			throw new Refuse("no such stage");
		return stage;
	}

	/// <summary>
	/// Both sides of a battle. type "story" (and the other PvE kinds) fights the stage's enemies
	/// (enemy_id is the stage); "player", "friend" and the arena kinds fight the heroes of player
	/// enemy_id.
	/// </summary>
	static BattleCardsPropertyResponse BattleProperty(Player p, BattleCardsPropertyRequest q)
	{
		var r = new BattleCardsPropertyResponse { status = 1, session = p.Acc.Session, need_battle_check = false };
		string type = q.type ?? "story";
		if (type == "sociaty_rob_star")
			RobAttacks[p.U.id] = q.battle_type;     // the attack chosen (1-3), not a line-up
		if (type == "18" || type == "2" && (q.enemy_id > 1 || MatchServer.InTeamBattle(p.U.id)))
			return TeamProperty(p, q, r);     // a real-time 3v3 team battle (fair, or strength), or a friend invited to one
		if (type == "1" || type == "2")
			return RealTimeProperty(p, q, r);
		if (type == "world_boss")
			return WorldBossProperty(p, q, r);
		if (type == "challenge")
			return CrusadeProperty(p, q, r);
		if (type == "story" && IsGoldRushStage((int)q.enemy_id))
			return GoldRushProperty(p, q, r);
		if (type == "story" && BossDreamFight(p, q, r))
			return r;
		if (type == "score_pvp_battle")
			PayVigor(p, q.battle_type);     // the attack chosen (1-2), not a line-up
		if (type == "sociaty_boss")
			BossFightBegun.Add(p.U.id);     // its damage comes with Sociaty/challengeBoss after the battle
		if (type == "sociaty_battle" && q.battle_type > 0)
			BeginNewWarFight(p, q);     // a new guild war fight (1, 2 the strike): its end comes with Sociaty/newBattle
		else if (type == "sociaty_battle")
			BeginWarFight(p, q.enemy_id);     // a guild war fight: its win comes with Sociaty/battle
		r.myProperty.AddRange(Heroes(p, type == "sociaty_rob_star" ? RobLine(p) : type == "sociaty_boss" && p.U.sociatybossline.Count > 0 ? p.U.sociatybossline : type == "sociaty_battle" ? WarLine(p) : type == "score_pvp_battle" ? ScoreLine(p) : q.battle_type > 0 ? LineupOf(p, q.battle_type) : p.U.storyline));
		if (type == "player" || type == "friend" || type == "peak_arena_player" || type == "score_pvp_battle" || type == "sociaty_rob_star" || type == "battle_mine" || type == "sociaty_battle")
		{
			List<Lineup> line = null;
			Player other = type == "battle_mine" ? MineDefender(p, (int)q.enemy_id, out line) : World.FindPlayer(q.enemy_id) ?? Npc.Opponent(p);
			if (other == null)
				return new BattleCardsPropertyResponse { status = 2 };     // the mine (enemy_id) was left meanwhile
			line = line ?? (other.U.pvpdefendline.Count > 0 ? other.U.pvpdefendline : other.U.storyline);
			r.playerProperty.AddRange(Heroes(other, line));
			r.enemy_id = other.U.id;
			r.enemy_name = other.U.nickname;
			r.enemy_area = other.Area;
			r.enemy_score = other.U.pvp_integral;
			r.playerInfo = new PlayerInfo { name = other.U.nickname, level = other.U.level, head = other.U.head };
			return r;
		}
		StoryStage stage = Tables.Story.storyStage.Find(s => s.id == (int)q.enemy_id) ?? Tables.Story.storyStage[0];
		r.storyProperty = StageProperty(p, stage);
		if (type == "sociaty_boss")
			foreach (SceneProperty sc in r.storyProperty.sceneProperty)
				foreach (EnemyPoint ep in sc.enemyPoint)
					ep.enemyProperty.ForEach(e => e.wave = 0);     // the guild boss stands from the start, no waves
		return r;
	}

	/// <summary>
	/// The heroes of a line-up as the battle reads them: stats of their table, star, level and
	/// colour, their skills and equipment.
	/// </summary>
	static List<PlayerProperty> Heroes(Player p, List<Lineup> line)
	{
		var list = new List<PlayerProperty>();
		foreach (Lineup l in line)
		{
			UserCardData u;
			if (!p.D.userCard.TryGetValue(l.id, out u))
				continue;
			Card card = Tables.Base.card.Find(x => x.id == u.card_id);
			if (card == null)
				continue;
			CardGrow g = Tables.Base.cardGrow.Find(x => x.card_id == u.card_id && x.star == u.upgrade) ?? new CardGrow();
			CardAdvance a = Tables.Base.cardAdvance.Find(x => x.card_id == u.card_id && x.color == u.color) ?? new CardAdvance();
			int lv = u.level - 1;
			var pp = new PlayerProperty
			{
				user_id = (int)p.U.id, userCard_id = u.id, card_id = u.card_id, level = u.level, color = u.color, upgrade = u.upgrade,
				position = l.position, site = l.site, race = card.race, vocation_id = card.vocation_id, attack_type = card.attack_type,
				life = (int)(g.basic_life + g.grow_life * lv + a.life_add),
				physical_atk = (int)(g.basic_physical_atk + g.grow_physical_atk * lv + a.attack_add),
				magic_atk = (int)(g.basic_magic_atk + g.grow_magic_atk * lv + a.magic_attack_add),
				physical_def = (int)(g.basic_physical_def + g.grow_physical_def * lv + a.defense_add),
				magic_def = (int)(g.basic_magic_def + g.grow_magic_def * lv + a.magic_defense_add),
				hit_rate = (int)card.hit_rate, crit = (int)card.crit, crit_hurt = (int)card.crit_hurt, dodge = (int)card.dodge,
				block = (int)card.block, tough = (int)card.tough, suck_level = (int)card.suck_level, life_recover = (int)card.life_recover,
				move_speed = card.move_speed, attack_speed = (int)Math.Max(1, card.attack_speed), attack_delay = card.attack_delay,
				view = card.view, ai_type = card.ai_type, spell_pen = (int)card.spell_pen, phy_pen = (int)card.phy_pen,
			};
			int reach;
			pp.attack_range = Tables.Data.vocation_attack_range.TryGetValue(card.vocation_id, out reach) ? reach : 2;
			for (int i = 1; i <= 4; i++)
				if (SkillId(card, i) > 0 && SkillLevel(u, i) > 0)
					pp.skills.Add(new SkillProperty { skill = new Skill { id = SkillId(card, i) }, summon_skill_level = SkillLevel(u, i) });
			foreach (UserEquipData e in p.EquipsOf(u.id))
				pp.userequip.Add(Plain<UserEquip>(e));
			foreach (UserEquipGoods goods in p.D.userEquipGoods.Values)
				if (goods.card_id == u.id)
					pp.userequipgoods = goods;
			list.Add(pp);
		}
		return list;
	}

	/// <summary>
	/// The stage's one zone: the player's way in, and its enemies at the enemy points (the boss
	/// in the last wave), with the rewards they drop.
	/// </summary>
	static StoryProperty StageProperty(Player p, StoryStage stage)
	{
		var sp = new StoryProperty();
		var scene = new SceneProperty { id = 1 };
		scene.transmitPoint.Add(new TransmitPoint { id = 1, scene = "0", point = 1, is_mainline = 1 });
		int point = 1;
		foreach (StoryEnemy se in Tables.Story.storyEnemy.FindAll(x => x.story_id == stage.id))
		{
			Enemy e = Tables.Story.enemy.Find(x => x.id == se.enemy_id);
			if (e == null)
				continue;
			int lv = se.enemy_level;
			var ep = new EnemyProperty
			{
				id = point, enemy_id = e.id, name = e.name, level = lv, count = e.is_boss == 1 ? 1 : 3, scene = 1, wave = e.is_boss == 1 ? 2 : 1,
				point = point, group = point, is_boss = e.is_boss, is_warning = e.is_warning, race = e.race, vocation_id = e.vocation_id,
				attack_type = e.attack_type, life = e.life + e.life_grow * lv, physical_atk = e.attack + e.attack_grow * lv,
				physical_def = e.defense + e.defense_grow * lv, magic_atk = e.magic_attack + e.magic_attack_grow * lv,
				magic_def = e.magic_defense + e.magic_defense_grow * lv, hit_rate = e.hit_rate, crit = e.crit + e.crit_grow * lv,
				crit_hurt = e.crit_hurt, dodge = e.dodge, block = e.block, tough = e.tough, move_speed = e.move_speed,
				attack_speed = e.attack_speed, attack_range = e.attack_range, view = e.view, ai_type = e.ai_type,
				actionname = e.actionname ?? string.Empty, action_interval = e.action_interval ?? string.Empty, dialog_id = string.Empty,
			};
			scene.enemyPoint.Add(new EnemyPoint { id = point, enemyProperty = { ep } });
			point++;
		}
		sp.sceneProperty.Add(scene);
		List<RandRewardDetail> spoils = Spoils(stage);
		p.PendingSpoils[stage.id] = spoils;
		sp.normalReward = RewardUtils.Convert(spoils.FindAll(d => d.type != (int)RewardType.CardPart));
		sp.bossReward = RewardUtils.Convert(spoils.FindAll(d => d.type == (int)RewardType.CardPart));
		sp.chestReward = new RandReward();
		sp.reward = RewardUtils.Convert(spoils);
		return sp;
	}
}
