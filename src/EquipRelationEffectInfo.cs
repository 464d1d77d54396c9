/*
 * Holds summed stat bonuses in public float fields, with a flat field and a _rate field for each
 * stat. AddProperty maps a property name to its field and adds to it, so repeated names
 * accumulate. ClearData sets everything back to zero so one instance can be reused.
 * EquipRelationEffectAttr fills it from equipment-set tiers and stores rate bonuses as fractions.
 */
using System;

public class EquipRelationEffectInfo
{
	/// <summary>
	/// Sets 22 of the fields. The other rate fields, such as crit_rate, aren't listed but start at
	/// zero, since C# float fields default to 0.
	/// </summary>
	public EquipRelationEffectInfo()
	{
		this.physical_atk = 0f;
		this.physical_def = 0f;
		this.magic_atk = 0f;
		this.magic_def = 0f;
		this.life = 0f;
		this.physical_atk_rate = 0f;
		this.physical_def_rate = 0f;
		this.magic_atk_rate = 0f;
		this.magic_def_rate = 0f;
		this.life_rate = 0f;
		this.crit = 0f;
		this.dodge = 0f;
		this.crit_hurt = 0f;
		this.block = 0f;
		this.tough = 0f;
		this.life_recover = 0f;
		this.suck_level = 0f;
		this.attack_speed = 0f;
		this.hit_level = 0f;
		this.spell_pen = 0f;
		this.phy_pen = 0f;
		this.move_speed = 0f;
	}

	/// <summary>
	/// Every field is reset, including crit_rate, dodge_rate and the other secondary *_rate
	/// fields.
	/// </summary>
	public void ClearData()
	{
		this.crit_rate = 0f;
		this.dodge_rate = 0f;
		this.crit_hurt_rate = 0f;
		this.block_rate = 0f;
		this.tough_rate = 0f;
		this.life_recover_rate = 0f;
		this.suck_level_rate = 0f;
		this.attack_speed_rate = 0f;
		this.hit_level_rate = 0f;
		this.spell_pen_rate = 0f;
		this.phy_pen_rate = 0f;
		this.move_speed_rate = 0f;
		this.physical_atk = 0f;
		this.physical_def = 0f;
		this.magic_atk = 0f;
		this.magic_def = 0f;
		this.life = 0f;
		this.physical_atk_rate = 0f;
		this.physical_def_rate = 0f;
		this.magic_atk_rate = 0f;
		this.magic_def_rate = 0f;
		this.life_rate = 0f;
		this.crit = 0f;
		this.dodge = 0f;
		this.crit_hurt = 0f;
		this.block = 0f;
		this.tough = 0f;
		this.life_recover = 0f;
		this.suck_level = 0f;
		this.attack_speed = 0f;
		this.hit_level = 0f;
		this.spell_pen = 0f;
		this.phy_pen = 0f;
		this.move_speed = 0f;
	}

	/// <summary>
	/// Matches the name exactly and case-sensitively, and always adds rather than replaces. For
	/// example, life 100 followed by life 50 leaves life at 150. Callers must append _rate
	/// themselves where it applies.
	/// </summary>
	public void AddProperty(string propertyName, float propertyValue)
	{
		if (propertyName == "physical_atk")
		{
			this.physical_atk += propertyValue;
		}
		else if (propertyName == "physical_def")
		{
			this.physical_def += propertyValue;
		}
		else if (propertyName == "magic_atk")
		{
			this.magic_atk += propertyValue;
		}
		else if (propertyName == "magic_def")
		{
			this.magic_def += propertyValue;
		}
		else if (propertyName == "life")
		{
			this.life += propertyValue;
		}
		else if (propertyName == "physical_atk_rate")
		{
			this.physical_atk_rate += propertyValue;
		}
		else if (propertyName == "physical_def_rate")
		{
			this.physical_def_rate += propertyValue;
		}
		else if (propertyName == "magic_atk_rate")
		{
			this.magic_atk_rate += propertyValue;
		}
		else if (propertyName == "magic_def_rate")
		{
			this.magic_def_rate += propertyValue;
		}
		else if (propertyName == "life_rate")
		{
			this.life_rate += propertyValue;
		}
		else if (propertyName == "crit")
		{
			this.crit += propertyValue;
		}
		else if (propertyName == "crit_rate")
		{
			this.crit_rate += propertyValue;
		}
		else if (propertyName == "dodge")
		{
			this.dodge += propertyValue;
		}
		else if (propertyName == "dodge_rate")
		{
			this.dodge_rate += propertyValue;
		}
		else if (propertyName == "crit_hurt")
		{
			this.crit_hurt += propertyValue;
		}
		else if (propertyName == "crit_hurt_rate")
		{
			this.crit_hurt_rate += propertyValue;
		}
		else if (propertyName == "block")
		{
			this.block += propertyValue;
		}
		else if (propertyName == "block_rate")
		{
			this.block_rate += propertyValue;
		}
		else if (propertyName == "tough")
		{
			this.tough += propertyValue;
		}
		else if (propertyName == "tough_rate")
		{
			this.tough_rate += propertyValue;
		}
		else if (propertyName == "life_recover")
		{
			this.life_recover += propertyValue;
		}
		else if (propertyName == "life_recover_rate")
		{
			this.life_recover_rate += propertyValue;
		}
		else if (propertyName == "suck_level")
		{
			this.suck_level += propertyValue;
		}
		else if (propertyName == "suck_level_rate")
		{
			this.suck_level_rate += propertyValue;
		}
		else if (propertyName == "attack_speed")
		{
			this.attack_speed += propertyValue;
		}
		else if (propertyName == "attack_speed_rate")
		{
			this.attack_speed_rate += propertyValue;
		}
		else if (propertyName == "hit_level")
		{
			this.hit_level += propertyValue;
		}
		else if (propertyName == "hit_level_rate")
		{
			this.hit_level_rate += propertyValue;
		}
		else if (propertyName == "spell_pen")
		{
			this.spell_pen += propertyValue;
		}
		else if (propertyName == "spell_pen_rate")
		{
			this.spell_pen_rate += propertyValue;
		}
		else if (propertyName == "phy_pen")
		{
			this.phy_pen += propertyValue;
		}
		else if (propertyName == "phy_pen_rate")
		{
			this.phy_pen_rate += propertyValue;
		}
		else if (propertyName == "move_speed")
		{
			this.move_speed += propertyValue;
		}
		else if (propertyName == "move_speed_rate")
		{
			this.move_speed_rate += propertyValue;
		}
		else
		{
			// Any other name throws, and values added by earlier calls stay in place.
			throw new Exception("No Property " + propertyName);
		}
	}

	/// <summary>
	/// Flat bonuses, in the same units as a tier's int value.
	/// </summary>
	public float physical_atk;

	public float physical_def;

	public float magic_atk;

	public float magic_def;

	public float life;

	/// <summary>
	/// As filled by EquipRelationEffectAttr, rate fields hold fractions, so 0.05 means five
	/// percent.
	/// </summary>
	public float physical_atk_rate;

	public float physical_def_rate;

	public float magic_atk_rate;

	public float magic_def_rate;

	public float life_rate;

	public float crit;

	public float crit_rate;

	public float dodge;

	public float dodge_rate;

	public float crit_hurt;

	public float crit_hurt_rate;

	public float block;

	public float block_rate;

	public float tough;

	public float tough_rate;

	public float life_recover;

	public float life_recover_rate;

	public float suck_level;

	public float suck_level_rate;

	public float attack_speed;

	public float attack_speed_rate;

	public float hit_level;

	public float hit_level_rate;

	public float spell_pen;

	public float spell_pen_rate;

	public float phy_pen;

	public float phy_pen_rate;

	public float move_speed;

	public float move_speed_rate;
}
