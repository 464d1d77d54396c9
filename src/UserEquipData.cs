/*
 * Adds lookups and derived values to a user's equipment record: the Equip definition, the wearing
 * card, washing bonuses, four socketed jewels, sell price and star-up checks. Equip and jewel
 * definitions come from GameInfoDatabase and are cached on the instance. Jewels are re-resolved
 * whenever the matching jewel id changes. Star-up cost is read from JSON in the star config and
 * checked against the item counts in GameRuntimeData.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using LitJson;
using UnityEngine;
public class UserEquipData : UserEquip
{
	protected Equip mEquip;

	private EquipJewel mJewel1;

	private EquipJewel mJewel2;

	private EquipJewel mJewel3;

	private EquipJewel mJewel4;

	/// <summary>
	/// -99 is a sentinel that differs from the stored jewel ids, so the first read of each Jewel
	/// property runs the lookup.
	/// </summary>
	private int _jewel_1 = -99;

	private int _jewel_2 = -99;

	private int _jewel_3 = -99;

	private int _jewel_4 = -99;

	public UserEquipData()
	{
	}

	/// <summary>
	/// Copies every UserEquip field so the wrapper can stand in for the server record.
	/// </summary>
	public UserEquipData(UserEquip userEquip)
	{
		base.id = userEquip.id;
		base.user_id = userEquip.user_id;
		base.equip_id = userEquip.equip_id;
		base.u_card_id = userEquip.u_card_id;
		base.grade = userEquip.grade;
		base.strengthen = userEquip.strengthen;
		base.physical_atk = userEquip.physical_atk;
		base.physical_def = userEquip.physical_def;
		base.magic_atk = userEquip.magic_atk;
		base.magic_def = userEquip.magic_def;
		base.life = userEquip.life;
		base.crit = userEquip.crit;
		base.dodge = userEquip.dodge;
		base.crit_hurt = userEquip.crit_hurt;
		base.block = userEquip.block;
		base.tough = userEquip.tough;
		base.life_recover = userEquip.life_recover;
		base.suck_level = userEquip.suck_level;
		base.attack_speed = userEquip.attack_speed;
		base.special_key = userEquip.special_key;
		base.special_val = userEquip.special_val;
		base.special_race = userEquip.special_race;
		base.special_cid = userEquip.special_cid;
		base.special_sid = userEquip.special_sid;
		base.special_slv = userEquip.special_slv;
		base.status = userEquip.status;
		base.jewel_1 = userEquip.jewel_1;
		base.jewel_2 = userEquip.jewel_2;
		base.jewel_3 = userEquip.jewel_3;
		base.jewel_4 = userEquip.jewel_4;
		base.star = userEquip.star;
	}

	public UserEquipData(int EquipId)
	{
		base.equip_id = EquipId;
	}

	public Equip Equip
	{
		get
		{
			if (this.mEquip == null)
			{
				// A missing definition is logged and left null, so each later read tries the
				// lookup again and logs again.
				this.mEquip = GameInfoDatabase.FindEquip(base.equip_id);
				if (this.mEquip == null)
				{
					Debug.LogError("not found equip id " + base.equip_id + " in user equip id " + base.id);
				}
			}
			return this.mEquip;
		}
	}

	public UserCardData GetUserCard()
	{
		UserCardData result = null;
		// u_card_id of 0 or less means no card wears the item, so null is returned without an
		// error.
		if (base.u_card_id > 0)
		{
			result = GameRuntimeData.FindUserCard(base.u_card_id);
			if (result == null)
			{
				Debug.LogError("not found user card id " + base.u_card_id + " in user equip id " + base.id);
			}
		}
		return result;
	}

	public int washing_attack_speed
	{
		get
		{
			return this.GetWashingValue("attack_speed");
		}
	}

	public int washing_block
	{
		get
		{
			return this.GetWashingValue("block");
		}
	}

	public int washing_crit
	{
		get
		{
			return this.GetWashingValue("crit");
		}
	}

	public int washing_crit_hurt
	{
		get
		{
			return this.GetWashingValue("crit_hurt");
		}
	}

	public int washing_dodge
	{
		get
		{
			return this.GetWashingValue("dodge");
		}
	}

	public int washing_hit_level
	{
		get
		{
			return this.GetWashingValue("hit_level");
		}
	}

	public int washing_life_rate
	{
		get
		{
			return this.GetWashingValue("life_rate");
		}
	}

	public int washing_life_recover
	{
		get
		{
			return this.GetWashingValue("life_recover");
		}
	}

	public int washing_magic_atk_rate
	{
		get
		{
			return this.GetWashingValue("magic_atk_rate");
		}
	}

	public int washing_magic_def_rate
	{
		get
		{
			return this.GetWashingValue("magic_def_rate");
		}
	}

	public int washing_phy_pen
	{
		get
		{
			return this.GetWashingValue("phy_pen");
		}
	}

	public int washing_physical_atk_rate
	{
		get
		{
			return this.GetWashingValue("physical_atk_rate");
		}
	}

	public int washing_physical_def_rate
	{
		get
		{
			return this.GetWashingValue("physical_def_rate");
		}
	}

	public int washing_spell_pen
	{
		get
		{
			return this.GetWashingValue("spell_pen");
		}
	}

	public int washing_suck_level
	{
		get
		{
			return this.GetWashingValue("suck_level");
		}
	}

	public int washing_tough
	{
		get
		{
			return this.GetWashingValue("tough");
		}
	}

	/// <summary>
	/// The record has only one special_key/special_val pair, so at most one washing attribute is
	/// nonzero, and every other name gives 0.
	/// </summary>
	public int GetWashingValue(string attributeName)
	{
		int result = 0;
		if (attributeName == base.special_key)
		{
			result = base.special_val;
		}
		return result;
	}

	/// <summary>
	/// True only when the Equip exists, its quality maps to color tier 4 or higher, and a washing
	/// table exists for that quality.
	/// </summary>
	public bool IsWashOrange()
	{
		if (this.Equip == null)
		{
			return false;
		}
		int quality = this.Equip.quality;
		int colorTier = GameConfig.QualityToColor(quality);
		if (colorTier < 4)
		{
			return false;
		}
		Dictionary<string, EquipWashing> equipWashings = EquipWashingSetting.Get().GetEquipWashings(quality);
		return equipWashings != null;
	}

	/// <summary>
	/// Looks up the attribute's max in the washing table and counts the value as orange when
	/// EquipData.GetWashingColor rates it 5 or higher; a missing attribute, table or name gives
	/// false.
	/// </summary>
	private static bool isOrange(string attr, int value, Dictionary<string, EquipWashing> equipWashings)
	{
		if (string.IsNullOrEmpty(attr))
		{
			return false;
		}
		if (equipWashings == null)
		{
			return false;
		}
		EquipWashing equipWashing;
		if (!equipWashings.TryGetValue(attr, out equipWashing))
		{
			return false;
		}
		int max = equipWashing.max;
		int washingColor = EquipData.GetWashingColor(value, max);
		return washingColor >= 5;
	}

	public EquipJewel Jewel1
	{
		get
		{
			this.SetJewel(base.jewel_1, ref this._jewel_1, ref this.mJewel1);
			return this.mJewel1;
		}
	}

	public EquipJewel Jewel2
	{
		get
		{
			this.SetJewel(base.jewel_2, ref this._jewel_2, ref this.mJewel2);
			return this.mJewel2;
		}
	}

	public EquipJewel Jewel3
	{
		get
		{
			this.SetJewel(base.jewel_3, ref this._jewel_3, ref this.mJewel3);
			return this.mJewel3;
		}
	}

	public EquipJewel Jewel4
	{
		get
		{
			this.SetJewel(base.jewel_4, ref this._jewel_4, ref this.mJewel4);
			return this.mJewel4;
		}
	}

	/// <summary>
	/// The definition is looked up again only when the stored id differs from the cached one; an id
	/// of 0 or below clears the slot to null.
	/// </summary>
	private void SetJewel(int jewelID, ref int _jewelID, ref EquipJewel equipJewel)
	{
		if (jewelID != _jewelID)
		{
			_jewelID = jewelID;
			if (_jewelID <= 0)
			{
				equipJewel = null;
			}
			else
			{
				equipJewel = GameInfoDatabase.FindJewel(_jewelID);
			}
		}
	}

	private int GetJewelValue(EquipJewel equipJewel, string propertyName)
	{
		if (equipJewel == null)
		{
			return 0;
		}
		if (equipJewel.property_name == propertyName)
		{
			return equipJewel.property_figure;
		}
		return 0;
	}

	/// <summary>
	/// Adds up the figures of all four slots whose jewel has this property_name; for example, crit
	/// jewels of 10 and 5 plus two other jewels give 15.
	/// </summary>
	public int GetJewelValue(string propertyName)
	{
		int total = 0;
		total += this.GetJewelValue(this.Jewel1, propertyName);
		total += this.GetJewelValue(this.Jewel2, propertyName);
		total += this.GetJewelValue(this.Jewel3, propertyName);
		return total + this.GetJewelValue(this.Jewel4, propertyName);
	}

	/// <summary>
	/// Each strengthen level from 1 to strengthen adds half that level's gold, using integer
	/// division, to the base sell price; for example, level 2 with gold 100 and 301 gives 50 + 150
	/// + sell_price. Requires that Equip resolves.
	/// </summary>
	public int GetSellPrice()
	{
		int price = 0;
		for (int i = 1; i <= base.strengthen; i++)
		{
			EquipStrengthen equipStrength = GameInfoDatabase.GetEquipStrength(this.Equip.quality, i);
			if (equipStrength != null)
			{
				price += equipStrength.gold / 2;
			}
		}
		return price + this.Equip.sell_price;
	}

	public EquipStarConfig FindEquipStarConfig()
	{
		int site = this.Equip.site;
		int color = this.Equip.color;
		// The config is keyed by the equip's site and color and by this item's current star.
		return GameInfoDatabase.FindEquipStarConfig(site, base.star, color);
	}

	public UserEquipData.EquipStarUpConsume GetStarUpConsume()
	{
		UserEquipData.EquipStarUpConsume result = null;
		EquipStarConfig equipStarConfig = this.FindEquipStarConfig();
		if (equipStarConfig != null)
		{
			try
			{
				// The consume text is expected to look like
				// {"item":[{"object_id":..,"object_num":..}]}; a parse failure is logged and null
				// is returned.
				result = JsonMapper.ToObject<UserEquipData.EquipStarUpConsume>(equipStarConfig.consume);
			}
			catch (Exception ex)
			{
				Debug.LogError(equipStarConfig.consume + ", " + ex.ToString());
			}
		}
		return result;
	}

	public bool CanStarUp()
	{
		// Equipment below quality 7 can never star up.
		if (this.Equip.quality < 7)
		{
			return false;
		}
		UserEquipData.EquipStarUpConsume starUpConsume = this.GetStarUpConsume();
		if (starUpConsume == null || starUpConsume.item == null)
		{
			return false;
		}
		bool result = true;
		// Each required item must be held in at least object_num copies; the first shortfall ends
		// the check with false.
		for (int i = 0; i < starUpConsume.item.Length; i++)
		{
			UserEquipData.EquipStarUpInfo equipStarUpInfo = starUpConsume.item[i];
			int object_num = equipStarUpInfo.object_num;
			int itemCount = GameRuntimeData.GetItemCount(equipStarUpInfo.object_id);
			if (itemCount < object_num)
			{
				result = false;
				break;
			}
		}
		return result;
	}

	public bool IsMatch(UserCardData userCardData)
	{
		// Matches when the card has the bonus's special_cid or its Card has the special_race; a
		// null card never matches.
		return userCardData != null && (base.special_cid == userCardData.card_id || base.special_race == userCardData.Card.race);
	}

	public class EquipStarUpInfo
	{
		public int object_id;

		public int object_num;
	}

	public class EquipStarUpConsume
	{
		public UserEquipData.EquipStarUpInfo[] item;
	}
}
