// Stand-in for the game server's guild ("sociaty") endpoints: the guild list, founding one,
// applying (the residents' guild takes anyone at once), the members' roll, accepting and firing,
// jobs and leaving, the buildings, the tree, the academy's donations and the day's guild boss
// (calling, inspiring, the fights and quick attacks against it, its damage rankings). A member's
// view of the guild travels as attached info (userSociaty, userSociatyPersonal,
// sociatyLeaguerInfo, userSociatyInstitute, userSociatyBoss).
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	public class Guild
	{
		public SociatyInfo Info;
		public int Area;
		public readonly List<long> Members = new List<long>();
		public readonly HashSet<long> Applicants = new HashSet<long>();
		public bool AutoAccept;
		public readonly Dictionary<long, int> Jobs = new Dictionary<long, int>();
		// the buildings' levels by the client's Toupgrade: hall (the guild's level), tree, shop,
		// seal, institute, war, mine
		public readonly int[] Levels = { 1, 1, 1, 1, 1, 1, 1 };
		public readonly List<UserSociatyHistory> History = new List<UserSociatyHistory>();
		// the guild's tree: grows with the members' watering up to ten levels a level of its building
		public int TreeLevel = 1, TreeExp;
		// the members' waterings of the tree, which open its three boxes, and the latest as its notes
		public int Waterings;
		public readonly List<Presentation> TreeNotes = new List<Presentation>();
		// the day's guild boss (hidden until called) and each member's fights against it
		public readonly UserSociatyBossSetting Boss = new UserSociatyBossSetting { id = BossId, level = 1, keep_time = 7200, log = string.Empty };
		public readonly Dictionary<long, SociatyBossPersonalData> BossFights = new Dictionary<long, SociatyBossPersonalData>();
		// each member's damage to the day's boss, all fights together (the boss's damage ranking)
		public readonly Dictionary<long, int> BossDamage = new Dictionary<long, int>();
		public long InspiredUntil;
		// the rob-star war: the stars the guild holds (its members' own at the start) and each
		// member's stars left to be robbed
		public int Stars = -1;
		public readonly Dictionary<long, int> RobbedStars = new Dictionary<long, int>();
		// the morale of each of its classic wars, by the war's start
		public readonly Dictionary<int, int> WarScores = new Dictionary<int, int>();
		// the academy's skills by id, shared by the members
		public readonly Dictionary<int, UserSociatyInstitute> Institute = new Dictionary<int, UserSociatyInstitute>();

		public void Log(string what)
		{
			History.Add(new UserSociatyHistory { time = (int)World.Now, content = what });
			if (History.Count > 50)
				History.RemoveAt(0);
		}
	}

	// the jobs (the client's StateUnionHall.UserJob): 1 chairman, 2 vice-chairman, 3 veteran, 4 elite, 5 member
	public const int JobChairman = 1, JobMember = 5;
	public static readonly List<Guild> Guilds = new List<Guild>();
	// when each player may water the guild tree again with gold, and with gems
	static readonly Dictionary<long, long[]> WaterAfter = new Dictionary<long, long[]>();
	// watering with gold, gems, or the super watering: tree exp, own and guild construction, wait
	static readonly int[][] Watering = { new[] { 20, 10, 10, 3600 }, new[] { 50, 30, 30, 7200 } };
	// when each player who left a guild may join or found one again
	public static readonly Dictionary<long, long> JoinAfter = new Dictionary<long, long>();
	static int sNextGuild = 1;
	// each academy donation adds DonateWait to the player's wait; none while DonateLimit or more is
	// left (the client's LIMITED_DONATE_HOURS); clearing the wait costs ClearDonateGems (its RESET_DIAMOND)
	const int DonateWait = 3600, DonateLimit = 7200, ClearDonateGems = 500;
	// the guild boss (an enemy of the story tables) and how long an inspiring lasts
	const int BossId = 3000030, BossInspireSeconds = 600;
	// the boss's story stage (the client's StateUnionBoss.RealFight), the item that buys a fight
	// once the day's free ones are used (its CheckCost), and the players whose fight has begun
	const int BossStage = 20140, BossTicket = 200002;
	public static readonly HashSet<long> BossFightBegun = new HashSet<long>();
	// the rob-star map's guilds a page; each player's chosen attack (1-3) of the rob-star battle
	// under way and the players given their tries since their day began
	const int RobMapSlots = 6;
	public static readonly Dictionary<long, int> RobAttacks = new Dictionary<long, int>();
	static readonly HashSet<long> RobGiven = new HashSet<long>();

	static void RegisterGuild()
	{
		On("Sociaty/getSociatyTable", c =>
		{
			Player p = c.P;
			p.D.userSociatyInfoTable = Guilds.FindAll(g => g.Area == p.Area).ConvertAll(g => g.Info);
			var r = new GetSociatyTableResponse();
			foreach (Guild g in Guilds)
				if (g.Applicants.Contains(p.U.id))
					r.apply_sociaty_id.Add(g.Info.id);
			return r;
		});
		On("Sociaty/createSociaty", c =>
		{
			Player p = c.P;
			CreateSociatyRequest q = c.Req<CreateSociatyRequest>();
			string name = (q.name ?? string.Empty).Trim();
			// 1 founded, 2 in a guild already, 3 waiting after leaving one, 4 name refused or taken
			if (p.U.sociaty_id > 0)
				return new PublicErrorCodeResponse { error = 2 };
			if (JoinWait(p) > 0)
				return new PublicErrorCodeResponse { error = 3 };
			if (name.Length == 0 || NameCode(name, p) == 4 || Guilds.Exists(g => g.Info.name == name))
				return new PublicErrorCodeResponse { error = 4 };
			p.Pay(0, Tables.Config.baseConfig.create_sociaty_gem);
			Guild made = Found(p.Area, name, q.icon ?? "1", p);
			Join(made, p, JobChairman);
			made.Log(p.U.nickname + " founded the guild.");
			return new PublicErrorCodeResponse { error = 1 };
		});
		On("Sociaty/addApply", c =>
		{
			// 1 applied, 2 in a guild (also when one took the player at once), 3 the guild is full;
			// the answer lists every guild the player waits on
			Player p = c.P;
			var r = new AddApplyResponse { error = 1 };
			if (p.U.sociaty_id > 0 || JoinWait(p) > 0)
				return new AddApplyResponse { error = 2 };
			foreach (int id in c.Req<AddApplyRequest>().sociaty_id)
			{
				Guild g = Guilds.Find(x => x.Info.id == id);
				if (g == null)
					continue;
				if (g.Members.Count >= Depot(g.Info.level))
					return new AddApplyResponse { error = 3 };
				if (g.AutoAccept || World.FindPlayer(g.Info.chairman).Acc.IsNpc)
				{
					Join(g, p, JobMember);
					return new AddApplyResponse { error = 2 };
				}
				g.Applicants.Add(p.U.id);
			}
			foreach (Guild g in Guilds)
				if (g.Applicants.Contains(p.U.id))
					r.apply_sociaty_id.Add(g.Info.id);
			return r;
		});
		On("Sociaty/getApplyList", c =>
		{
			Guild g = GuildOf(c.P);
			var r = new GetApplyListResponse();
			foreach (long id in g.Applicants)
			{
				Player a = World.FindPlayer(id);
				if (a != null)
					r.apply.Add(new ApplySociatyUserInfo { user_id = id, nickname = a.U.nickname, level = a.U.level, vip = a.U.vip, fight_point = a.FightPoint() });
			}
			return r;
		});
		On("Sociaty/apply", c =>
		{
			// 1 done, 2 only the chairman and vice-chairmen may, 6 the guild is full
			Player p = c.P;
			Guild g = GuildOf(p);
			ApplyRequest q = c.Req<ApplyRequest>();
			if (g.Jobs[p.U.id] > 2)
				return new ApplyResponse { error = 2 };
			var r = new ApplyResponse { error = 1 };
			foreach (long id in q.agree)
			{
				Player a = World.FindPlayer(id);
				if (g.Members.Count >= Depot(g.Levels[0]))
				{
					r.error = 6;
					break;
				}
				if (g.Applicants.Remove(id) && a != null && a.U.sociaty_id == 0)
				{
					Join(g, a, JobMember);
					r.agree.Add(id);
				}
			}
			foreach (long id in q.refuse)
				if (g.Applicants.Remove(id))
					r.refuse.Add(id);
			Show(g);
			return r;
		});
		On("Sociaty/fire", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			var r = new FireResponse();
			// none while the guild's war of the day is paired and runs, as Sociaty/leave
			War w = WarOf(g, false);
			if (w != null && Running(w))
				return r;
			foreach (long id in c.Req<FireRequest>().id)
			{
				// the chairman and vice-chairmen dismiss those of a lower job
				Player m = World.FindPlayer(id);
				if (m != null && m != p && g.Members.Contains(id) && g.Jobs[p.U.id] <= 2 && g.Jobs[id] > g.Jobs[p.U.id])
				{
					Leave(g, m);
					g.Log(m.U.nickname + " was dismissed by " + p.U.nickname + ".");
					r.id.Add(id);
				}
			}
			return r;
		});
		On("Sociaty/changeJob", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			var r = new ChangeJobResponse();
			foreach (ChangeSociatyJob j in c.Req<ChangeJobRequest>().change_job)
			{
				// 1 done, 3 not a member, 4 only the chairman may, 5 the chairman's own job stays,
				// 6 no vice-chairman's place left, 7 one chairman only, 8 no place left in that job
				int error = g.Jobs[p.U.id] != JobChairman ? 4 : j.user_id == g.Info.chairman ? 5 : !g.Members.Contains(j.user_id) ? 3
					: j.job == JobChairman ? 7 : JobFull(g, j.job) ? (j.job == 2 ? 6 : 8) : 1;
				if (error == 1)
					g.Jobs[j.user_id] = j.job;
				r.result.Add(new ChangeJobResult { error = error });
			}
			Show(g);
			return r;
		});
		On("Sociaty/setAutoAccept", c =>
		{
			Guild g = GuildOf(c.P);
			SetAutoAcceptRequest q = c.Req<SetAutoAcceptRequest>();
			g.AutoAccept = q.auto_accept == 1;
			Show(g);
			return new PublicResponse { status = true };
		});
		On("Sociaty/editSociatyNameIcon", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			EditSociatyNameIconRequest q = c.Req<EditSociatyNameIconRequest>();
			if (!string.IsNullOrEmpty(q.name) && q.name != g.Info.name)
			{
				p.Pay(0, Tables.Config.baseConfig.change_sociaty_name_icon_gem);
				g.Info.name = q.name;
			}
			if (!string.IsNullOrEmpty(q.icon))
				g.Info.icon = q.icon;
			if (q.declaration != null)
				g.Info.declaration = q.declaration;
			Show(g);
			return new PublicResponse { status = true };
		});
		On("Sociaty/getHistory", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			p.D.userSociatyHistory.Clear();
			for (int i = 0; i < g.History.Count; i++)
				p.D.userSociatyHistory[i] = g.History[i];
			return new PublicResponse { status = true };
		});
		On("Sociaty/buildingLevelUp", c =>
		{
			// 0 raised, 1 the guild lacks construction points, 2 the hall must be raised first,
			// 3 only the chairman and vice-chairmen may
			Player p = c.P;
			Guild g = GuildOf(p);
			int type = c.Req<BuildingLevelUpRequest>().building_type;
			if (g.Jobs[p.U.id] > 2)
				return new PublicIntResponse { status = 3 };
			if (type < 0 || type >= g.Levels.Length || (type == 0 && g.Levels[0] >= Tables.Base.sociatyBasic.Count))
				return new PublicIntResponse { status = 2 };
			if (type > 0 && g.Levels[type] >= g.Levels[0])
				return new PublicIntResponse { status = 2 };
			SociatyBuildingLevel next = Tables.Base.sociatyBuildingLevel.Find(x => x.level == g.Levels[type] + 1);
			if (next == null || g.Info.construct < next.need_construct)
				return new PublicIntResponse { status = 1 };
			g.Info.construct -= next.need_construct;
			g.Levels[type]++;
			g.Info.level = g.Levels[0];
			g.Log(p.U.nickname + " raised a building to level " + g.Levels[type] + ".");
			Show(g);
			return new PublicIntResponse { status = 0 };
		});
		On("Sociaty/sendMail", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			SendSociatyMailRequest q = c.Req<SendSociatyMailRequest>();
			if (g.Jobs[p.U.id] > 2)
				return new PublicResponse();
			p.Pay(Tables.Config.baseConfig.sociaty_send_mail_gold, 0);
			foreach (long id in g.Members)
			{
				Player m = World.FindPlayer(id);
				if (m != null && m != p)
					m.SendMail(p.U.nickname, string.IsNullOrEmpty(q.title) ? g.Info.name : q.title, q.content ?? string.Empty, null);
			}
			return new PublicResponse { status = true };
		});
		On("Sociaty/waterTree", c =>
		{
			// status 1 watered, 2 still waiting, 3 the tree is as high as its building allows
			Player p = c.P;
			Guild g = GuildOf(p);
			int type = c.Req<WaterTreeRequest>().type;
			SociatyTreeConfig cfg = Tables.Config.sociatyTreeConfig;
			UserSociatyPersonal me = p.D.userSociatyPersonal;
			long[] after;
			if (!WaterAfter.TryGetValue(p.U.id, out after))
				WaterAfter[p.U.id] = after = new long[2];
			if (g.TreeLevel >= g.Levels[1] * 10)
				return new WaterTreeResponse { status = 3, water_type = type };
			int exp, self, guild;
			if (type == 2)
			{
				p.Pay(0, cfg.super_water_cost + me.super_water_tree * cfg.super_water_cost_add);
				me.super_water_tree++;
				exp = cfg.super_water_exp;
				self = cfg.super_water_self_construct;
				guild = cfg.super_water_sociaty_construct;
			}
			else
			{
				type = type == 1 ? 1 : 0;
				if (after[type] > World.Now)
					return new WaterTreeResponse { status = 2, water_type = type };
				p.Pay(type == 0 ? cfg.gold_water_cost : 0, type == 1 ? cfg.gem_water_cost : 0);
				exp = Watering[type][0];
				self = Watering[type][1];
				guild = Watering[type][2];
				after[type] = World.Now + Watering[type][3];
			}
			var r = new WaterTreeResponse { status = 1, water_type = type };
			p.U.sociaty_construct += self;
			me.construct += self;
			g.Info.construct += guild;
			g.TreeExp += exp;
			while (g.TreeExp >= TreeExpToNext(g.TreeLevel) && g.TreeLevel < g.Levels[1] * 10)
			{
				g.TreeExp -= TreeExpToNext(g.TreeLevel);
				g.TreeLevel++;
				r.levelup_reward = Player.Reward(4);
				p.Give(r.levelup_reward);
			}
			me.current_time = (int)World.Now;
			me.gold_water_tree_cd = (int)Math.Max(0, after[0] - World.Now);
			me.gem_water_tree_cd = (int)Math.Max(0, after[1] - World.Now);
			g.Log(p.U.nickname + " watered the guild tree.");
			g.Waterings++;
			g.TreeNotes.Insert(0, new Presentation { name = p.U.nickname, reward = exp + " exp", type = 2 });
			if (g.TreeNotes.Count > 50)
				g.TreeNotes.RemoveAt(50);
			Show(g);
			return r;
		});
		On("Sociaty/getPresentation", c => new PresentationResponse { arr = GuildOf(c.P).TreeNotes });
		// box num (1-3) of the tree opens at num times the band's size in waterings, once for each member
		On("Sociaty/getTreeReward", c =>
		{
			Player p = c.P;
			Guild g = GuildOf(p);
			int num = c.Req<GetTreeRewardRequest>().num;
			SociatyBasic b = Tables.Base.sociatyBasic.Find(x => x.level == g.Levels[0]);
			int[] taken = { p.U.sociaty_tree_reward1, p.U.sociaty_tree_reward2, p.U.sociaty_tree_reward3 };
			if (b == null || num < 1 || num > 3 || taken[num - 1] != 0 || g.Waterings < BandSize(g) * num)
				return new SociatyEverydayRewardResponse();
			if (num == 1)
				p.U.sociaty_tree_reward1 = 1;
			else if (num == 2)
				p.U.sociaty_tree_reward2 = 1;
			else
				p.U.sociaty_tree_reward3 = 1;
			var r = new SociatyEverydayRewardResponse { reward = Player.Reward(num == 1 ? b.reward : num == 2 ? b.reward2 : b.reward3) };
			p.Give(r.reward);
			return r;
		});
		On("Sociaty/instituteLevelUp", c =>
		{
			// a donation to the academy: gold for a skill's experience (a level each
			// InstituteExp(level)) and construction; refused (status false) to one new to the guild,
			// one whose donations wait DonateLimit or more, and past the academy building's level
			Player p = c.P;
			Guild g = GuildOf(p);
			InstituteLevelUpRequest q = c.Req<InstituteLevelUpRequest>();
			SociatyInstituteConfig cfg = Tables.Config.sociatyInstituteConfig;
			SociatyInstitute skill = Tables.Base.sociatyInstitute.Find(x => x.id == q.skillid);
			InstituteReward reward = skill == null ? null : cfg.institutereward.Find(x => x.type == skill.type);
			UserSociatyInstitute mine;
			if (!g.Institute.TryGetValue(q.skillid, out mine))
				mine = new UserSociatyInstitute { id = q.skillid, skill_id = q.skillid, level = 1 };
			InstituteCd cd = p.U.instituteCd;
			if (reward == null || q.type != 1 || World.Now - p.D.userSociatyPersonal.time < cfg.add_institute_jonintime
				|| cd.cd - World.Now >= DonateLimit || mine.level - 1 >= g.Levels[4] || mine.level > skill.maxlevel)
				return new PublicResponse();
			p.Pay(reward.cost + p.U.pvp_count, 0);
			g.Institute[q.skillid] = mine;
			mine.exp += reward.exp;
			while (mine.exp >= InstituteExp(mine.level) && mine.level <= skill.maxlevel)
			{
				mine.exp -= InstituteExp(mine.level);
				mine.level++;
			}
			p.U.sociaty_construct += reward.construct;
			p.D.userSociatyPersonal.construct += reward.construct;
			g.Info.construct += reward.sociatyconstruct;
			cd.cd = (int)Math.Max(cd.cd, World.Now) + DonateWait;
			g.Log(p.U.nickname + " studied at the academy.");
			Show(g);
			return new PublicResponse { status = true };
		});
		On("Sociaty/clearInstitute", c =>
		{
			// the donations' wait cleared for ClearDonateGems
			Player p = c.P;
			GuildOf(p);
			p.Pay(0, ClearDonateGems);
			if (p.U.instituteCd != null)
				p.U.instituteCd.cd = 0;
			return new PublicResponse { status = true };
		});
		On("Sociaty/callBoss", c =>
		{
			// 1 called, 3 only the chairman and vice-chairmen may, 4 called already today
			Player p = c.P;
			Guild g = GuildOf(p);
			if (g.Jobs[p.U.id] > 2)
				return new PublicErrorCodeResponse { error = 3 };
			if (g.Boss.boss_state != CurrentStateType.HIDE_BOSS)
				return new PublicErrorCodeResponse { error = 4 };
			g.Boss.boss_state = CurrentStateType.SHOW_BOSS;
			g.Boss.start_time = (int)World.Now;
			g.Boss.hp_rate = 10000;
			g.Log(p.U.nickname + " called the guild boss.");
			Show(g);
			return new PublicErrorCodeResponse { error = 1 };
		});
		On("Sociaty/inspire", c =>
		{
			// 1 inspired: the boss takes more damage for BossInspireSeconds; 3 the job may not;
			// each inspiring of a day costs the next price of sociatyBossConfig.inspire_gem
			Player p = c.P;
			Guild g = GuildOf(p);
			SociatyBossConfig cfg = Tables.Config.sociatyBossConfig;
			if (g.Jobs[p.U.id] > cfg.inspire_job)
				return new PublicErrorCodeResponse { error = 3 };
			SociatyBossPersonalData mine = BossData(g, p);
			p.Pay(0, cfg.inspire_gem.Count == 0 ? 0 : cfg.inspire_gem[Math.Min(mine.inspire_times, cfg.inspire_gem.Count - 1)]);
			mine.inspire_times++;
			g.InspiredUntil = World.Now + BossInspireSeconds;
			Show(g);
			return new PublicErrorCodeResponse { error = 1 };
		});
		On("Sociaty/challengeBoss", c =>
		{
			// a blow at the day's boss: after a fight begun on its stage, the damage the battle counted;
			// else the quick attack, which repeats the last fight's damage. Each costs one of the day's
			// free fights, then a ticket. 1 hit, 2 the boss fell (it comes back a level up at full
			// life), 4 no fight left, 7 the boss is not out
			Player p = c.P;
			Guild g = GuildOf(p);
			SociatyBossPersonalData mine = BossData(g, p);
			bool fought = BossFightBegun.Remove(p.U.id);
			int damage = fought ? Math.Max(0, c.Req<ChallengeBossRequest>().damage) : mine.current_damage;
			if (g.Boss.boss_state != CurrentStateType.SHOW_BOSS || damage <= 0 && !fought)
				return new ChallengeBossResponse { error = 7 };
			if (mine.times >= Tables.Config.sociatyBossConfig.free_times)
			{
				if (p.ItemCount(BossTicket) <= 0)
					return new ChallengeBossResponse { error = 4 };
				p.UseItems(BossTicket, 1);
			}
			mine.times++;
			mine.current_damage = damage;
			int total;
			g.BossDamage.TryGetValue(p.U.id, out total);
			g.BossDamage[p.U.id] = total + damage;
			long life = BossLife(), left = life * g.Boss.hp_rate / 10000 - damage;
			int error = 1;
			if (left <= 0)
			{
				g.Boss.level++;
				g.Boss.hp_rate = 10000;
				error = 2;
				g.Log(p.U.nickname + " defeated the guild boss.");
			}
			else
				g.Boss.hp_rate = (int)Math.Max(1, left * 10000 / life);
			Show(g);
			return new ChallengeBossResponse { damage = damage, error = error, reward = new RandReward() };
		});
		// the hall's minute ping: the roll again, each member's time his last answer (Player.Tick)
		On("Sociaty/updateLeaguerTime", c =>
		{
			Show(GuildOf(c.P));
			return new PublicResponse { status = true };
		});
		On("Sociaty/updateBoss", c =>
		{
			Show(GuildOf(c.P));
			return new PublicResponse { status = true };
		});
		On("SociatyRobStar/getAllSociatyInfo", c =>
		{
			// the area's guilds, RobMapSlots a page, with the stars each has left
			Player p = c.P;
			RobTries(p);
			List<Guild> all = Guilds.FindAll(x => x.Area == p.Area);
			int page = c.Req<GetAllSociatyInfoRequest>().page;
			var r = new GetAllSociatyInfoResponse { count = (all.Count + RobMapSlots - 1) / RobMapSlots };
			for (int i = page * RobMapSlots; i >= 0 && i < all.Count && i < (page + 1) * RobMapSlots; i++)
				r.sociatys.Add(RobConfig(all[i]));
			return r;
		});
		On("SociatyRobStar/getSociatyInfo", c =>
		{
			// a guild's members with the stars each has left; looking at the player's own guild, also
			// its config and stars (the client then shows it as the one chosen)
			Player p = c.P;
			RobTries(p);
			Guild g = Guilds.Find(x => x.Info.id == c.Req<GetSociatyInfoRequest>().sid);
			var r = new GetSociatyInfoResponse();
			if (g != null)
				foreach (long id in g.Members)
				{
					Player m = World.FindPlayer(id);
					if (m != null)
						r.all.Add(new SociatyPlayer { id = id, nickname = m.U.nickname, level = m.U.level, icon = m.U.head, fight_point = m.FightPoint(), perStarNum = MemberStars(g, id) });
				}
			Guild own = Guilds.Find(x => x.Info.id == p.U.sociaty_id);
			if (own != null && own == g)
				r.sociatys.Add(RobConfig(own));
			if (own != null)
				r.starNum = RobConfig(own).sociatyStarNum;
			return r;
		});
		On("SociatyRobStar/robPvpBattle", c =>
		{
			// a try spent; a win robs the stars of the attack chosen (attack 1 three, 2 two, 3 one)
			// from the member to the player's guild, with gold for each
			Player p = c.P;
			RobPvpBattleRequest q = c.Req<RobPvpBattleRequest>();
			var r = new RobPvpBattleResponse { reward = new RandReward() };
			Guild own = GuildOf(p);
			Player other = World.FindPlayer(q.player_id);
			Guild theirs = other == null ? null : Guilds.Find(x => x.Info.id == other.U.sociaty_id);
			// a rob on the player's own guild is refused before a try is taken
			if (theirs == own || RobTries(p) <= 0)
				return r;
			p.U.rob_star--;
			int attack;
			RobAttacks.TryGetValue(p.U.id, out attack);
			RobAttacks.Remove(p.U.id);
			if (q.victory != 1 || theirs == null || attack < 1 || attack > 3)
				return r;
			int stars = Math.Min(4 - attack, MemberStars(theirs, other.U.id));
			theirs.RobbedStars[other.U.id] = MemberStars(theirs, other.U.id) - stars;
			theirs.Stars -= stars;
			own.Stars += stars;
			r.addStarNum = stars;
			r.reward.money = 1000 * stars;
			p.Give(r.reward);
			own.Log(p.U.nickname + " robbed " + stars + " stars from " + theirs.Info.name + ".");
			return r;
		});
		// the area's guilds by the stars they hold
		On("SociatyRobStar/getRobRank", c =>
		{
			List<Guild> all = Guilds.FindAll(x => x.Area == c.P.Area);
			all.Sort((a, b) => RobConfig(b).sociatyStarNum.CompareTo(RobConfig(a).sociatyStarNum));
			var r = new GetRobRankResponse();
			for (int i = 0; i < all.Count; i++)
				r.rank.Add(new RobRank { rank = i + 1, sociaty_name = all[i].Info.name, level = all[i].Levels[0], score = RobConfig(all[i]).sociatyStarNum });
			return r;
		});
		// the area's players by their damage to their guild's boss
		On("LeadBoard/getSociatyBossAttackRank", c =>
		{
			var r = new LeadBoardResponse();
			foreach (Guild g in Guilds.FindAll(x => x.Area == c.P.Area))
				foreach (KeyValuePair<long, int> kv in g.BossDamage)
				{
					Player m = World.FindPlayer(kv.Key);
					if (m == null || m.U.sociaty_id != g.Info.id)
						continue;
					LeadBoardUser u = m.BoardUser(0);
					u.damage = kv.Value;
					u.sociaty_name = g.Info.name;
					r.users.Add(u);
				}
			r.users.Sort((a, b) => b.damage.CompareTo(a.damage));
			for (int i = 0; i < r.users.Count; i++)
				r.users[i].rank = i + 1;
			return r;
		});
		On("Sociaty/leave", c =>
		{
			// 3: the guild's war of the day is paired and runs (a member whose login data had no war
			// still asks)
			Player p = c.P;
			Guild left = GuildOf(p);
			War w = WarOf(left, false);
			if (w != null && Running(w))
				return new PublicErrorCodeResponse { error = 3 };
			Leave(left, p);
			left.Log(p.U.nickname + " left the guild.");
			JoinAfter[p.U.id] = World.Now + Tables.Config.baseConfig.join_sociaty_cd;
			JoinWait(p);
			return new PublicErrorCodeResponse { error = 1 };
		});
	}

	public static Guild Found(int area, string name, string icon, Player chairman)
	{
		var g = new Guild { Area = area };
		g.Info = new SociatyInfo { id = sNextGuild++, name = name, icon = icon, level = 1, chairman = (int)chairman.U.id, chairman_name = chairman.U.nickname, declaration = string.Empty };
		Guilds.Add(g);
		return g;
	}

	public static void Join(Guild g, Player p, int job)
	{
		if (g.Members.Count > 0)
			g.Log(p.U.nickname + " joined the guild.");
		g.Members.Add(p.U.id);
		g.Jobs[p.U.id] = job;
		p.D.userSociatyPersonal.time = (int)World.Now;
		g.Applicants.Remove(p.U.id);
		foreach (Guild other in Guilds)
			other.Applicants.Remove(p.U.id);
		p.U.sociaty_id = g.Info.id;
		RobTries(p);
		Show(g);
	}

	public static void Leave(Guild g, Player p)
	{
		g.Members.Remove(p.U.id);
		g.Jobs.Remove(p.U.id);
		p.U.sociaty_id = 0;
		p.D.userSociaty = new UserSociaty();
		p.D.userSociatyPersonal = new UserSociatyPersonal();
		p.D.userSociatyInstitute.Clear();
		p.D.userSociatyBoss.boss = null;
		p.D.userSociatyBoss.personal_data = null;
		p.D.userSociatyBoss.personal_rank.Clear();
		p.D.userSociatyBoss.sociaty_rank.Clear();
		p.D.sociatyLeaguerInfo.Clear();
		if (p.D.userSociatyBattle != null)
		{
			// the view of the guild's war goes with the guild
			p.D.userSociatyBattle.mySociaty = new UserSociatyBattleMySociaty();
			p.D.userSociatyBattle.opponentSociaty = null;
		}
		if (g.Members.Count == 0)
			Guilds.Remove(g);
		else
		{
			if (g.Info.chairman == p.U.id)
			{
				g.Info.chairman = (int)g.Members[0];
				g.Jobs[g.Members[0]] = JobChairman;
			}
			Show(g);
		}
	}

	/// <summary>
	/// The seconds before the player may join a guild again (the client's join_sociaty_cd).
	/// </summary>
	public static int JoinWait(Player p)
	{
		long after;
		int left = JoinAfter.TryGetValue(p.U.id, out after) ? (int)Math.Max(0, after - World.Now) : 0;
		p.U.join_sociaty_cd = left;
		return left;
	}

	static SociatyBossPersonalData BossData(Guild g, Player p)
	{
		SociatyBossPersonalData d;
		if (!g.BossFights.TryGetValue(p.U.id, out d))
			g.BossFights[p.U.id] = d = new SociatyBossPersonalData();
		return d;
	}

	// the boss's full life as the battle gives it: its enemy's life grown by its level on the stage
	static long BossLife()
	{
		StoryEnemy se = Tables.Story.storyEnemy.Find(x => x.story_id == BossStage && x.enemy_id == BossId);
		Enemy e = Tables.Story.enemy.Find(x => x.id == BossId);
		return e == null ? 1 : Math.Max(1L, (long)(e.life + e.life_grow * (se == null ? 0 : se.enemy_level)));
	}

	/// <summary>
	/// A new day of the player's (Player.DailyReset): a guild member's rob_star holds the day's
	/// rob-star tries, which the rob-star screen shows as it opens, before its first answer; another
	/// player's, the field the tower reads as its resets used today, none used.
	/// </summary>
	public static void NewRobDay(Player p)
	{
		RobGiven.Remove(p.U.id);
		p.U.rob_star = 0;
		if (p.U.sociaty_id > 0)
			RobTries(p);
	}

	// the player's rob-star tries left today (sociatyRobStarConfig.robStarNum a day), given once a
	// day: at a member's new day, on joining a guild, or where the rob-star screen is used
	static int RobTries(Player p)
	{
		if (RobGiven.Add(p.U.id))
			p.U.rob_star = Tables.Config.sociatyRobStarConfig.robStarNum;
		return p.U.rob_star;
	}

	// the rob-star line-up (the client's sociatyrobstar), else the story's
	public static List<Lineup> RobLine(Player p)
	{
		return p.U.sociatyrobstar.Count > 0 ? p.U.sociatyrobstar : p.U.storyline;
	}

	// a member's stars left to be robbed (sociatyRobStarConfig.starNum at first)
	static int MemberStars(Guild g, long id)
	{
		int left;
		return g.RobbedStars.TryGetValue(id, out left) ? left : Tables.Config.sociatyRobStarConfig.starNum;
	}

	static SociatyConfig RobConfig(Guild g)
	{
		if (g.Stars < 0)
			g.Stars = g.Members.Count * Tables.Config.sociatyRobStarConfig.starNum;
		return new SociatyConfig { id = g.Info.id, name = g.Info.name, icon = g.Info.icon, sociatyStarNum = g.Stars, userCount = g.Members.Count };
	}

	// an academy skill's experience from one level to the next (as the academy screen shows it)
	static int InstituteExp(int level)
	{
		return 10000 + 8000 * (level - 1);
	}

	/// <summary>
	/// The band's size from the academy's skills 1 (lead the band) and 2, as the client's
	/// StateUnionAcademy.GetUnionVolume reckons it.
	/// </summary>
	static int BandSize(Guild g)
	{
		SociatyInstitute lead = Tables.Base.sociatyInstitute.Find(x => x.id == 1), more = Tables.Base.sociatyInstitute.Find(x => x.id == 2);
		UserSociatyInstitute l, m;
		int leadLevel = g.Institute.TryGetValue(1, out l) ? l.level : 0;
		if (lead == null)
			return 20;
		if (more != null && g.Institute.TryGetValue(2, out m) && m.level >= 1)
			return (int)((m.level - 1) * more.grow + lead.initial + (leadLevel - 1) * lead.grow);
		return (int)(leadLevel > 0 ? (leadLevel - 1) * lead.grow + lead.initial : lead.initial);
	}

	// the tree's experience from one level to the next (as the tree screen shows it)
	static int TreeExpToNext(int level)
	{
		return 500 + 300 * (level - 1);
	}

	// whether the guild's level has no place left in a job (vice-chairman, veteran, elite)
	static bool JobFull(Guild g, int job)
	{
		SociatyBasic b = Tables.Base.sociatyBasic.Find(x => x.level == g.Levels[0]);
		int cap = b == null || job == JobMember ? int.MaxValue : job == 2 ? b.vicechairman_depot : job == 3 ? b.colonel_depot : b.cream_depot;
		int n = 0;
		foreach (int held in g.Jobs.Values)
			if (held == job)
				n++;
		return n >= cap;
	}

	/// <summary>
	/// How many members a guild of that level holds (the sociatyBasic table).
	/// </summary>
	static int Depot(int level)
	{
		SociatyBasic b = Tables.Base.sociatyBasic.Find(x => x.level == level);
		return b != null ? b.depot : 20;
	}

	public static Guild GuildOf(Player p)
	{
		Guild g = Guilds.Find(x => x.Info.id == p.U.sociaty_id);
		if (g == null)
			throw new Refuse("not in a guild");
		return g;
	}

	/// <summary>
	/// Every member's copy of the guild, its roll and their own place in it.
	/// </summary>
	static void Show(Guild g)
	{
		Player chairman = World.FindPlayer(g.Info.chairman);
		g.Info.chairman_name = chairman != null ? chairman.U.nickname : string.Empty;
		g.Info.current_count = g.Members.Count;
		g.Info.depot = Depot(g.Info.level);
		g.Boss.inspire_time = (int)Math.Max(0, g.InspiredUntil - World.Now);
		var roll = new Dictionary<long, SociatyLeaguerInfo>();
		int fight = 0;
		foreach (long id in g.Members)
		{
			Player m = World.FindPlayer(id);
			if (m == null)
				continue;
			fight += m.FightPoint();
			roll[id] = new SociatyLeaguerInfo
			{
				user_id = id, nickname = m.U.nickname, head = m.U.head, vip = m.U.vip, level = m.U.level, job = g.Jobs[id],
				time = m.U.current_time, fight_point = m.FightPoint(), total_construct = (int)m.U.sociaty_construct,
			};
		}
		// the boss's rankings: the members by their damage, the area's guilds by how far their boss is beaten
		var personal = new List<UserSociatyBossPersonalRank>();
		foreach (KeyValuePair<long, int> kv in g.BossDamage)
		{
			SociatyLeaguerInfo l;
			if (roll.TryGetValue(kv.Key, out l))
				personal.Add(new UserSociatyBossPersonalRank { user_id = kv.Key, damage = kv.Value, nickname = l.nickname, head = l.head, job = l.job, level = l.level, vip = l.vip });
		}
		personal.Sort((a, b) => b.damage.CompareTo(a.damage));
		var guilds = new List<UserSociatyBossSociatyRank>();
		foreach (Guild o in Guilds.FindAll(x => x.Area == g.Area && x.BossDamage.Count > 0))
			guilds.Add(new UserSociatyBossSociatyRank { sociaty_id = o.Info.id, name = o.Info.name, icon = o.Info.icon, boss_level = o.Boss.level, hp_rate = o.Boss.hp_rate });
		guilds.Sort((a, b) => a.boss_level != b.boss_level ? b.boss_level.CompareTo(a.boss_level) : a.hp_rate.CompareTo(b.hp_rate));
		foreach (long id in g.Members)
		{
			Player m = World.FindPlayer(id);
			if (m == null)
				continue;
			m.D.userSociaty = new UserSociaty
			{
				id = g.Info.id, name = g.Info.name, icon = g.Info.icon, declaration = g.Info.declaration, chairman_nickname = g.Info.chairman_name,
				level = g.Levels[0], count = g.Members.Count, fight_point = fight, construct = g.Info.construct, auto_accept = g.AutoAccept ? 1 : 0,
				has_new_apply = g.Applicants.Count > 0 ? 1 : 0, tree_level = g.Levels[1], shop_level = g.Levels[2], fengmo_level = g.Levels[3],
				institute_level = g.Levels[4], battle_level = g.Levels[5], mine_level = g.Levels[6],
			};
			m.D.userSociatyPersonal.job = g.Jobs[id];
			if (m.U.instituteCd == null)
				m.U.instituteCd = new InstituteCd();
			m.D.userSociatyTree.level = g.TreeLevel;
			m.U.sociaty_tree_cn = g.Waterings;
			m.D.userSociatyTree.exp = g.TreeExp;
			m.D.userSociatyBoss.boss = g.Boss;
			m.D.userSociatyBoss.personal_data = BossData(g, m);
			m.D.userSociatyBoss.personal_rank.Clear();
			m.D.userSociatyBoss.personal_rank.AddRange(personal);
			m.D.userSociatyBoss.sociaty_rank.Clear();
			m.D.userSociatyBoss.sociaty_rank.AddRange(guilds);
			m.D.userSociatyInstitute.Clear();
			foreach (KeyValuePair<int, UserSociatyInstitute> kv in g.Institute)
				m.D.userSociatyInstitute[kv.Key] = kv.Value;
			m.D.sociatyLeaguerInfo.Clear();
			foreach (KeyValuePair<long, SociatyLeaguerInfo> kv in roll)
				m.D.sociatyLeaguerInfo[kv.Key] = kv.Value;
		}
	}
}
