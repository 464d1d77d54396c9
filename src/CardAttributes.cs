/*
 * Holds one flat set of float combat stats for a card and merges contributions into it. The Add
 * overloads sum bonuses from equipment, skill effects or another CardAttributes field by field.
 * SetValue, GetValue and Add(string, float) reach a single field by name through reflection, so
 * the names in CardAttributeNames can drive generic loops. Clear zeroes every field, so one
 * instance can be reused as an accumulator.
 */
using System;
using System.Reflection;
using UnityEngine;
using Card2pb;
public class CardAttributes
{
	
	public float physical_atk;

	public float physical_def;

	public float magic_atk;

	public float magic_def;

	public float life;

	public float physical_atk_rate;

	public float physical_def_rate;

	public float magic_atk_rate;

	public float magic_def_rate;

	public float life_rate;

	public float crit;

	public float dodge;

	public float crit_hurt;

	public float block;

	public float tough;

	public float life_recover;

	public float suck_level;

	public float attack_speed;

	public float hit_level;

	public float spell_pen;

	public float phy_pen;
	
	public float move_speed;

	/// <summary>
	/// Every entry matches a public field name, so each can be passed to GetValue or SetValue.
	/// move_speed is the one field not listed, and the order here differs from the field
	/// declarations.
	/// </summary>
	public static readonly string[] CardAttributeNames = new string[]
	{
		"life",
		"physical_atk",
		"physical_def",
		"magic_atk",
		"magic_def",
		"life_rate",
		"physical_atk_rate",
		"physical_def_rate",
		"magic_atk_rate",
		"magic_def_rate",
		"crit",
		"tough",
		"dodge",
		"hit_level",
		"crit_hurt",
		"block",
		"life_recover",
		"suck_level",
		"spell_pen",
        "phy_pen", // 物理穿透
        "attack_speed"
	};

	/// <summary>
	/// Resets all 22 fields, move_speed included, so a reused accumulator starts again from zero.
	/// </summary>
	public void Clear()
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
	/// Type.GetField matches the name exactly and case-sensitively. A null or empty name does
	/// nothing and an unknown name only logs an error. Any exception thrown while writing, such as
	/// naming a public field that cannot hold a float, is logged instead of thrown.
	/// </summary>
	public void SetValue(string attributeName, float value)
	{
		if (string.IsNullOrEmpty(attributeName))
		{
			return;
		}
		try
		{
			Type type = base.GetType();
			FieldInfo field = type.GetField(attributeName);
			if (field == null)
			{
				Debug.LogError("Field not found: " + attributeName);
			}
			else
			{
				field.SetValue(this, value);
			}
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Returns 0 for a null, empty or unknown name, and also when reading or converting the field
	/// throws. A result of 0 therefore cannot tell a missing field from a stat that really is zero.
	/// </summary>
	public float GetValue(string attributeName)
	{
		if (string.IsNullOrEmpty(attributeName))
		{
			return 0f;
		}
		float result = 0f;
		try
		{
			Type type = base.GetType();
			FieldInfo field = type.GetField(attributeName);
			if (field == null)
			{
				Debug.LogError("Field not found: " + attributeName);
			}
			else
			{
				object value = field.GetValue(this);
				result = Convert.ToSingle(value);
			}
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
		return result;
	}

	/// <summary>
	/// Each stat group is summed differently. Flat stats take the equipment's own value plus its
	/// jewel value. The five *_rate stats have no base part and take washing plus jewel divided by
	/// 10000, so a stored 500 becomes 0.05. crit through attack_speed take base, washing and jewel,
	/// while hit_level, spell_pen and phy_pen take washing and jewel only. move_speed is left
	/// untouched and a null equipment is ignored.
	/// </summary>
	public void Add(UserEquipData equip)
	{
		if (equip == null)
		{
			return;
		}
		this.physical_atk += equip.physical_atk + equip.GetJewelValue("physical_atk");
		this.physical_def += equip.physical_def + equip.GetJewelValue("physical_def");
		this.magic_atk += equip.magic_atk + equip.GetJewelValue("magic_atk");
		this.magic_def += equip.magic_def + equip.GetJewelValue("magic_def");
		this.life += equip.life + equip.GetJewelValue("life");
		this.life_rate += (equip.GetWashingValue("life_rate") + equip.GetJewelValue("life_rate")) / 10000f;
		this.physical_atk_rate += (equip.GetWashingValue("physical_atk_rate") + equip.GetJewelValue("physical_atk_rate")) / 10000f;
		this.physical_def_rate += (equip.GetWashingValue("physical_def_rate") + equip.GetJewelValue("physical_def_rate")) / 10000f;
		this.magic_atk_rate += (equip.GetWashingValue("magic_atk_rate") + equip.GetJewelValue("magic_atk_rate")) / 10000f;
		this.magic_def_rate += (equip.GetWashingValue("magic_def_rate") + equip.GetJewelValue("magic_def_rate")) / 10000f;
		this.crit += equip.crit + equip.GetWashingValue("crit") + equip.GetJewelValue("crit");
		this.dodge += equip.dodge + equip.GetWashingValue("dodge") + equip.GetJewelValue("dodge");
		this.crit_hurt += equip.crit_hurt + equip.GetWashingValue("crit_hurt") + equip.GetJewelValue("crit_hurt");
		this.block += equip.block + equip.GetWashingValue("block") + equip.GetJewelValue("block");
		this.tough += equip.tough + equip.GetWashingValue("tough") + equip.GetJewelValue("tough");
		this.life_recover += equip.life_recover + equip.GetWashingValue("life_recover") + equip.GetJewelValue("life_recover");
		this.suck_level += equip.suck_level + equip.GetWashingValue("suck_level") + equip.GetJewelValue("suck_level");
		this.attack_speed += equip.attack_speed + equip.GetWashingValue("attack_speed") + equip.GetJewelValue("attack_speed");
		this.hit_level += equip.GetWashingValue("hit_level") + equip.GetJewelValue("hit_level");
		this.spell_pen += equip.GetWashingValue("spell_pen") + equip.GetJewelValue("spell_pen");
        this.phy_pen += equip.GetWashingValue("phy_pen") + equip.GetJewelValue("phy_pen");
    }

	/// <summary>
	/// Copies each effect field one to one, so effect rates are added as stored, without the
	/// division by 10000 used for equipment. move_speed is not touched and a null effect is
	/// ignored.
	/// </summary>
	public void Add(SkillEffectInfo effect)
	{
		if (effect == null)
		{
			return;
		}
		this.physical_atk += effect.physical_atk;
		this.physical_def += effect.physical_def;
		this.magic_atk += effect.magic_atk;
		this.magic_def += effect.magic_def;
		this.life += effect.life;
		this.life_rate += effect.life_rate;
		this.magic_atk_rate += effect.magic_atk_rate;
		this.magic_def_rate += effect.magic_def_rate;
		this.physical_atk_rate += effect.physical_atk_rate;
		this.physical_def_rate += effect.physical_def_rate;
		this.crit += effect.crit;
		this.dodge += effect.dodge;
		this.crit_hurt += effect.crit_hurt;
		this.block += effect.block;
		this.tough += effect.tough;
		this.life_recover += effect.life_recover;
		this.suck_level += effect.suck_level;
		this.attack_speed += effect.attack_speed;
		this.hit_level += effect.hit_level;
		this.spell_pen += effect.spell_pen;
        this.phy_pen += effect.phy_pen;
    }

	/// <summary>
	/// This is the only overload that also sums move_speed. A null source is a no-op, which lets
	/// CardSkillsAttr pass the null baseInfo of a skill that gave no bonuses.
	/// </summary>
	public void Add(CardAttributes ca)
	{
		if (ca == null)
		{
			return;
		}
		this.physical_atk += ca.physical_atk;
		this.physical_def += ca.physical_def;
		this.magic_atk += ca.magic_atk;
		this.magic_def += ca.magic_def;
		this.life += ca.life;
		this.physical_atk_rate += ca.physical_atk_rate;
		this.physical_def_rate += ca.physical_def_rate;
		this.magic_atk_rate += ca.magic_atk_rate;
		this.magic_def_rate += ca.magic_def_rate;
		this.life_rate += ca.life_rate;
		this.crit += ca.crit;
		this.dodge += ca.dodge;
		this.crit_hurt += ca.crit_hurt;
		this.block += ca.block;
		this.tough += ca.tough;
		this.life_recover += ca.life_recover;
		this.suck_level += ca.suck_level;
		this.attack_speed += ca.attack_speed;
		this.hit_level += ca.hit_level;
		this.spell_pen += ca.spell_pen;
        this.phy_pen += ca.phy_pen;
		this.move_speed += ca.move_speed;
	}

	/// <summary>
	/// Read-modify-write through GetValue and SetValue: with physical_atk at 120,
	/// Add("physical_atk", 30) leaves 150. For an unknown name, the read gives 0 and the write
	/// finds no field, so nothing changes and each call logs an error.
	/// </summary>
	public void Add(string name, float value)
	{
		float sum = this.GetValue(name);
		sum += value;
		this.SetValue(name, sum);
	}
}
