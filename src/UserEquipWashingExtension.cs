using Card2pb;
using UnityEngine;
/// <summary>
/// Extension getters that read one washing attribute from a UserEquipWashing record by name. Each
/// getter passes a fixed attribute string to GetWashingValue, which searches the record's four
/// attribute/value slots.
/// </summary>
public static class UserEquipWashingExtension
{
	public static int crit(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("crit");
	}

	public static int tough(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("tough");
	}

	public static int dodge(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("dodge");
	}

	public static int hit_level(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("hit_level");
	}

	public static int crit_hurt(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("crit_hurt");
	}

	public static int block(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("block");
	}

	public static int life_recover(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("life_recover");
	}

	public static int suck_level(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("suck_level");
	}

	public static int spell_pen(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("spell_pen");
	}

	public static int phy_pen(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("phy_pen");
	}

	public static int attack_speed(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("attack_speed");
	}

	public static int life_rate(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("life_rate");
	}

	public static int physical_atk_rate(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("physical_atk_rate");
	}

	public static int magic_atk_rate(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("magic_atk_rate");
	}

	public static int physical_def_rate(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("physical_def_rate");
	}

	public static int magic_def_rate(this UserEquipWashing uew)
	{
		return uew.GetWashingValue("magic_def_rate");
	}

	/// <summary>
	/// Every slot whose attr equals the name adds its value, so repeated attributes add up: attr1
	/// and attr3 both "crit" with 4 and 6 give 10. A name found in no slot gives 0.
	/// </summary>
	public static int GetWashingValue(this UserEquipWashing uew, string attributeName)
	{
		int num = 0;
		if (uew.attr1 == attributeName)
		{
			num += uew.value1;
		}
		if (uew.attr2 == attributeName)
		{
			num += uew.value2;
		}
		if (uew.attr3 == attributeName)
		{
			num += uew.value3;
		}
		if (uew.attr4 == attributeName)
		{
			num += uew.value4;
		}
		return num;
	}
}
