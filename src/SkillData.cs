using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A skill as a fighter holds it in battle: its data at the skill level (with the group's level-up
/// rules applied), its effects, and the running state (energy, counters, cooldown, summons).
/// </summary>
public class SkillData
{
	public int id;
	public int level;
	public string name;
	public string fx;
	public string soundname;
	public SkillDataInfo skill;
	public List<SkillEffectInfo> skillEffect = new List<SkillEffectInfo>();

	public ConditionType condition;
	public AiTriggerType trigger_type_1;
	public AiTriggerType trigger_type_2;
	public AiTriggerType trigger_type_running;
	public List<int> trigger_cond_list_1 = new List<int>();
	public List<int> trigger_cond_list_2 = new List<int>();
	public List<int> trigger_cond_list_running = new List<int>();
	public int trigger_cond_1;

	public float skill_rate;
	public ObjectivType objectiv;
	public TrigerType triger;
	public TargetType target;
	public AttackType attack_type;
	public AttackTypeCount attack_type_count;
	public AmplifyDamageType add_type;
	public float add_rate;
	public float attack;
	public float harm;
	public float attack_range;
	public float attack_width;
	public float angle_range;
	public int run;
	public int summon;
	public int summon_count;
	public List<BattlePlayer> summons = new List<BattlePlayer>();

	/// <summary>
	/// Cooldown in seconds after each cast.
	/// </summary>
	public float cd_time;
	public int energy;
	public int atkCount;
	public int damageCount;
	public bool released;
	public bool switchOn;
	public BattleCardData owner;
	public int skillGroupID;

	private float mCDTimer;

	/// <summary>
	/// The skill's data and effects are copies, so level-up rules and battle changes do not reach
	/// the shared skill tables. Init must run after the level-up rules are applied.
	/// </summary>
	public SkillData(int skillId, int level)
	{
		this.id = skillId;
		this.level = level;
		skill = new SkillDataInfo();
		SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
		if (info == null)
		{
			Logger.Out("SkillData: skill not found " + skillId, LogLevel.ERROR);
			return;
		}
		skill.CopyFrom(info);
		foreach (int effectId in GenericHelper.ParseStringToIntList(info.effect_id))
		{
			SkillEffectInfo effectInfo = SkillConfigInfo.Share().GetSkillEffectInfo(effectId);
			if (effectInfo == null)
			{
				continue;
			}
			SkillEffectInfo effect = new SkillEffectInfo();
			effect.CopyFrom(effectInfo);
			skillEffect.Add(effect);
		}
	}

	public int summon_number
	{
		get { return summons.Count; }
	}

	/// <summary>
	/// Seconds left before the cooldown trigger fires again.
	/// </summary>
	public float getCTTimer
	{
		get { return mCDTimer; }
	}

	/// <summary>
	/// Takes the battle values from the skill data; the cooldown starts full.
	/// </summary>
	public void Init()
	{
		name = skill.name;
		fx = skill.fx;
		soundname = skill.sound;
		condition = (ConditionType)skill.condition;
		trigger_type_1 = (AiTriggerType)skill.trigger_type1;
		trigger_type_2 = (AiTriggerType)skill.trigger_type2;
		trigger_type_running = (AiTriggerType)skill.trigger_type_running;
		trigger_cond_list_1 = ParseConditions(skill.cost_value1);
		trigger_cond_list_2 = ParseConditions(skill.cost_value2);
		trigger_cond_list_running = GenericHelper.ParseStringToIntList(skill.cost_value_running);
		trigger_cond_1 = trigger_cond_list_1[0];
		skill_rate = skill.rate;
		objectiv = (ObjectivType)skill.object_type;
		triger = (TrigerType)skill.trigger;
		target = (TargetType)skill.target;
		attack_type = (AttackType)skill.attack_type;
		attack_type_count = (AttackTypeCount)skill.attack_type_count;
		add_type = (AmplifyDamageType)skill.add_type;
		add_rate = skill.add_rate;
		attack = skill.attack;
		harm = skill.harm;
		attack_range = skill.attack_range;
		attack_width = skill.attack_width;
		angle_range = skill.angle_range;
		run = skill.run;
		summon = skill.summon;
		summon_count = (int)skill.summon_count;
		switchOn = skill.powerswitch > 0;
		cd_time = skill.cd;
		mCDTimer = cd_time;
	}

	private static List<int> ParseConditions(string value)
	{
		List<int> list = GenericHelper.ParseStringToIntList(value);
		if (list.Count == 0)
		{
			list.Add(0);
		}
		return list;
	}

	/// <summary>
	/// Energy the skill needs before it is cast; 0 when it is not an energy skill.
	/// </summary>
	public int GetEnergyCondition()
	{
		if (trigger_type_1 == AiTriggerType.Energy)
		{
			return trigger_cond_1;
		}
		if (trigger_type_2 == AiTriggerType.Energy && trigger_cond_list_2.Count > 0)
		{
			return trigger_cond_list_2[0];
		}
		return 0;
	}

	/// <summary>
	/// True when the skill can be cast now: its energy is full and its cooldown over.
	/// </summary>
	public bool IsOK()
	{
		int need = GetEnergyCondition();
		return (need <= 0 || energy >= need) && mCDTimer <= 0f;
	}

	/// <summary>
	/// Energy never passes the energy the skill needs, when it needs any.
	/// </summary>
	public void AddEnergy(int value)
	{
		energy += value;
		int max = GetEnergyCondition();
		if (max > 0 && energy > max)
		{
			energy = max;
		}
	}

	public void SubEnergy(int value)
	{
		energy -= value;
		if (energy < 0)
		{
			energy = 0;
		}
	}

	public void AddAttackCount(int count)
	{
		atkCount += count;
	}

	public void AddDamageCount(int count)
	{
		damageCount += count;
	}

	/// <summary>
	/// Called every battle frame: runs the cooldown down.
	/// </summary>
	public void OnUpdate()
	{
		if (mCDTimer > 0f)
		{
			mCDTimer -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Ends the cooldown now (a skill the player casts by hand).
	/// </summary>
	public void setFreeNow()
	{
		mCDTimer = 0f;
	}

	/// <summary>
	/// After a cast: the triggers start over (cooldown, counters, and the energy of an energy
	/// skill).
	/// </summary>
	public void Reset()
	{
		released = false;
		mCDTimer = cd_time;
		atkCount = 0;
		damageCount = 0;
		if (GetEnergyCondition() > 0)
		{
			SubEnergy(GetEnergyCondition());
		}
	}
}
