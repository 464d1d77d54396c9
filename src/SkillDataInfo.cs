using System;
using System.Reflection;

/// <summary>
/// One skill of the skill data file (bsd.bin): targeting, triggers, costs, damage and effects.
/// </summary>
public class SkillDataInfo
{
	public string action_fx;
	public float add_rate;
	public int add_type;
	public int angle_range;
	public float attack;
	public float attack_range;
	public float attack_width;
	public int attack_type;
	public int attack_type_count;
	public string batter_interval;
	public int attack_times;
	public int cd;
	public int condition;
	public string cost_value1;
	public string cost_value2;
	public string cost_value_running;
	public string desc;
	public int duration;
	public int duration_num;
	public string effect_id;
	public float explode_range;
	public string fx;
	public int group_id;
	public float harm;
	public string icon;
	public int id;
	public bool is_show_text;
	public int move;
	public string name;
	public int object_type;
	public int powerswitch;
	public int purify;
	public float rate;
	public int run;
	public int shock;
	public string skill_hit;
	public string sound;
	public int stage;
	public float suck;
	public int energy;
	public int summon;
	public float summon_count;
	public string summon_skills;
	public int summon_time;
	public int target;
	public string throw_fx;
	public string transformer;
	public int trigger;
	public int trigger_type1;
	public int trigger_type2;
	public int trigger_type_running;
	public int value;
	public string warning_effect;
	public string warning_fx;
	public float warning_time;
	public int target_race_type;

	/// <summary>
	/// Copies every field of data into this one.
	/// </summary>
	public void CopyFrom(SkillDataInfo data)
	{
		action_fx = data.action_fx;
		add_rate = data.add_rate;
		add_type = data.add_type;
		angle_range = data.angle_range;
		attack = data.attack;
		attack_range = data.attack_range;
		attack_width = data.attack_width;
		attack_type = data.attack_type;
		attack_type_count = data.attack_type_count;
		batter_interval = data.batter_interval;
		attack_times = data.attack_times;
		cd = data.cd;
		condition = data.condition;
		cost_value1 = data.cost_value1;
		cost_value2 = data.cost_value2;
		cost_value_running = data.cost_value_running;
		desc = data.desc;
		duration = data.duration;
		duration_num = data.duration_num;
		effect_id = data.effect_id;
		explode_range = data.explode_range;
		fx = data.fx;
		group_id = data.group_id;
		harm = data.harm;
		icon = data.icon;
		id = data.id;
		is_show_text = data.is_show_text;
		move = data.move;
		name = data.name;
		object_type = data.object_type;
		powerswitch = data.powerswitch;
		purify = data.purify;
		rate = data.rate;
		run = data.run;
		shock = data.shock;
		skill_hit = data.skill_hit;
		sound = data.sound;
		stage = data.stage;
		suck = data.suck;
		energy = data.energy;
		summon = data.summon;
		summon_count = data.summon_count;
		summon_skills = data.summon_skills;
		summon_time = data.summon_time;
		target = data.target;
		throw_fx = data.throw_fx;
		transformer = data.transformer;
		trigger = data.trigger;
		trigger_type1 = data.trigger_type1;
		trigger_type2 = data.trigger_type2;
		trigger_type_running = data.trigger_type_running;
		value = data.value;
		warning_effect = data.warning_effect;
		warning_fx = data.warning_fx;
		warning_time = data.warning_time;
		target_race_type = data.target_race_type;
	}

	/// <summary>
	/// Sets the numeric field named by a level-up rule (SkillLevelUp.Property) to value, converted
	/// to the field's type. Unknown names are logged and ignored.
	/// </summary>
	public void SetProperty(string name, float value)
	{
		SetNumericField(this, name, value);
	}

	/// <summary>
	/// SetProperty of the skill infos (this and SkillEffectInfo): the public numeric field of
	/// target named name gets value.
	/// </summary>
	internal static void SetNumericField(object target, string name, float value)
	{
		FieldInfo field = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
		if (field == null || field.FieldType == typeof(string) || !field.FieldType.IsPrimitive)
		{
			Logger.Out(target.GetType().Name + ".SetProperty: no numeric field " + name, LogLevel.ERROR);
			return;
		}
		if (field.FieldType == typeof(bool))
		{
			field.SetValue(target, value != 0f);
		}
		else
		{
			field.SetValue(target, Convert.ChangeType(value, field.FieldType));
		}
	}

	/// <summary>
	/// True when every field equals that of other (a check that battle data was not altered).
	/// </summary>
	public bool CheckEverything(SkillDataInfo other)
	{
		if (other == null)
		{
			return false;
		}
		foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!Equals(field.GetValue(this), field.GetValue(other)))
			{
				return false;
			}
		}
		return true;
	}
}
