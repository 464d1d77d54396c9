using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One of the player's heroes: the server's record (UserCard) and what the client works out from
/// it and the game tables: its stats from each source, fight points, and what can be improved.
/// </summary>
[ProtoBuf.ProtoContract]
public class UserCardData : UserCard
{
	// Stat sources; get_* take a mask of them (511 is all, 1 the hero's own base).
	public const int SourceBase = 1;
	public const int SourceAdvance = 2;
	public const int SourceEquip = 4;
	public const int SourceRelation = 8;
	public const int SourceTitle = 16;
	public const int SourceTeam = 32;
	public const int SourceGoods = 64;
	public const int SourceGuild = 128;
	public const int SourceSkill = 256;
	public const int SourceAll = 511;

	/// <summary>
	/// Where the hero stands in the team being arranged.
	/// </summary>
	public TeamState teamState = TeamState.Other;

	/// <summary>
	/// A hero the player does not own, built from the card table to show it.
	/// </summary>
	public bool isFakeData;

	/// <summary>
	/// Bonus of the formation slot the hero stands in.
	/// </summary>
	public CardAttributes TeamDatum = new CardAttributes();

	private readonly CardAttributes mTitleAttr = new CardAttributes();
	private Card mCard;
	private CardEquips mCardEquips;
	private CardSkillsAttr mSkillsAttr;
	private int mCachedFightPoint = -1;
	private int mServantFightPointCache = -1;

	public UserCardData()
	{
	}

	public long userid
	{
		get { return user_id; }
		set { user_id = value; }
	}

	/// <summary>
	/// The hero's card in the card table (an empty card when the id is unknown).
	/// </summary>
	public Card Card
	{
		get
		{
			if (mCard == null || mCard.id != card_id)
			{
				mCard = GameInfoDatabase.FindCard(card_id);
				if (mCard == null)
				{
					mCard = new Card();
				}
			}
			return mCard;
		}
	}

	public CardEquips CardEquips
	{
		get
		{
			if (mCardEquips == null)
			{
				mCardEquips = new CardEquips(this);
			}
			return mCardEquips;
		}
	}

	private CardSkillsAttr SkillsAttr
	{
		get
		{
			if (mSkillsAttr == null)
			{
				mSkillsAttr = new CardSkillsAttr(this);
			}
			return mSkillsAttr;
		}
	}

	/// <summary>
	/// Talent (awaken) skills of the hero, by awaken level.
	/// </summary>
	public int[] talents
	{
		get { return talent_skill != null ? talent_skill.ToArray() : new int[0]; }
	}

	/// <summary>
	/// Rarity rank of the card (C, B, A, S ... SSR) for sorting: higher is rarer.
	/// </summary>
	public int CardGrowth
	{
		get
		{
			string growth = Card.growth ?? string.Empty;
			int rank = growth.Length * 10;
			if (growth.StartsWith("S"))
			{
				rank += 5;
			}
			if (growth.EndsWith("R"))
			{
				rank += 3;
			}
			return rank;
		}
	}

	/// <summary>
	/// Makes this a stand-in for a hero the player does not own: level 1, first colour and star.
	/// </summary>
	public void MakeFakeData(Card card)
	{
		isFakeData = true;
		mCard = card;
		card_id = card.id;
		level = 1;
		color = 1;
		upgrade = 1;
		skill_level_1 = 1;
		skill_level_2 = 1;
		skill_level_3 = 1;
		skill_level_4 = 1;
		awaken_skill_level = 1;
	}

	/// <summary>
	/// Copies the server's record of a hero (another UserCardData keeps its fake flag too).
	/// </summary>
	public void CopyFrom(UserCard uc)
	{
		id = uc.id;
		user_id = uc.user_id;
		card_id = uc.card_id;
		level = uc.level;
		exp = uc.exp;
		color = uc.color;
		upgrade = uc.upgrade;
		position = uc.position;
		goods = uc.goods;
		equip_1 = uc.equip_1;
		equip_2 = uc.equip_2;
		equip_3 = uc.equip_3;
		equip_4 = uc.equip_4;
		equip_5 = uc.equip_5;
		equip_6 = uc.equip_6;
		skill_level_1 = uc.skill_level_1;
		skill_level_2 = uc.skill_level_2;
		skill_level_3 = uc.skill_level_3;
		skill_level_4 = uc.skill_level_4;
		awaken_skill_level = uc.awaken_skill_level;
		talent_skill = new List<int>(uc.talent_skill ?? new List<int>());
		rune_1 = uc.rune_1;
		rune_2 = uc.rune_2;
		rune_3 = uc.rune_3;
		rune_4 = uc.rune_4;
		last_jx_time = uc.last_jx_time;
		UserCardData other = uc as UserCardData;
		if (other != null)
		{
			isFakeData = other.isFakeData;
			teamState = other.teamState;
		}
		ClearCaches();
	}

	/// <summary>
	/// Takes the summary of another player's hero (arena line-ups): id, card, level, colour, star
	/// and position; the rest stays as a fresh record has it.
	/// </summary>
	public void CopyFrom(CardBaseInfo info)
	{
		id = info.id;
		card_id = info.card_id;
		level = info.level;
		color = info.color;
		upgrade = info.upgrade;
		position = info.position;
		ClearCaches();
	}

	private void ClearCaches()
	{
		mCardEquips = null;
		mSkillsAttr = null;
		mCachedFightPoint = -1;
		mServantFightPointCache = -1;
	}

	public string GetModel()
	{
		return Card.model;
	}

	public static string GetRaceString(int race)
	{
		return GameConfig.RaceName(race);
	}

	/// <summary>
	/// True when the card is one of the relation's members.
	/// </summary>
	public static bool cardidinconditions(long cardId, Relation relation)
	{
		return relation.condition1 == cardId || relation.condition2 == cardId || relation.condition3 == cardId || relation.condition4 == cardId;
	}

	/// <summary>
	/// The short name of the hero's colour, shown after its name.
	/// </summary>
	public string ColorPlusString()
	{
		return GameConfig.GetShortColorString(color);
	}

	#region stats

	/// <summary>
	/// The hero's stats from the sources in mask; the five rates scale the equipment, relation,
	/// title, team and guild parts.
	/// </summary>
	private CardAttributes GetAttributes(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes total = new CardAttributes();
		if ((mask & SourceBase) != 0)
		{
			GrewCard grew = new GrewCard(card_id, upgrade, level - 1);
			Card card = Card;
			total.physical_atk += grew.physical_atk;
			total.magic_atk += grew.magic_atk;
			total.physical_def += grew.physical_def;
			total.magic_def += grew.magic_def;
			total.life += grew.life;
			total.crit += card.crit;
			total.crit_hurt += card.crit_hurt;
			total.dodge += card.dodge;
			total.block += card.block;
			total.tough += card.tough;
			total.life_recover += card.life_recover;
			total.suck_level += card.suck_level;
			total.attack_speed += card.attack_speed;
			total.hit_level += card.hit_rate;
			total.phy_pen += card.phy_pen;
			total.spell_pen += card.spell_pen;
		}
		if ((mask & SourceAdvance) != 0)
		{
			total.physical_atk += attack_add;
			total.magic_atk += magic_attack_add;
			total.physical_def += defense_add;
			total.magic_def += magic_defense_add;
			total.life += life_add;
			total.crit += crit_add;
			total.crit_hurt += crit_hurt_add;
			total.dodge += dodge_add;
			total.block += block_add;
			total.tough += tough_add;
			total.life_recover += life_recover_add;
			total.suck_level += suck_level_add;
		}
		if ((mask & SourceEquip) != 0 && !isFakeData)
		{
			AddScaled(total, CardEquips.EquipAttributes, equipRate);
		}
		if ((mask & SourceRelation) != 0 && !isFakeData)
		{
			AddScaled(total, SkillsAttr.GetRelationAttr(), relationRate);
		}
		if ((mask & SourceTitle) != 0)
		{
			AddScaled(total, mTitleAttr, titleRate);
		}
		if ((mask & SourceTeam) != 0)
		{
			AddScaled(total, TeamDatum, teamRate);
		}
		if ((mask & SourceGoods) != 0 && !isFakeData)
		{
			total.Add(GetGoodsAttr());
		}
		if ((mask & SourceGuild) != 0 && !isFakeData)
		{
			AddScaled(total, SkillsAttr.GetGongHuiAttr(), guildRate);
		}
		if ((mask & SourceSkill) != 0 && !isFakeData)
		{
			total.Add(SkillsAttr.GetSkill4Attr());
			total.Add(SkillsAttr.GetAwakenSkillAttr());
		}
		return total;
	}

	private static void AddScaled(CardAttributes total, CardAttributes part, float rate)
	{
		if (part == null)
		{
			return;
		}
		if (rate == 1f)
		{
			total.Add(part);
			return;
		}
		foreach (string name in CardAttributes.CardAttributeNames)
		{
			total.Add(name, part.GetValue(name) * rate);
		}
	}

	/// <summary>
	/// The worn equipment goods' bonus (attr_value in units of 10000 for rates).
	/// </summary>
	private CardAttributes GetGoodsAttr()
	{
		CardAttributes attr = new CardAttributes();
		if (goods <= 0 || GameRuntimeData.GameUserInfo == null)
		{
			return attr;
		}
		UserEquipGoods userGoods = GameRuntimeData.FindUserGoodsById(goods);
		if (userGoods != null && !string.IsNullOrEmpty(userGoods.attr_name))
		{
			float value = userGoods.attr_name.EndsWith("_rate") ? userGoods.attr_value / 10000f : userGoods.attr_value;
			attr.Add(userGoods.attr_name, value);
		}
		return attr;
	}

	private static int Primary(float value, float rate)
	{
		return (int)(value * (1f + rate));
	}

	public int get_physical_atk(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes a = GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate);
		return Primary(a.physical_atk, a.physical_atk_rate);
	}

	public int get_magic_atk(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes a = GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate);
		return Primary(a.magic_atk, a.magic_atk_rate);
	}

	public int get_physical_def(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes a = GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate);
		return Primary(a.physical_def, a.physical_def_rate);
	}

	public int get_magic_def(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes a = GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate);
		return Primary(a.magic_def, a.magic_def_rate);
	}

	public int get_life(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		CardAttributes a = GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate);
		return Primary(a.life, a.life_rate);
	}

	public int get_crit(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).crit;
	}

	public int get_crit_hurt(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).crit_hurt;
	}

	public int get_dodge(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).dodge;
	}

	public int get_block(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).block;
	}

	public int get_tough(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).tough;
	}

	public int get_life_recover(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).life_recover;
	}

	public int get_suck_level(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).suck_level;
	}

	public int get_hit_rate(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).hit_level;
	}

	public int get_phy_pen(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).phy_pen;
	}

	public int get_spell_pen(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).spell_pen;
	}

	/// <summary>
	/// Attack speed in its stored units (5000 is normal speed).
	/// </summary>
	public int get_attack_speed_level(int mask, float equipRate, float relationRate, float titleRate, float teamRate, float guildRate)
	{
		return (int)GetAttributes(mask, equipRate, relationRate, titleRate, teamRate, guildRate).attack_speed;
	}

	/// <summary>
	/// Attack speed as shown: percent of normal speed.
	/// </summary>
	public int GetAttackSpeed(int speedLevel)
	{
		return speedLevel * 100 / 5000;
	}

	public int attack_speed_level
	{
		get { return get_attack_speed_level(SourceAll, 1f, 1f, 1f, 1f, 1f); }
	}

	// Totals from every source.
	public int physical_atk { get { return get_physical_atk(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int magic_atk { get { return get_magic_atk(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int physical_def { get { return get_physical_def(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int magic_def { get { return get_magic_def(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int life { get { return get_life(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int crit { get { return get_crit(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int crit_hurt { get { return get_crit_hurt(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int dodge { get { return get_dodge(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int block { get { return get_block(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int tough { get { return get_tough(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int life_recover { get { return get_life_recover(SourceAll, 1f, 1f, 1f, 1f, 1f); } }
	public int suck_level { get { return get_suck_level(SourceAll, 1f, 1f, 1f, 1f, 1f); } }

	private CardAdvance Advance
	{
		get { return GameInfoDatabase.FindCardAdvance(card_id, color); }
	}

	// Bonus of the hero's colour (the card's advance table).
	public float attack_add { get { return Advance.attack_add; } }
	public float magic_attack_add { get { return Advance.magic_attack_add; } }
	public float defense_add { get { return Advance.defense_add; } }
	public float magic_defense_add { get { return Advance.magic_defense_add; } }
	public float life_add { get { return Advance.life_add; } }
	public float crit_add { get { return Advance.crit_add; } }
	public float crit_hurt_add { get { return Advance.crit_hurt_add; } }
	public float dodge_add { get { return Advance.dodge_add; } }
	public float block_add { get { return Advance.block_add; } }
	public float tough_add { get { return Advance.tough_add; } }
	public float life_recover_add { get { return Advance.life_recover_add; } }
	public float suck_level_add { get { return Advance.suck_level_add; } }

	/// <summary>
	/// Adds a title's bonus to one stat (see ClearTitleAddData).
	/// </summary>
	public void UpdateTitleAddData(string attr, int value)
	{
		if (string.IsNullOrEmpty(attr) || value == 0)
		{
			return;
		}
		mTitleAttr.Add(attr, attr.EndsWith("_rate") ? value / 10000f : value);
		mCachedFightPoint = -1;
	}

	public void ClearTitleAddData()
	{
		mTitleAttr.Clear();
		mCachedFightPoint = -1;
	}

	/// <summary>
	/// The hero stands in a formation slot with this bonus.
	/// </summary>
	public void UpdateTeamData(PVPFormationSetup.TeamProp prop)
	{
		TeamDatum.Clear();
		if (!string.IsNullOrEmpty(prop.propName))
		{
			TeamDatum.Add(prop.propName, prop.propName.EndsWith("_rate") ? prop.propValue / 10000f : prop.propValue);
		}
		mCachedFightPoint = -1;
	}

	/// <summary>
	/// Relations may have changed (heroes or relation levels gained): they are worked out again.
	/// </summary>
	public void UpdateRelationEffectInfo()
	{
		mSkillsAttr = null;
		mCachedFightPoint = -1;
	}

	#endregion

	#region fight points

	private int SkillPoints()
	{
		return (skill_level_1 + skill_level_2 + skill_level_3 + skill_level_4 + awaken_skill_level) * 20;
	}

	private int StatsFightPoint(int mask)
	{
		return EquipData.FightPoint(GetAttributes(mask, 1f, 1f, 1f, 1f, 1f));
	}

	private int TotalFightPoint(int mask)
	{
		return StatsFightPoint(mask) + SkillPoints() + CardEquips.ExtentFightPoint;
	}

	public int BaseFightPoint
	{
		get { return StatsFightPoint(SourceBase | SourceAdvance | SourceTitle | SourceTeam | SourceGoods); }
	}

	public int EquipFightPoint
	{
		get
		{
			int without = BaseFightPoint;
			int with = StatsFightPoint(SourceBase | SourceAdvance | SourceTitle | SourceTeam | SourceGoods | SourceEquip);
			return with - without + CardEquips.ExtentFightPoint;
		}
	}

	public int RelationFightPoint
	{
		get { return EquipData.FightPoint(SkillsAttr.GetRelationAttr()); }
	}

	public int GongHuiFightPoint
	{
		get { return EquipData.FightPoint(SkillsAttr.GetGongHuiAttr()); }
	}

	public int SkillFightPoint
	{
		get
		{
			CardAttributes a = new CardAttributes();
			a.Add(SkillsAttr.GetSkill4Attr());
			a.Add(SkillsAttr.GetAwakenSkillAttr());
			return EquipData.FightPoint(a) + SkillPoints();
		}
	}

	/// <summary>
	/// Fight points from every source; also kept as CachedFightPoint.
	/// </summary>
	public int FightPoint
	{
		get
		{
			mCachedFightPoint = TotalFightPoint(SourceAll);
			return mCachedFightPoint;
		}
	}

	public int CachedFightPoint
	{
		get { return mCachedFightPoint < 0 ? FightPoint : mCachedFightPoint; }
	}

	/// <summary>
	/// Fight points without the formation slot's bonus.
	/// </summary>
	public int FightPointNoTeam
	{
		get { return TotalFightPoint(SourceAll & ~SourceTeam); }
	}

	/// <summary>
	/// Fight points the hero adds as a substitute: those of its support skills' bonus.
	/// </summary>
	public int ServantFightPoint
	{
		get
		{
			mServantFightPointCache = EquipData.FightPoint(SkillsAttr.GetTotalServantSkillAttr());
			return mServantFightPointCache;
		}
	}

	public int ServantFightPointCache
	{
		get { return mServantFightPointCache < 0 ? ServantFightPoint : mServantFightPointCache; }
	}

	#endregion

	#region skills

	/// <summary>
	/// Skill of a slot (1 to 4).
	/// </summary>
	public int GetSkillIdByIndex(int index)
	{
		switch (index)
		{
			case 1: return Card.skill_id_1;
			case 2: return Card.skill_id_2;
			case 3: return Card.skill_id_3;
			case 4: return Card.skill_id_4;
		}
		return 0;
	}

	public int GetSkillLevelByIndex(int index)
	{
		switch (index)
		{
			case 1: return skill_level_1;
			case 2: return skill_level_2;
			case 3: return skill_level_3;
			case 4: return skill_level_4;
		}
		return 0;
	}

	/// <summary>
	/// Levels the hero's equipment adds to a skill.
	/// </summary>
	public int GetSkillLevelAddon(int skillId)
	{
		int add = 0;
		foreach (UserEquipData ue in GetAllEquips())
		{
			if (ue.special_sid == skillId)
			{
				add += ue.special_slv;
			}
		}
		return add;
	}

	/// <summary>
	/// A skill can be raised when its slot is open at the hero's colour, it is below the hero's
	/// level, and the gold and books are there; tips says why not.
	/// </summary>
	public bool CanSkillUpgrade(int index, out string tips)
	{
		tips = string.Empty;
		if (isFakeData)
		{
			return false;
		}
		if (!GameInfoDatabase.IsSkillUnlock(index, color))
		{
			tips = string.Format(MLString.Skill_UnlockTip, GameConfig.GetColorString(GameConfig.GetQualityOfSkillUnlock(index)));
			return false;
		}
		int skillId = GetSkillIdByIndex(index);
		int skillLevel = GetSkillLevelByIndex(index);
		if (skillId <= 0 || skillLevel >= level)
		{
			return false;
		}
		SkillLevel cost = GameInfoDatabase.FindSkillUpgradeCost(skillId, skillLevel + 1);
		if (cost == null)
		{
			return false;
		}
		if (GameRuntimeData.userinfo.money < cost.gold)
		{
			tips = MLString.Text_JinBiBuZu;
			return false;
		}
		if (cost.item_id > 0 && GameRuntimeData.GetItemCount(cost.item_id) < cost.item_num)
		{
			tips = MLString.itemIsNotEnough_1;
			return false;
		}
		return true;
	}

	public bool CanAnySkillUpgrade()
	{
		string tips;
		for (int i = 1; i <= 4; i++)
		{
			if (CanSkillUpgrade(i, out tips))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Support skill of a slot (0 to 2).
	/// </summary>
	public int GetSupportSkillId(int index)
	{
		switch (index)
		{
			case 0: return Card.support_skill_id;
			case 1: return Card.support_skill_id_2;
			case 2: return Card.support_skill_id_3;
		}
		return 0;
	}

	/// <summary>
	/// A support skill slot opens at a star grade (baseConfig.unlock_support_skill_upgrade).
	/// </summary>
	public bool SupportSkillUnlock(int index)
	{
		return GetSupportSkillId(index) > 0 && upgrade >= GameConfig.GetSupportSkillUnlockGrade(index);
	}

	/// <summary>
	/// The first stat a support skill gives, with its name and amount.
	/// </summary>
	public void GetServantSkill1AttrString(int index, ref string attrName, ref float attrValue)
	{
		int skillId = GetSupportSkillId(index);
		if (skillId <= 0)
		{
			return;
		}
		CardAttributes attr = SkillsAttr.GetServantSkillAttr(skillId);
		foreach (string name in CardAttributes.CardAttributeNames)
		{
			float value = attr.GetValue(name);
			if (value != 0f)
			{
				attrName = EquipData.GetPropertyDesc(name);
				attrValue = name.EndsWith("_rate") ? value * 100f : value;
				return;
			}
		}
	}

	#endregion

	#region equipment

	public EquipData GetEquip(int slot)
	{
		return EquipData.FindEquipped(this, slot);
	}

	public List<UserEquipData> GetAllEquips()
	{
		return GameRuntimeData.FindUserEquipForCard(id);
	}

	public List<UserEquipData> GetEquipmentsInCard()
	{
		return GetAllEquips();
	}

	public bool HasAnyBetterEquip()
	{
		for (int slot = 1; slot <= 6; slot++)
		{
			if (EquipData.HasBetterEquip(this, slot) != null)
			{
				return true;
			}
		}
		return false;
	}

	public bool HasAnyEquipCanUpgrade()
	{
		return GetAllEquips().Exists(EquipData.CanStrengthUpgrade);
	}

	public bool HasAnyEquipCanStarUp()
	{
		return GetAllEquips().Exists(ue => ue.CanStarUp());
	}

	/// <summary>
	/// A worn equipment has an empty jewel slot and a jewel of its kind is in the bag.
	/// </summary>
	public bool HasAnyEquipCanInlay()
	{
		foreach (UserEquipData ue in GetAllEquips())
		{
			if (ue.Equip == null || (ue.jewel_1 > 0 && ue.jewel_2 > 0 && ue.jewel_3 > 0 && ue.jewel_4 > 0))
			{
				continue;
			}
			foreach (UserJewel jewel in GameRuntimeData.GameUserInfo.userJewel.Values)
			{
				EquipJewel config = GameInfoDatabase.FindJewel(jewel.item_id);
				if (jewel.number > 0 && config != null && StateEquipEnchase.Contains(config.site, ue.Equip.site) && config.level <= ue.strengthen)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// An inlaid jewel can be raised: the bag holds another jewel like it.
	/// </summary>
	public bool HasAnyGemCanUpgrade()
	{
		foreach (UserEquipData ue in GetAllEquips())
		{
			foreach (int jewelId in new int[] { ue.jewel_1, ue.jewel_2, ue.jewel_3, ue.jewel_4 })
			{
				if (jewelId <= 0)
				{
					continue;
				}
				foreach (UserJewel jewel in GameRuntimeData.GameUserInfo.userJewel.Values)
				{
					if (jewel.item_id == jewelId && jewel.number > 0)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	public bool EquipNeedHint()
	{
		return !isFakeData && (HasAnyBetterEquip() || HasAnyEquipCanUpgrade());
	}

	/// <summary>
	/// No goods worn and goods nobody wears are in the bag.
	/// </summary>
	public bool GoodsNeedHint()
	{
		if (isFakeData || goods > 0)
		{
			return false;
		}
		foreach (UserEquipGoods g in GameRuntimeData.GameUserInfo.userEquipGoods.Values)
		{
			if (g.card_id == 0)
			{
				return true;
			}
		}
		return false;
	}

	#endregion

	#region growth

	/// <summary>
	/// Exp items are in the bag and the hero is below the level cap of the player's level.
	/// </summary>
	public bool HaveExp()
	{
		if (isFakeData || level >= GameRuntimeData.GetCardMaxLevel(GameRuntimeData.userinfo.level))
		{
			return false;
		}
		foreach (UserItem item in GameRuntimeData.GameUserInfo.userItem.Values)
		{
			if (item.number <= 0)
			{
				continue;
			}
			Item config = GameInfoDatabase.FindItem(item.item_id);
			if (config != null && config.type == (int)ITEM_USE_TYPE.CARD_EXP_ITEM)
			{
				return true;
			}
		}
		return false;
	}

	private int ScrapCount()
	{
		UserCardScrap scrap = GameRuntimeData.FindUserScrapByCard(card_id);
		return scrap != null ? scrap.number : 0;
	}

	/// <summary>
	/// A hero not owned can be made when its fragments reach the card's need.
	/// </summary>
	public bool CanCompose()
	{
		return isFakeData && Card.scrap_num > 0 && ScrapCount() >= Card.scrap_num;
	}

	/// <summary>
	/// Another star: below the highest, fragments (or crystals for the rest) and gold enough.
	/// </summary>
	public bool CanUpgradeStar()
	{
		if (isFakeData || upgrade >= GameInfoDatabase.gameinfoConfig.baseConfig.biggest_card_star)
		{
			return false;
		}
		CardStarConfig config = GameInfoDatabase.FindStarConfig(upgrade);
		if (config == null)
		{
			return false;
		}
		return ScrapCount() + GameRuntimeData.userinfo.crystal >= config.need_scrap && GameRuntimeData.userinfo.money >= config.need_gold;
	}

	/// <summary>
	/// The hero has the last colour (no advance after it).
	/// </summary>
	public bool IsMaxQuality()
	{
		int next = color + 1;
		return GameInfoDatabase.info.cardAdvance.Find(x => x.card_id == card_id && x.color == next) == null;
	}

	private int GetRune(int site)
	{
		switch (site)
		{
			case 1: return rune_1;
			case 2: return rune_2;
			case 3: return rune_3;
			case 4: return rune_4;
		}
		return 0;
	}

	private CardColorGrowConfig[] RuneConfigs()
	{
		int index = color == (int)HERO_COLOR.BLACK_COLOR ? (int)HERO_COLOR.HAMMER_COLOR : color;
		return GameInfoDatabase.FindCardColorGrowArray(card_id, index);
	}

	public bool HasAllRunesActived()
	{
		return rune_1 > 0 && rune_2 > 0 && rune_3 > 0 && rune_4 > 0;
	}

	/// <summary>
	/// A rune slot of the colour is empty and its rune is in the bag.
	/// </summary>
	public bool CanAnyRuneActive()
	{
		if (isFakeData || IsMaxQuality())
		{
			return false;
		}
		CardColorGrowConfig[] configs = RuneConfigs();
		if (configs == null)
		{
			return false;
		}
		foreach (CardColorGrowConfig config in configs)
		{
			if (GetRune(config.site) == 0 && GameRuntimeData.FindUserRune(config.item_id) != null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Level the hero needs for its next colour: ten levels a colour above level 10.
	/// </summary>
	public int GetUpgradeLevel()
	{
		return GameConfig.GetCardLevelLimit(color);
	}

	public bool HasEnoughLevelForUpgrade()
	{
		return level >= GetUpgradeLevel();
	}

	/// <summary>
	/// Next colour now: all runes on, level and gold enough.
	/// </summary>
	public bool CanRuneUpgrade()
	{
		return !isFakeData && !IsMaxQuality() && HasAllRunesActived() && HasEnoughLevelForUpgrade()
			&& GameRuntimeData.userinfo.money >= GameInfoDatabase.FindRuneUpgradeGoldCost(color);
	}

	/// <summary>
	/// Something of the hero can be improved now.
	/// </summary>
	public bool NeedHint()
	{
		return !isFakeData && (HaveExp() || CanUpgradeStar() || CanAnySkillUpgrade() || CanAnyRuneActive() || CanRuneUpgrade());
	}

	#endregion
}
