using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Card2pb;
using UnityEngine;

/// <summary>
/// An equipment as the equipment screens show it (config, the player's copy or fragments, list
/// item objects), and the rules around equipment: fight points, effects, strengthening, the bag.
/// </summary>
public class EquipData
{
	/// <summary>
	/// One effect of an equipment: a stat (filedname is the stat), a refined stat ("washing_"
	/// prefix) or a stat for one hero or race only ("s_" prefix, with cid or race).
	/// </summary>
	public class EquipEffect
	{
		public string name;
		public string filedname;
		public float effect;
		public long cid;
		public int race = -1;

		public string EffectToString()
		{
			string target = string.Empty;
			if (cid > 0)
			{
				Card card = GameInfoDatabase.FindCard(cid);
				if (card != null)
				{
					target = card.name() + " ";
				}
			}
			else if (race > 0)
			{
				target = GameConfig.RaceName(race) + " ";
			}
			if (filedname != null && (filedname.StartsWith("s_") || filedname.StartsWith("washing_")))
			{
				// refined bonuses are kept in hundredths of a percent (1234 = +12.3%)
				return target + name + " +" + Math.Round(effect / 100f, 1) + "%";
			}
			return target + name + " +" + (int)effect;
		}
	}

	// Bag: slots to start with, slots each expansion adds, gems of the first expansion.
	private const int BaseBagSize = 100;
	private const int BagSizePerAdd = 10;
	private const int BagAddCost = 50;

	// Stats an equipment carries, in the order they are listed.
	private static readonly string[] StatNames = new string[]
	{
		"physical_atk", "magic_atk", "physical_def", "magic_def", "life", "crit", "crit_hurt",
		"dodge", "block", "tough", "life_recover", "suck_level", "attack_speed"
	};

	public Equip equip;
	public UserEquipData userequip;
	public UserEquipScrap userequipscrap;
	public GameObject buttonObject;
	public GameObject mark;
	public GameObject hint;
	public string equipname = string.Empty;

	private UserCardData mOwner;
	private int mSlot;

	public EquipData()
	{
	}

	public EquipData(Equip equip, UserEquipData userequip)
	{
		this.equip = equip;
		this.userequip = userequip;
	}

	/// <summary>
	/// Fragments of an equipment.
	/// </summary>
	public EquipData(Equip equip, UserEquipScrap scrap, bool isScrap)
	{
		this.equip = equip;
		userequipscrap = isScrap ? scrap : null;
	}

	/// <summary>
	/// An equipment the player does not own (a preview of a combine result); strengthen is the
	/// strengthen level shown.
	/// </summary>
	public EquipData(Equip equip, int strengthen)
	{
		this.equip = equip;
		userequip = new UserEquipData(equip.id);
		userequip.strengthen = strengthen;
	}

	public EquipData(UserCardData owner, UserEquipData userequip)
	{
		mOwner = owner;
		this.userequip = userequip;
		equip = userequip != null ? userequip.Equip : null;
	}

	/// <summary>
	/// An equipment for a slot of a hero (the slot it is or would be worn in).
	/// </summary>
	public EquipData(UserCardData owner, UserEquipData userequip, int slot)
		: this(owner, userequip)
	{
		mSlot = slot;
	}

	public void ShowMark()
	{
		if (mark != null)
		{
			mark.SetActive(true);
		}
	}

	public void DisableMark()
	{
		if (mark != null)
		{
			mark.SetActive(false);
		}
	}

	public void ShowHint()
	{
		if (hint != null)
		{
			hint.SetActive(true);
		}
	}

	public bool IsEquiped()
	{
		return userequip != null && userequip.u_card_id > 0;
	}

	/// <summary>
	/// True when this equipment gives more fight points than current (or the slot is empty).
	/// </summary>
	public bool IsBetterEquip(UserCardData uc, UserEquipData current)
	{
		if (userequip == null || (uc != null && userequip.u_card_id == uc.id))
		{
			return false;
		}
		return current == null || FightPoint(userequip) > FightPoint(current);
	}

	/// <summary>
	/// The equipment's effects: its stats, then its refined or hero-bound stat. With special, a
	/// hero-bound stat is listed only for the hero it is for (any hero when uc is null).
	/// </summary>
	public List<EquipEffect> GetEffects(UserCardData uc = null, bool special = false)
	{
		List<EquipEffect> list = new List<EquipEffect>();
		foreach (string stat in StatNames)
		{
			float value = userequip != null ? GetFieldValue(userequip, stat) : (equip != null ? GetFieldValue(equip, stat) : 0f);
			if (value != 0f)
			{
				EquipEffect effect = new EquipEffect();
				effect.filedname = stat;
				effect.name = GetPropertyDesc(stat);
				effect.effect = value;
				list.Add(effect);
			}
		}
		if (userequip != null && !string.IsNullOrEmpty(userequip.special_key))
		{
			bool bound = userequip.special_cid > 0 || userequip.special_race > 0;
			if (!bound || !special || uc == null || userequip.IsMatch(uc))
			{
				EquipEffect effect = new EquipEffect();
				effect.filedname = (bound ? "s_" : "washing_") + userequip.special_key;
				effect.name = GetPropertyDesc(userequip.special_key);
				effect.effect = userequip.special_val;
				effect.cid = userequip.special_cid;
				effect.race = userequip.special_race > 0 ? userequip.special_race : -1;
				list.Add(effect);
			}
		}
		return list;
	}

	/// <summary>
	/// The effects as text, one a line; with a hero, a hero-bound stat only when it is for him.
	/// </summary>
	public string GetEffect(UserCardData uc = null)
	{
		StringBuilder sb = new StringBuilder();
		foreach (EquipEffect effect in GetEffects(uc, uc != null))
		{
			if (sb.Length > 0)
			{
				sb.Append('\n');
			}
			sb.Append(effect.EffectToString());
		}
		return sb.ToString();
	}

	/// <summary>
	/// The text of the equipment's hero-bound or refined effect, on a new line; empty without one.
	/// </summary>
	public string GetEquipEffect(RewardInfo rewardInfo)
	{
		StringBuilder sb = new StringBuilder();
		foreach (EquipEffect effect in GetEffects())
		{
			if (effect.filedname.StartsWith("s_") || effect.filedname.StartsWith("washing_"))
			{
				sb.Append('\n').Append(effect.EffectToString());
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// Display name of a stat (or jewel property).
	/// </summary>
	public static string GetPropertyDesc(string name)
	{
		switch (name)
		{
			case "physical_atk": case "physical_atk_rate": return MLString.wuatttextlong;
			case "magic_atk": case "magic_atk_rate": return MLString.faatttextlong;
			case "physical_def": case "physical_def_rate": return MLString.hujiatextlong;
			case "magic_def": case "magic_def_rate": return MLString.fakangtextlong;
			case "life": case "life_rate": return MLString.lifetextlong;
			case "crit": return MLString.Text00569;
			case "crit_hurt": return MLString.Text00570;
			case "attack_speed": return MLString.Text00571;
			case "dodge": return MLString.Text00572;
			case "block": return MLString.Text00573;
			case "tough": return MLString.Text00574;
			case "life_recover": return MLString.Text00575;
			case "suck_level": return MLString.XiXue;
			case "hit_level": return MLString.MingZhong;
			case "phy_pen": return MLString.WuChuan;
			case "spell_pen": return MLString.FaChuan;
		}
		return name ?? string.Empty;
	}

	/// <summary>
	/// Fight points of a set of stats: attacks count fully, defences half, life a fifth, the other
	/// stats a tenth.
	/// </summary>
	public static int FightPoint(CardAttributes a)
	{
		float fp = a.physical_atk + a.magic_atk + (a.physical_def + a.magic_def) * 0.5f + a.life * 0.2f
			+ (a.crit + a.crit_hurt + a.dodge + a.block + a.tough + a.life_recover + a.suck_level + a.attack_speed
			+ a.hit_level + a.spell_pen + a.phy_pen) * 0.1f;
		return (int)fp;
	}

	public static int FightPoint(UserEquipData userEquip)
	{
		if (userEquip == null)
		{
			return 0;
		}
		CardAttributes a = new CardAttributes();
		a.Add(userEquip);
		return FightPoint(a);
	}

	public static int FightPoint(Equip equip)
	{
		if (equip == null)
		{
			return 0;
		}
		CardAttributes a = new CardAttributes();
		foreach (string stat in StatNames)
		{
			a.Add(stat, GetFieldValue(equip, stat));
		}
		return FightPoint(a);
	}

	/// <summary>
	/// Fight points of equipment goods: its own stats at its level (the attacks, defences and life
	/// the goods screens list) and its level's bonus (attr_value in units of 10000 of the stat
	/// named by attr_name) taken on a level-1 hero's base of 1000.
	/// </summary>
	public static int FightPoint(UserEquipGoods goods, string attrName, int attrValue)
	{
		if (goods == null)
		{
			return 0;
		}
		CardAttributes a = new CardAttributes();
		a.physical_atk = goods.physical_atk;
		a.magic_atk = goods.magic_atk;
		a.physical_def = goods.physical_def;
		a.magic_def = goods.magic_def;
		a.life = goods.life;
		if (!string.IsNullOrEmpty(attrName))
		{
			a.Add(attrName.Replace("_rate", string.Empty), attrValue * 1000f / 10000f);
		}
		return FightPoint(a);
	}

	/// <summary>
	/// Fight points of a goods template: its level-1 stats and its bonus, as a copy's above.
	/// </summary>
	public static int FightPoint(EquipGoods goods)
	{
		if (goods == null)
		{
			return 0;
		}
		CardAttributes a = new CardAttributes();
		a.physical_atk = goods.physical_atk;
		a.magic_atk = goods.magic_atk;
		a.physical_def = goods.physical_def;
		a.magic_def = goods.magic_def;
		a.life = goods.life;
		if (!string.IsNullOrEmpty(goods.fetters_attr))
		{
			a.Add(goods.fetters_attr.Replace("_rate", string.Empty), goods.attr_value * 1000f / 10000f);
		}
		return FightPoint(a);
	}

	/// <summary>
	/// Equipment bag slots: the base plus each expansion bought.
	/// </summary>
	public static int GetEquipBagSize()
	{
		return BaseBagSize + GameRuntimeData.userinfo.equip_bag_add * BagSizePerAdd;
	}

	/// <summary>
	/// Gems the next bag expansion costs; each costs the first one more.
	/// </summary>
	public static int GetEquipBagUpgradeCost()
	{
		return BagAddCost * (GameRuntimeData.userinfo.equip_bag_add + 1);
	}

	/// <summary>
	/// Equipment in the bag (not worn).
	/// </summary>
	public static int CurrentEquipSize()
	{
		int count = 0;
		foreach (UserEquipData ue in GameRuntimeData.GameUserInfo.userEquip.Values)
		{
			if (ue.u_card_id == 0)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Equipment the hero wears.
	/// </summary>
	public static int CurrentEquipCount(UserCardData uc)
	{
		return uc == null ? 0 : GameRuntimeData.FindUserEquipForCard(uc.id).Count;
	}

	/// <summary>
	/// Gold to combine equipment of a quality.
	/// </summary>
	public static int CombinePrice(int quality)
	{
		return quality * quality * 100;
	}

	/// <summary>
	/// Gold to combine the chosen equipment: the price of the best quality among them (empty slots
	/// are null).
	/// </summary>
	public static int CombinePrice(List<EquipData> equips)
	{
		int quality = 0;
		foreach (EquipData e in equips)
		{
			if (e != null && e.equip != null && e.equip.quality > quality)
			{
				quality = e.equip.quality;
			}
		}
		return quality == 0 ? 0 : CombinePrice(quality);
	}

	/// <summary>
	/// The equipment the hero wears in a slot; null when the slot is empty.
	/// </summary>
	public static EquipData FindEquipped(UserCardData uc, int slot)
	{
		if (uc == null)
		{
			return null;
		}
		foreach (UserEquipData ue in GameRuntimeData.FindUserEquipForCard(uc.id))
		{
			if (ue.Equip != null && ue.Equip.site == slot)
			{
				return new EquipData(uc, ue, slot);
			}
		}
		return null;
	}

	/// <summary>
	/// The bag equipment for the hero's slot with the most fight points, when it beats what the
	/// hero wears there; null otherwise.
	/// </summary>
	public static UserEquipData HasBetterEquip(UserCardData uc, int slot)
	{
		if (uc == null)
		{
			return null;
		}
		EquipData current = FindEquipped(uc, slot);
		int best = current != null ? FightPoint(current.userequip) : 0;
		UserEquipData result = null;
		foreach (UserEquipData ue in GameRuntimeData.GameUserInfo.userEquip.Values)
		{
			if (ue.u_card_id != 0 || ue.Equip == null || ue.Equip.site != slot)
			{
				continue;
			}
			int fp = FightPoint(ue);
			if (fp > best)
			{
				best = fp;
				result = ue;
			}
		}
		return result;
	}

	/// <summary>
	/// The best equipment for each of the hero's six slots (what it wears when nothing is better).
	/// </summary>
	public static List<UserEquipData> EquipAutomatic(UserCardData uc)
	{
		List<UserEquipData> list = new List<UserEquipData>();
		for (int slot = 1; slot <= 6; slot++)
		{
			UserEquipData better = HasBetterEquip(uc, slot);
			if (better != null)
			{
				list.Add(better);
				continue;
			}
			EquipData current = FindEquipped(uc, slot);
			if (current != null)
			{
				list.Add(current.userequip);
			}
		}
		return list;
	}

	/// <summary>
	/// Sort key that grows with the equipment's worth: better for the hero than what he wears, then
	/// quality, strengthen, star and id. The wear list sorts it descending (best first), the
	/// combine list ascending (the weakest, to be used up, first).
	/// </summary>
	public static string GetSortName(EquipData data, UserCardData uc)
	{
		int quality = data.equip != null ? data.equip.quality : 0;
		int strengthen = data.userequip != null ? data.userequip.strengthen : 0;
		int star = data.userequip != null ? data.userequip.star : 0;
		long id = data.equip != null ? data.equip.id : 0;
		int better = 0;
		if (uc != null && data.userequip != null && data.equip != null)
		{
			EquipData worn = FindEquipped(uc, data.equip.site);
			better = data.IsBetterEquip(uc, worn != null ? worn.userequip : null) ? 1 : 0;
		}
		return string.Format("{0}{1:D3}{2:D3}{3:D2}{4:D10}", better, quality, strengthen, star, id);
	}

	/// <summary>
	/// Cost of the next strengthen level of the equipment.
	/// </summary>
	public static EquipStrengthen GetEquipStrengthen(EquipData data)
	{
		if (data == null || data.equip == null || data.userequip == null)
		{
			return null;
		}
		return GameInfoDatabase.GetEquipStrength(data.equip.quality, data.userequip.strengthen + 1);
	}

	public static int NumberOfEquipStone(int itemId)
	{
		return GameRuntimeData.GetItemCount(itemId);
	}

	/// <summary>
	/// A stat of the player's equipment at another strengthen level: each level adds a tenth of the
	/// stat's base (the server's rule), so the value is scaled from the one it has now.
	/// </summary>
	public static float GetUpgradeData(UserEquipData ue, string field, int strengthen)
	{
		if (ue == null || strengthen < 0)
		{
			return 0f;
		}
		return GetFieldValue(ue, field) * (1f + strengthen * 0.1f) / (1f + ue.strengthen * 0.1f);
	}

	/// <summary>
	/// True while the strengthen level is below the equipment's limit.
	/// </summary>
	public static bool CanStrengthen(EquipData data)
	{
		return data != null && data.equip != null && data.userequip != null && data.userequip.strengthen < data.equip.strengthen;
	}

	/// <summary>
	/// Can be strengthened now: below the limit, and the gold and stones are there.
	/// </summary>
	public static bool CanStrengthUpgrade(UserEquipData ue)
	{
		if (ue == null || ue.Equip == null)
		{
			return false;
		}
		EquipData data = new EquipData(ue.Equip, ue);
		if (!CanStrengthen(data))
		{
			return false;
		}
		EquipStrengthen cost = GetEquipStrengthen(data);
		if (cost == null || GameRuntimeData.userinfo.money < cost.gold)
		{
			return false;
		}
		return cost.item_id <= 0 || NumberOfEquipStone(cost.item_id) >= cost.item_num;
	}

	/// <summary>
	/// The stone the next strengthen level takes; null when it takes none.
	/// </summary>
	public static Item GetEquipStrItem(EquipData data)
	{
		EquipStrengthen cost = GetEquipStrengthen(data);
		if (cost == null || cost.item_id <= 0)
		{
			return null;
		}
		return GameInfoDatabase.FindItem(cost.item_id);
	}

	/// <summary>
	/// The stone the next strengthen level takes when the player has too few of it; null otherwise.
	/// </summary>
	public static Item GetLackEquipStrItem(EquipData data)
	{
		EquipStrengthen cost = GetEquipStrengthen(data);
		if (cost == null || cost.item_id <= 0 || NumberOfEquipStone(cost.item_id) >= cost.item_num)
		{
			return null;
		}
		return GameInfoDatabase.FindItem(cost.item_id);
	}

	/// <summary>
	/// Colour (1 to 5) of a refined value by its share of the maximum, in fifths.
	/// </summary>
	public static int GetWashingColor(int value, int max)
	{
		if (max <= 0)
		{
			return 1;
		}
		int color = 1 + Math.Abs(value) * 5 / max;
		return Math.Min(5, Math.Max(1, color));
	}

	private static float GetFieldValue(object obj, string field)
	{
		FieldInfo fi = obj.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
		if (fi != null)
		{
			return Convert.ToSingle(fi.GetValue(obj));
		}
		PropertyInfo pi = obj.GetType().GetProperty(field, BindingFlags.Public | BindingFlags.Instance);
		if (pi != null && pi.GetIndexParameters().Length == 0)
		{
			return Convert.ToSingle(pi.GetValue(obj, null));
		}
		return 0f;
	}
}
