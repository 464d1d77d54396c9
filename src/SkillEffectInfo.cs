/// <summary>
/// One effect (buff, debuff, damage over time, control) a skill applies; the values are rates or amounts of the attributes they are named after.
/// </summary>
public class SkillEffectInfo
{
	/// <summary>
	/// Fields are public and unchecked; SetProperty can set any numeric one by its name, so
	/// renaming a field changes which level-up rules reach it.
	/// </summary>
	public int trigger_type;
	public int id;
	public float shield_life;
	public int bear_time;
	public float effect_type;
	public float harm;
	public float physical_atk_rate;
	public float magic_atk_rate;
	public float physical_def_rate;
	public float magic_def_rate;
	public float life_rate;
	public float hit_level;
	public float crit;
	public float dodge;
	public float crit_hurt;
	public float block;
	public float tough;
	public float attack_speed;
	public float move_speed;
	public float suck_level;
	public float life_recover;
	public float spell_pen;
	public float phy_pen;
	public float cure;
	public float shu_duration;
	public float dot;
	public int dot_type;
	public float dot_duration;
	public float dotup_value;
	public int no_debuff;
	public float energy;
	public int buff_num_max;
	public float debuff_rate;
	public string icon;
	public float attack_delay;
	public float value1;
	public float value2;
	public int end_conditions;
	public string rand_buff_fx;
	public string fx;
	public string text_fx;
	public int buff_target;
	public float taunt;
	public float slience;
	public float repel;
	public float push;
	public float pull;
	public float face_repel;
	public float dizzy;
	public float fear;
	public float fly;
	public float clear;
	public float charm;
	public float cd;
	public float life;
	public float physical_atk;
	public float magic_atk;
	public float physical_def;
	public float magic_def;
	/// <summary>
	/// Each instance starts with its own EffectBaseCardInfo, which CopyFrom fills in place.
	/// </summary>
	public EffectBaseCardInfo baseInfo = new EffectBaseCardInfo();
	public float startTime;
	public string effectFrom;

	/// <summary>
	/// Copies every field of data into this one (baseInfo by value).
	/// </summary>
	public void CopyFrom(SkillEffectInfo data)
	{
		// Every field is assigned by hand, so a field added to the class must also be added here
		// or copies keep their previous value; a null data throws before anything is copied.
		trigger_type = data.trigger_type;
		id = data.id;
		shield_life = data.shield_life;
		bear_time = data.bear_time;
		effect_type = data.effect_type;
		harm = data.harm;
		physical_atk_rate = data.physical_atk_rate;
		magic_atk_rate = data.magic_atk_rate;
		physical_def_rate = data.physical_def_rate;
		magic_def_rate = data.magic_def_rate;
		life_rate = data.life_rate;
		hit_level = data.hit_level;
		crit = data.crit;
		dodge = data.dodge;
		crit_hurt = data.crit_hurt;
		block = data.block;
		tough = data.tough;
		attack_speed = data.attack_speed;
		move_speed = data.move_speed;
		suck_level = data.suck_level;
		life_recover = data.life_recover;
		spell_pen = data.spell_pen;
		phy_pen = data.phy_pen;
		cure = data.cure;
		shu_duration = data.shu_duration;
		dot = data.dot;
		dot_type = data.dot_type;
		dot_duration = data.dot_duration;
		dotup_value = data.dotup_value;
		no_debuff = data.no_debuff;
		energy = data.energy;
		buff_num_max = data.buff_num_max;
		debuff_rate = data.debuff_rate;
		// String fields take the source's references; .NET strings are immutable, so neither
		// instance can change the other's text.
		icon = data.icon;
		attack_delay = data.attack_delay;
		value1 = data.value1;
		value2 = data.value2;
		end_conditions = data.end_conditions;
		rand_buff_fx = data.rand_buff_fx;
		fx = data.fx;
		text_fx = data.text_fx;
		buff_target = data.buff_target;
		taunt = data.taunt;
		slience = data.slience;
		repel = data.repel;
		push = data.push;
		pull = data.pull;
		face_repel = data.face_repel;
		dizzy = data.dizzy;
		fear = data.fear;
		fly = data.fly;
		clear = data.clear;
		charm = data.charm;
		cd = data.cd;
		life = data.life;
		physical_atk = data.physical_atk;
		magic_atk = data.magic_atk;
		physical_def = data.physical_def;
		magic_def = data.magic_def;
		// Copied into this instance's own baseInfo instead of assigning data.baseInfo, so the two
		// never share one EffectBaseCardInfo.
		baseInfo.CopyFrom(data.baseInfo);
		// startTime and effectFrom are copied too, so a copy keeps the original's start time and
		// source.
		startTime = data.startTime;
		effectFrom = data.effectFrom;
	}

	/// <summary>
	/// Sets the numeric field named by a level-up rule (SkillLevelUp.Property) to value, converted
	/// to the field's type. Unknown names are logged and ignored.
	/// </summary>
	public void SetProperty(string name, float value)
	{
		// Delegates to SkillDataInfo.SetNumericField with this object and the name, which must
		// match a field name as declared here.
		SkillDataInfo.SetNumericField(this, name, value);
	}
}
