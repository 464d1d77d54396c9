// Stand-in for the game server's player record: the player's data in the client's own model
// (GameUserInfo) plus the rules that change it (paying, rewards, experience, stamina).
using System;
using System.Collections.Generic;
using Card2pb;

public class Player
{
	public readonly Account Acc;
	public readonly int Area;
	public readonly GameUserInfo D = new GameUserInfo();
	Dictionary<string, string> mSent = new Dictionary<string, string>();
	int mNextId = 1;
	long mStaminaTime = World.Now;

	public const int StaminaSeconds = 360;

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
		u.id = acc.Uid;
		u.nickname = string.Empty;
		u.level = 1;
		u.money = 20000;
		u.gem = 500;
		AP = MaxStamina();
		u.head = string.Empty;
		u.update_http_offset_time = 10;
		u.formation_level = 1;
		u.equip_bag_add = 0;
		u.login_bonus_refresh_time = (World.Now + 86400 * 30).ToString();
		foreach (Tables.Start s in Tables.Data.start.items)
			AddItem(s.id, s.num);
		Tick();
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
			if (!now.ContainsKey(path) && path.Contains("."))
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

	public void AddCardScrap(int cardId, int num)
	{
		foreach (UserCardScrapData s in D.userCardScrap.Values)
			if (s.card_id == cardId)
			{
				s.number += num;
				return;
			}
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
	/// Items are kept by item id; a count that reaches 0 removes the entry.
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
		i.number += num;
		if (i.number <= 0)
			D.userItem.Remove(itemId);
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

	public UserEquipData AddEquip(int equipId)
	{
		var e = new UserEquipData();
		e.id = NewId();
		e.equip_id = equipId;
		e.user_id = (int)U.id;
		D.userEquip[e.id] = e;
		return e;
	}

	public UserEquipData Equip(long userEquipId)
	{
		UserEquipData e;
		if (!D.userEquip.TryGetValue((int)userEquipId, out e))
			throw new Refuse("no such equipment");
		return e;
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
			case RewardType.RandomPack: Give(GameInfoDatabaseReward(id)); break;
		}
	}

	/// <summary>
	/// The entries of a reward pack of the reward table.
	/// </summary>
	public static List<RandRewardDetail> GameInfoDatabaseReward(int rewardId)
	{
		List<RandRewardDetail> list = Tables.Reward.randRewardDetail.FindAll(d => d.reward_id == rewardId);
		list.Sort((x, y) => x.id.CompareTo(y.id));
		return list;
	}

	public static RandReward Reward(int rewardId)
	{
		return RewardUtils.Convert(GameInfoDatabaseReward(rewardId));
	}
}
