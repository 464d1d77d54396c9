// Stand-in for the game server's player record: the player's data in the client's own model
// (GameUserInfo) plus the rules that change it (paying, rewards, experience, stamina).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using Card2pb;

public class Player
{
	/// <summary>
	/// A friend: intimacy, whether I sent today's stamina gift, and their gift to me.
	/// </summary>
	public class FriendState
	{
		public int Intimacy;
		public bool Sent;
		public bool GiftFromThem;
		public bool GiftTaken;
	}

	/// <summary>
	/// The free summons of a kind left today, and when the next may be taken.
	/// </summary>
	public class FreeDrawTimes
	{
		public int Left;
		public long ReadyAt;
	}

	public const int StaminaSeconds = 360;

	public readonly Account Acc;
	public readonly int Area;
	public readonly GameUserInfo D = new GameUserInfo();
	public readonly List<UserMail> Mails = new List<UserMail>();
	public readonly HashSet<string> UsedCodes = new HashSet<string>();
	public readonly Dictionary<int, int[]> EquipSets = new Dictionary<int, int[]>();
	public readonly HashSet<string> Orders = new HashSet<string>();
	/// <summary>
	/// The orders paid (only a test marks one paid, through Api.MarkPaid; no request can), and those whose gems were given.
	/// </summary>
	public readonly HashSet<string> Paid = new HashSet<string>();
	public readonly HashSet<string> Delivered = new HashSet<string>();
	/// <summary>
	/// What the stage's enemies drop, fixed when its battle begins and given when it is cleared.
	/// </summary>
	public readonly Dictionary<int, List<RandRewardDetail>> PendingSpoils = new Dictionary<int, List<RandRewardDetail>>();
	public readonly Dictionary<long, FriendState> Friends = new Dictionary<long, FriendState>();
	public readonly HashSet<long> Applicants = new HashSet<long>();
	public readonly List<PvpFightRecordContainer> ArenaRecords = new List<PvpFightRecordContainer>();
	/// <summary>
	/// The fair mode's copy of each hero (pvp_user_card) under an id of its own: the hero's id -> the copy's.
	/// </summary>
	public readonly Dictionary<int, int> FairIds = new Dictionary<int, int>();
	/// <summary>
	/// When the arena's challenge cooldown ends (arena_colling is what is left of it).
	/// </summary>
	public long ArenaCoolEnd;
	readonly Dictionary<int, FreeDrawTimes> mFreeDraws = new Dictionary<int, FreeDrawTimes>();
	Dictionary<string, string> mSent = new Dictionary<string, string>();
	/// <summary>
	/// The ids of the player's things start at 100: the client takes a hero of a lower id for one of
	/// the arena's free heroes (StateConstellationField, StateBattlePrepare, StateBattleFail).
	/// </summary>
	int mNextId = 100;
	long mStaminaTime = World.Now;

	/// <summary>
	/// The player's record as the server keeps it (the message's own fields; the client's UserInfo
	/// hides some of them behind local timers).
	/// </summary>
	public Card2pb.UserInfo U
	{
		get { return D.userInfo; }
	}

	/// <summary>
	/// Stamina, kept by the client's UserInfo itself.
	/// </summary>
	public int AP
	{
		get { return D.userInfo.action_point; }
		set { D.userInfo.action_point = value; }
	}

	public Player(Account acc, int area)
	{
		Acc = acc;
		Area = area;
		Card2pb.UserInfo u = D.userInfo;
		u.id = acc.Uid + 100000L * (area - 1); // each area's player its own id (the account's in the first)
		u.nickname = string.Empty;
		u.level = 1;
		u.money = 20000;
		u.gem = 500;
		AP = MaxStamina();
		u.head = string.Empty;
		u.guide = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("empty")); // no guide progress yet (GuideManager.InitDataFromServer)
		u.update_http_offset_time = 10;
		u.formation_level = 1;
		u.fpoint = 5; // the hero-shard trades left (StateEquipCombine)
		u.equip_bag_add = 0;
		u.farm_land = 100; // the gems a new name costs without a rename card (WidgetStateUserInfoName)
		u.login_bonus_refresh_time = (World.Now + 86400 * 30).ToString();
		u.oper_status = new OperStatus();
		Give(Tables.Data.start.rewards);
		foreach (UserProduct product in Tables.Data.products)
			D.userProduct[product.id] = product;
		SendMail("The Council", "Welcome", "Welcome to the local server. A small gift to start with.", Reward(3));
		Tick();
	}

	/// <summary>
	/// A mail: a gift (type 2) when it brings something. Its r_time, from which the mailbox tells the
	/// days it is kept (MailItem.SetDeleteTime), is its arrival until it is read (Mail/getMailById).
	/// </summary>
	public void SendMail(string sender, string title, string content, RandReward reward)
	{
		int id = NewId();
		Mails.Insert(0, new UserMail
		{
			id = id, sender_name = sender, title = title, content = content, reward = reward,
			type = reward != null && RewardUtils.Convert(reward).Count > 0 ? 2 : 1, s_time = (int)World.Now, r_time = (int)World.Now,
		});
		U.new_mail++;
	}

	public int NewId()
	{
		return mNextId++;
	}

	/// <summary>
	/// Sends everything again with the next answer (after selecting the area).
	/// </summary>
	public void ResendAll()
	{
		mSent = new Dictionary<string, string>();
	}

	/// <summary>
	/// The members that changed since the last answer, and the dictionary entries removed.
	/// </summary>
	public UpdataUserData Changes()
	{
		Dictionary<string, string> now = World.Snapshot(D);
		var update = new UpdataUserData();
		foreach (KeyValuePair<string, string> kv in now)
		{
			string old;
			if (!mSent.TryGetValue(kv.Key, out old) || old != kv.Value)
				update.item.Add(new UpdataUserDataItem { path = kv.Key, value = kv.Value });
		}
		foreach (string path in mSent.Keys)
			if (!now.ContainsKey(path) && World.IsDictionaryPath(path))
				update.item.Add(new UpdataUserDataItem { path = path, value = string.Empty });
		mSent = now;
		return update;
	}

	/// <summary>
	/// Time passes: the server clock and stamina (one point every StaminaSeconds up to the cap).
	/// </summary>
	public void Tick()
	{
		long now = World.Now;
		U.current_time = (int)now;
		U.arena_colling = (int)Math.Max(0, ArenaCoolEnd - now);
		Api.JoinWait(this);
		Api.FairCards(this);
		// the real-time line-up (the strength 3v3's, the 1v1 ladder's, the arena guard's) is the story
		// team until the player sets one: the strength room's seat shows its first hero
		if (U.pvponlineline.Count == 0)
			foreach (Lineup l in U.storyline)
				U.pvponlineline.Add(new Lineup { id = l.id, position = l.position, site = l.site });
		// the fair 3v3's the same way, the fair copy of the story team's first hero (what the fair room's
		// GetMainCardID saves when it finds none): the room's power reads it on entry
		int fair;
		if (U.pvponline3v3line.Count == 0 && U.storyline.Count > 0 && FairIds.TryGetValue(U.storyline[0].id, out fair))
			U.pvponline3v3line.Add(new Lineup { id = fair, position = 1 });
		Api.Titles(this);
		int day = DateTime.Now.DayOfYear;
		if (U.now_day != day)
		{
			if (U.now_day != 0 && DateTime.Now.Day == 1)
				U.sign_day = 0;
			U.now_day = day;
			DailyReset();
			// the client asks for the new day's data (Player/updateUserTimeAll) when this runs out
			D.userInfo.daojishi = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds + 1;
		}
		int max = MaxStamina();
		if (AP >= max)
		{
			mStaminaTime = now;
			return;
		}
		int gained = (int)((now - mStaminaTime) / StaminaSeconds);
		if (gained > 0)
		{
			AP = Math.Min(max, AP + gained);
			mStaminaTime += gained * StaminaSeconds;
		}
	}

	/// <summary>
	/// What the day allows anew: purchases, exchanges, sign-in, prayers, the VIP daily gift.
	/// </summary>
	void DailyReset()
	{
		Vip v = Vip();
		U.buy_action_less_num = v.buy_action_point;
		U.exchange_gold_count = 0;
		U.is_sign = 0;
		U.boss_dream_num = 0;     // the boss dream's tries used today (the VIP's boss_dream_num is what it may buy)
		U.boss_dream_buy_num = 0;
		U.boss_dream_buy_price = Api.BossDreamGem;
		U.arena_less_num = Tables.Config.baseConfig.pvpRankMaxDailyTimes;
		U.challenge_start_time = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();     // the crusade open all day
		U.challenge_end_time = U.challenge_start_time + 86400;
		Api.NewRobDay(this);
		U.login_bonus_refresh_time = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeSeconds().ToString();
		mFreeDraws.Clear();
		ShowFreeDraws();
		U.peak_arena_worship.Clear();
		Api.OpenSeasons(this);
		U.zhixian.Clear();
		Api.NewDailyMissions(this);
		Api.NewBounty(this);
		if (U.fortune_info != null)
			U.fortune_info.fortune_times = 0;
		U.starfortune_left_time = 0;
		if (U.luckywheel != null)
			U.luckywheel.free_use = 0;
		foreach (KeyValuePair<long, FriendState> f in Friends)
		{
			f.Value.Sent = false;
			Player other = World.FindPlayer(f.Key);
			if (other != null && other.Acc.IsNpc)
			{
				f.Value.GiftFromThem = true;
				f.Value.GiftTaken = false;
			}
		}
		Api.GiftsWaiting(this);
		Api.EventStages(this);
		// the VIP daily gift taken is to take again (Api.Events counts each tier anew)
		Operation gift = U.operations.Find(o => o != null && o.id == (int)HuodongId.VIPGift);
		if (gift != null)
			foreach (Card2pb.RewardInfo r in gift.reward_info)
				r.status = 0;
	}

	public FreeDrawTimes FreeDraws(int dropId)
	{
		FreeDrawTimes t;
		if (!mFreeDraws.TryGetValue(dropId, out t))
			mFreeDraws[dropId] = t = new FreeDrawTimes { Left = dropId == 1 ? 1 : 5 };
		return t;
	}

	/// <summary>
	/// The free summons as the client shows them: 1 heroes, 2 equipment, 5 items.
	/// </summary>
	public void ShowFreeDraws()
	{
		UserInfo u = D.userInfo;
		u.draw_free1_less_num = FreeDraws(1).Left;
		u.draw_free1_colling = (int)Math.Max(0, FreeDraws(1).ReadyAt - World.Now);
		u.draw_free2_less_num = FreeDraws(2).Left;
		u.draw_free2_colling = (int)Math.Max(0, FreeDraws(2).ReadyAt - World.Now);
		u.draw_free5_less_num = FreeDraws(3).Left;
		u.draw_free5_colling = (int)Math.Max(0, FreeDraws(3).ReadyAt - World.Now);
		u.draw_free4_colling = 86400;
	}

	/// <summary>
	/// One more of what the daily missions of that kind count.
	/// </summary>
	public void Progress(int kind, int count = 1)
	{
		foreach (Activity a in D.userActivity.Values)
			if (a.type == kind && a.currentTime < a.time)
				a.currentTime = Math.Min(a.time, a.currentTime + count);
	}

	public Vip Vip()
	{
		return Tables.Base.vip.Find(x => x.vip == U.vip) ?? new Vip();
	}

	public int MaxStamina()
	{
		UserLevel ul = Tables.Base.userLevel.Find(x => x.level == U.level);
		return ul != null && ul.max_action_point > 0 ? ul.max_action_point : 60;
	}

	public void Pay(int gold, int gem)
	{
		if (gem > U.gem)
			throw new Refuse("nogem");
		if (gold > U.money)
			throw new Refuse("not enough gold");
		U.gem -= gem;
		U.money -= gold;
	}

	public void PayStamina(int points)
	{
		if (points > AP)
			throw new Refuse("not enough stamina");
		if (AP >= MaxStamina())
			mStaminaTime = World.Now;
		AP -= points;
	}

	public void AddExp(int exp)
	{
		U.exp += exp;
		while (true)
		{
			UserLevel ul = Tables.Base.userLevel.Find(x => x.level == U.level);
			UserLevel next = Tables.Base.userLevel.Find(x => x.level == U.level + 1);
			if (ul == null || next == null || ul.need_exp <= 0 || U.exp < ul.need_exp)
				break;
			U.exp -= ul.need_exp;
			U.level++;
			AP += next.max_action_point > 0 ? next.max_action_point / 2 : 0;
		}
	}

	/// <summary>
	/// Hero experience: 10 lv^2 + 50 a level (GameConfig.GetCardLevelEXP), up to the hero level the
	/// player's level allows (userLevel.max_card_level, as GameRuntimeData.GetCardMaxLevel reads it).
	/// </summary>
	public void CardExp(UserCardData c, int exp)
	{
		int max = MaxCardLevel();
		c.exp += exp;
		while (c.level < max && c.exp >= GameConfig.GetCardLevelEXP(c.level))
		{
			c.exp -= GameConfig.GetCardLevelEXP(c.level);
			c.level++;
		}
		if (c.level >= max)
			c.exp = Math.Min(c.exp, GameConfig.GetCardLevelEXP(c.level) - 1);
	}

	public int MaxCardLevel()
	{
		UserLevel ul = Tables.Base.userLevel.Find(x => x.level == U.level);
		return ul != null && ul.max_card_level > 0 ? ul.max_card_level : U.level;
	}

	/// <summary>
	/// The fight points of the player's story team (or the group's) as the client reckons them (its
	/// GameRuntimeData.GetFightPoint, which the main city shows): worked out by a copy of the game's
	/// assembly of its own (its statics hold this player's data and the tables, apart from any
	/// client in the process).
	/// </summary>
	public int FightPoint(GroupType group = GroupType.group_chuangguan)
	{
		return FightPoint(group, null);
	}

	/// <summary>
	/// The power of the player's heroes of that line-up, reckoned as the client reckons a line-up's.
	/// </summary>
	public int FightPoint(List<Lineup> line)
	{
		return FightPoint(GroupType.group_pvponline, line);
	}

	int FightPoint(GroupType group, List<Lineup> line)
	{
		lock (sGameLock)
		{
			if (sGame == null)
			{
				sGame = new AssemblyLoadContext("fight points").LoadFromAssemblyPath(typeof(GameRuntimeData).Assembly.Location);
				Type db = sGame.GetType("GameInfoDatabase");
				foreach (KeyValuePair<string, object> t in new Dictionary<string, object> { { "info", Tables.Base }, { "info_story", Tables.Story }, { "rewards", Tables.Reward }, { "gameinfoConfig", Tables.Config }, { "equip", Tables.Equip } })
					using (var ms = new MemoryStream(Http.Serialize(t.Value)))
						db.GetField(t.Key).SetValue(null, ProtoBuf.Serializer.NonGeneric.Deserialize(db.GetField(t.Key).FieldType, ms));
				// the skills' names come from the text table the server ships (the package's text_en)
				Type texts = sGame.GetType("edStr");
				object textTable = RuntimeHelpers.GetUninitializedObject(texts);
				texts.GetField("strdic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(textTable, new Dictionary<string, string>(Tables.Texts));
				texts.GetField("Inst").SetValue(null, textTable);
				object skills = sGame.GetType("SkillConfigInfo").GetMethod("Share").Invoke(null, null);
				if (Tables.SkillData.Length > 0)
					using (var br = new BinaryReader(new MemoryStream(Tables.SkillData)))
						skills.GetType().GetMethod("Deserialize", new[] { typeof(BinaryReader) }).Invoke(skills, new object[] { br });
			}
			Type rt = sGame.GetType("GameRuntimeData");
			object info = World.FromJson(World.Json(D), sGame.GetType("GameUserInfo"));
			if (line != null)
			{
				// the line-up as the real-time one, which group_pvponline reads
				object user = info.GetType().GetField("userInfo").GetValue(info);
				FieldInfo online = user.GetType().GetField("pvponlineline");
				online.SetValue(user, World.FromJson(World.Json(line), online.FieldType));
			}
			rt.GetField("gameUserInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, info);
			return (int)rt.GetMethod("GetFightPoint").Invoke(null, new[] { Enum.ToObject(sGame.GetType("GroupType"), (int)group), (object)true });
		}
	}

	static readonly object sGameLock = new object();
	static Assembly sGame;

	public LeadBoardUser BoardUser(int rank)
	{
		var u = new LeadBoardUser
		{
			user_id = U.id, name = U.nickname, level = U.level, vip = U.vip, head = U.head, rank = rank, area = Area,
			fight_point = U.fight_point = FightPoint(), story_star = Api.Stars(this), pvp_dan = U.pvp_dan,
		};
		Api.Guild g = Api.Guilds.Find(x => x.Info.id == U.sociaty_id);
		u.sociaty_name = g == null ? string.Empty : g.Info.name;
		foreach (Lineup l in U.storyline)
		{
			UserCardData c;
			if (D.userCard.TryGetValue(l.id, out c))
				u.cards.Add(new CardBaseInfo { id = c.id, card_id = c.card_id, level = c.level, color = c.color, upgrade = c.upgrade, position = l.position });
		}
		return u;
	}

	// ---- things owned ----

	public UserCardData AddCard(int cardId)
	{
		Card card = Tables.Base.card.Find(x => x.id == cardId);
		foreach (UserCardData have in D.userCard.Values)
			if (have.card_id == cardId)
			{
				AddCardScrap(cardId, card != null && card.scrap_num > 0 ? card.scrap_num : 10);
				return have;
			}
		var c = new UserCardData();
		c.id = NewId();
		c.card_id = cardId;
		c.user_id = U.id;
		c.level = 1;
		c.color = 1;
		c.upgrade = 1;
		c.skill_level_1 = 1;
		c.skill_level_2 = 1;
		c.skill_level_3 = 1;
		c.skill_level_4 = 1;
		// the awakening skills, one a star (the card's awaken_skill_id), the first one awake
		if (card != null && !string.IsNullOrEmpty(card.awaken_skill_id))
			foreach (string id in card.awaken_skill_id.Split(','))
				c.talent_skill.Add(int.Parse(id));
		c.awaken_skill_level = c.upgrade;
		D.userCard[c.id] = c;
		return c;
	}

	public UserCardData Card(long userCardId)
	{
		UserCardData c;
		if (!D.userCard.TryGetValue((int)userCardId, out c))
			throw new Refuse("no such hero");
		return c;
	}

	public UserCardData FindCard(int cardId)
	{
		foreach (UserCardData c in D.userCard.Values)
			if (c.card_id == cardId)
				return c;
		return null;
	}

	public Card CardInfo(int cardId)
	{
		Card card = Tables.Base.card.Find(x => x.id == cardId);
		if (card == null)
			throw new Refuse("no such hero");
		return card;
	}

	public int CardScrapCount(int cardId)
	{
		foreach (UserCardScrapData s in D.userCardScrap.Values)
			if (s.card_id == cardId)
				return s.number;
		return 0;
	}

	public void AddCardScrap(int cardId, int num)
	{
		foreach (UserCardScrapData s in D.userCardScrap.Values)
			if (s.card_id == cardId)
			{
				s.number += num;
				if (s.number <= 0)
					D.userCardScrap.Remove(s.id);
				return;
			}
		if (num <= 0)
			return;
		var scrap = new UserCardScrapData();
		scrap.id = NewId();
		scrap.card_id = cardId;
		scrap.number = num;
		scrap.user_id = (int)U.id;
		D.userCardScrap[scrap.id] = scrap;
	}

	public int ItemCount(int itemId)
	{
		UserItem i;
		return D.userItem.TryGetValue(itemId, out i) ? i.number : 0;
	}

	/// <summary>
	/// Items are kept by item id; a count that reaches 0 stays at 0, as the client reads it (its
	/// lists skip such entries, and a box holding the item sees it run out).
	/// </summary>
	public void AddItem(int itemId, int num)
	{
		UserItem i;
		if (!D.userItem.TryGetValue(itemId, out i))
		{
			if (num <= 0)
				return;
			D.userItem[itemId] = i = new UserItem { item_id = itemId };
		}
		i.number = Math.Max(0, i.number + num);
	}

	public void UseItems(int itemId, int num)
	{
		if (num <= 0)
			return;
		if (ItemCount(itemId) < num)
			throw new Refuse("not enough items");
		AddItem(itemId, -num);
	}

	/// <summary>
	/// Pays with the item when the player has it, else with gems.
	/// </summary>
	public void UseItemsOrGem(int itemId, int num, int gem)
	{
		if (ItemCount(itemId) >= num)
			UseItems(itemId, num);
		else
			Pay(0, gem);
	}

	public int RuneCount(int runeId)
	{
		UserRune r;
		return D.userRune.TryGetValue(runeId, out r) ? r.number : 0;
	}

	public void AddRune(int runeId, int num)
	{
		UserRune r;
		if (!D.userRune.TryGetValue(runeId, out r))
			D.userRune[runeId] = r = new UserRune { item_id = runeId };
		r.number += num;
		if (r.number <= 0)
			D.userRune.Remove(runeId);
	}

	public int JewelCount(int jewelId)
	{
		UserJewel j;
		return D.userJewel.TryGetValue(jewelId, out j) ? j.number : 0;
	}

	public void AddJewel(int jewelId, int num)
	{
		UserJewel j;
		if (!D.userJewel.TryGetValue(jewelId, out j))
			D.userJewel[jewelId] = j = new UserJewel { item_id = jewelId };
		j.number += num;
		if (j.number <= 0)
			D.userJewel.Remove(jewelId);
	}

	public UserEquipData AddEquip(int equipId)
	{
		var e = new UserEquipData();
		e.id = NewId();
		e.equip_id = equipId;
		e.user_id = (int)U.id;
		Api.NewEquip(e);
		D.userEquip[e.id] = e;
		// the collection's equipment album counts what was ever gained (StateConstellationField.CaculateComplete)
		D.userEquipPokedex[equipId] = new UserEquipPokedex { equip_id = equipId };
		return e;
	}

	public UserEquipData Equip(long userEquipId)
	{
		UserEquipData e;
		if (!D.userEquip.TryGetValue((int)userEquipId, out e))
			throw new Refuse("no such equipment");
		return e;
	}

	public Equip EquipInfo(int equipId)
	{
		Equip e = Tables.Equip.equip.Find(x => x.id == equipId);
		if (e == null)
			throw new Refuse("no such equipment");
		return e;
	}

	public List<UserEquipData> EquipsOf(int userCardId)
	{
		var list = new List<UserEquipData>();
		foreach (UserEquipData e in D.userEquip.Values)
			if (e.u_card_id == userCardId)
				list.Add(e);
		return list;
	}

	/// <summary>
	/// The equipment of a colour in the bag (worn by nobody).
	/// </summary>
	public List<UserEquipData> FreeEquips(int color)
	{
		var list = new List<UserEquipData>();
		foreach (UserEquipData e in D.userEquip.Values)
		{
			Equip info = Tables.Equip.equip.Find(x => x.id == e.equip_id);
			if (e.u_card_id == 0 && info != null && info.color == color)
				list.Add(e);
		}
		return list;
	}

	public void RemoveEquip(UserEquipData e)
	{
		UserCardData hero;
		if (e.u_card_id > 0 && D.userCard.TryGetValue(e.u_card_id, out hero))
		{
			if (hero.equip_1 == e.id) hero.equip_1 = 0;
			if (hero.equip_2 == e.id) hero.equip_2 = 0;
			if (hero.equip_3 == e.id) hero.equip_3 = 0;
			if (hero.equip_4 == e.id) hero.equip_4 = 0;
			if (hero.equip_5 == e.id) hero.equip_5 = 0;
			if (hero.equip_6 == e.id) hero.equip_6 = 0;
		}
		D.userEquip.Remove(e.id);
		foreach (UserEquipWashing w in new List<UserEquipWashing>(D.userEquipWashing.Values))
			if (w.u_equip_id == e.id)
				D.userEquipWashing.Remove(w.id);
	}

	public UserEquipWashing Washing(UserEquipData e)
	{
		foreach (UserEquipWashing w in D.userEquipWashing.Values)
			if (w.u_equip_id == e.id)
				return w;
		var made = new UserEquipWashing { id = NewId(), u_equip_id = e.id, equip_id = e.equip_id, user_id = U.id, u_card_id = e.u_card_id };
		D.userEquipWashing[made.id] = made;
		return made;
	}

	public UserEquipGoods Goods(int id)
	{
		UserEquipGoods g;
		if (!D.userEquipGoods.TryGetValue(id, out g))
			throw new Refuse("no such treasure");
		return g;
	}

	public int EquipScrapCount(int equipId)
	{
		foreach (UserEquipScrap s in D.userEquipScrap.Values)
			if (s.equip_id == equipId)
				return s.number;
		return 0;
	}

	public void AddEquipScrap(int equipId, int num)
	{
		foreach (UserEquipScrap s in D.userEquipScrap.Values)
			if (s.equip_id == equipId)
			{
				s.number += num;
				if (s.number <= 0)
					D.userEquipScrap.Remove(s.id);
				return;
			}
		if (num <= 0)
			return;
		var scrap = new UserEquipScrap();
		scrap.id = NewId();
		scrap.equip_id = equipId;
		scrap.number = num;
		D.userEquipScrap[scrap.id] = scrap;
	}

	// ---- rewards ----

	public void Give(RandReward r)
	{
		foreach (RandRewardDetail d in RewardUtils.Convert(r))
			Give(d);
	}

	public void Give(List<RandRewardDetail> details)
	{
		foreach (RandRewardDetail d in details)
			Give(d);
	}

	public void Give(RandRewardDetail d)
	{
		Give((RewardType)d.type, (int)d.object_id, d.object_num);
	}

	public void Give(RewardType type, int id, int num)
	{
		switch (type)
		{
			case RewardType.Gold: U.money += num; break;
			case RewardType.Gem: U.gem += num; break;
			case RewardType.Exp:
			case RewardType.UserExp: AddExp(num); break;
			case RewardType.ActionPoint: AP += num; break;
			case RewardType.ArenaCoin: U.stardust += num; break;
			case RewardType.ChallengeCoin: U.challenge_coin += num; break;
			case RewardType.MedalCoin: U.medal += num; break;
			case RewardType.MagicStone: U.magic_stone += num; break;
			case RewardType.UnionConstruct: U.sociaty_construct += num; break;
			case RewardType.DragonRuby: U.dragon_coin += num; break;
			case RewardType.Capacity: U.equip_bag_add += num; break;
			case RewardType.Item:
			case RewardType.SceneItem: AddItem(id, num); break;
			case RewardType.Card:
				for (int i = 0; i < Math.Max(1, num); i++)
					AddCard(id);
				break;
			case RewardType.CardPart: AddCardScrap(id, num); break;
			case RewardType.Equip:
				for (int i = 0; i < Math.Max(1, num); i++)
					AddEquip(id);
				break;
			case RewardType.EquipPart: AddEquipScrap(id, num); break;
			case RewardType.Rune: AddRune(id, num); break;
			case RewardType.EquipJewel: AddJewel(id, num); break;
			case RewardType.EquipGoods:
				for (int i = 0; i < Math.Max(1, num); i++)
				{
					var g = new UserEquipGoods { id = NewId(), equip_goods_id = id, level = 1 };
					Api.GoodsStats(g);
					D.userEquipGoods[g.id] = g;
				}
				break;
			case RewardType.RandomPack: Give(RewardDetails(id)); break;
		}
	}

	/// <summary>
	/// The entries of a reward pack of the reward table.
	/// </summary>
	public static List<RandRewardDetail> RewardDetails(int rewardId)
	{
		List<RandRewardDetail> list = Tables.Reward.randRewardDetail.FindAll(d => d.reward_id == rewardId);
		list.Sort((x, y) => x.id.CompareTo(y.id));
		return list;
	}

	public static RandReward Reward(int rewardId)
	{
		return RewardUtils.Convert(RewardDetails(rewardId));
	}
}
