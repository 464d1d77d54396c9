using UnityEngine;

/// <summary>
/// A skill effect sitting on a fighter: the effect's values, who cast it, how long it lasts and its
/// running state (stacks, shield left, harm taken).
/// </summary>
public class BuffData
{
	/// <summary>
	/// Events that end a buff besides its time (SkillEffectInfo.end_conditions).
	/// </summary>
	public enum EndCondition
	{
		Def = 1
	}

	public int id;
	public BattlePlayer owner;
	public BattlePlayer target;
	public SkillData skilldata;
	public SkillEffectInfo skillEffect;
	public bool permanent;

	public SkillEffectType effect_type;
	public BuffTriggerType trigger_type;
	public No_Debuff_Type no_debuff;
	public Buff_Dot_Type dot_type;
	public string fx;
	public float harm;
	public float value1;
	public float debuff_rate;
	public int buff_num_max;

	/// <summary>
	/// Seconds the buff lasts; 0 for a buff that lasts until removed.
	/// </summary>
	public float duration;

	public float physical_atk_rate;
	public float magic_atk_rate;
	public float physical_def_rate;
	public float magic_def_rate;
	public float life_rate;
	public float crit;
	public float crit_hurt;
	public float attack_speed;
	public float move_speed;
	public float attack_delay;
	public float dodge;
	public float block;
	public float tough;
	public float life_recover;
	public float suck_level;
	public float spell_pen;
	public float phy_pen;
	public float hit_level;
	public float shield_life;

	public float dizzy;
	public float feared;
	public float silence;
	public float fly;
	public float taunt;
	public float charm;

	/// <summary>
	/// Stacks of the buff (the same effect applied again while it lasts).
	/// </summary>
	public int buff_num = 1;

	/// <summary>
	/// Events counted by the buff (kills, crits, dodges), capped by callers with buff_num_max.
	/// </summary>
	public int Count;

	/// <summary>
	/// Harm the holder took while the buff was on (hits for a dodge buff).
	/// </summary>
	public int AttachCount;

	private float mTimeLeft;
	private float mDotTimer;

	/// <summary>
	/// Puts effect of skill on target (adding a stack when the same effect is on it already) and
	/// returns the buff. owner is the caster, null for the holder's own passive skills.
	/// </summary>
	public static BuffData CreateFrom(BattlePlayer owner, BattlePlayer target, SkillData skill, SkillEffectInfo effect, bool permanent)
	{
		BuffData old = target.runtimeData.HasBuff(effect.id);
		BuffData buff = new BuffData();
		buff.owner = owner;
		buff.target = target;
		buff.skilldata = skill;
		buff.skillEffect = effect;
		buff.permanent = permanent;
		buff.id = effect.id;
		buff.effect_type = (SkillEffectType)(int)effect.effect_type;
		buff.trigger_type = (BuffTriggerType)effect.trigger_type;
		buff.no_debuff = (No_Debuff_Type)effect.no_debuff;
		buff.dot_type = (Buff_Dot_Type)effect.dot_type;
		buff.fx = effect.fx ?? string.Empty;
		buff.harm = effect.harm;
		buff.value1 = effect.value1;
		buff.debuff_rate = effect.debuff_rate;
		buff.buff_num_max = effect.buff_num_max;
		buff.physical_atk_rate = effect.physical_atk_rate;
		buff.magic_atk_rate = effect.magic_atk_rate;
		buff.physical_def_rate = effect.physical_def_rate;
		buff.magic_def_rate = effect.magic_def_rate;
		buff.life_rate = effect.life_rate;
		buff.crit = effect.crit;
		buff.crit_hurt = effect.crit_hurt;
		buff.attack_speed = effect.attack_speed;
		buff.move_speed = effect.move_speed;
		buff.attack_delay = effect.attack_delay;
		buff.dodge = effect.dodge;
		buff.block = effect.block;
		buff.tough = effect.tough;
		buff.life_recover = effect.life_recover;
		buff.suck_level = effect.suck_level;
		buff.spell_pen = effect.spell_pen;
		buff.phy_pen = effect.phy_pen;
		buff.hit_level = effect.hit_level;
		buff.shield_life = effect.shield_life;
		buff.dizzy = effect.dizzy;
		buff.feared = effect.fear;
		buff.silence = effect.slience;
		buff.fly = effect.fly;
		buff.taunt = effect.taunt;
		buff.charm = effect.charm;
		buff.duration = (permanent || skill == null) ? 0f : skill.skill.duration;
		buff.mTimeLeft = buff.duration;
		if (old != null)
		{
			buff.buff_num = old.buff_num + 1;
			if (buff.buff_num_max > 0 && buff.buff_num > buff.buff_num_max)
			{
				buff.buff_num = buff.buff_num_max;
			}
			buff.Count = old.Count;
		}
		target.AddBuff(buff);
		return buff;
	}

	public BuffHintStateType HintTypeValue
	{
		get { return feared > 0f ? BuffHintStateType.Fear : BuffHintStateType.None; }
	}

	public void AddCount(int count)
	{
		Count += count;
	}

	public void CollectHarm(int damage)
	{
		AttachCount += damage;
	}

	/// <summary>
	/// Runs the buff's time and its damage over time (once a second). False when the buff has run
	/// out or its holder has died.
	/// </summary>
	public bool OnUpdate(BattlePlayer holder)
	{
		if (holder.runtimeData.LIFE <= 0)
		{
			return false;
		}
		if (dot_type != Buff_Dot_Type.None && skillEffect.dot > 0f)
		{
			mDotTimer += Time.deltaTime;
			if (mDotTimer >= 1f)
			{
				mDotTimer -= 1f;
				ApplyDot(holder);
			}
		}
		if (duration <= 0f)
		{
			return true;
		}
		mTimeLeft -= Time.deltaTime;
		return mTimeLeft > 0f;
	}

	private void ApplyDot(BattlePlayer holder)
	{
		float dot = skillEffect.dot * buff_num;
		if (dot_type == Buff_Dot_Type.EnergyValue)
		{
			holder.runtimeData.SubEnergy((int)dot);
		}
		else if (dot_type == Buff_Dot_Type.EnergyRate)
		{
			holder.runtimeData.SubEnergy(dot);
		}
		else
		{
			int damage = dot <= 1f ? (int)(dot * holder.runtimeData.get_life_max()) : (int)dot;
			holder.SimpleDamage(damage);
		}
	}

	/// <summary>
	/// Takes damage off the shield; false once the shield is used up (damage keeps what it could
	/// not take).
	/// </summary>
	public bool UpdateShield(ref int damage)
	{
		if (shield_life <= 0f)
		{
			return true;
		}
		if (damage < shield_life)
		{
			shield_life -= damage;
			damage = 0;
			return true;
		}
		damage -= (int)shield_life;
		shield_life = 0f;
		return false;
	}

	/// <summary>
	/// True for buffs that end with their caster's death.
	/// </summary>
	public bool WillRemove(BattlePlayer dead)
	{
		return owner != null && owner == dead && !permanent;
	}

	public bool IsOneAttackBuff()
	{
		return effect_type == SkillEffectType.OneAttackBuff;
	}

	/// <summary>
	/// Debuffs: the Debuff effect, control effects and effects that lower an attribute.
	/// </summary>
	public bool IsDebuff()
	{
		if (effect_type == SkillEffectType.Debuff || effect_type == SkillEffectType.DOT)
		{
			return true;
		}
		if (dizzy > 0f || feared > 0f || silence > 0f || taunt > 0f || charm > 0f || fly > 0f)
		{
			return true;
		}
		return physical_atk_rate < 0f || magic_atk_rate < 0f || physical_def_rate < 0f || magic_def_rate < 0f
			|| life_rate < 0f || move_speed < 0f || attack_speed < 0f;
	}

	/// <summary>
	/// MeleeKiller to SupportKiller (80 to 83) follow VocationType at offset 79.
	/// </summary>
	public bool IsVocationKiller(BattleCardData defender)
	{
		int type = (int)effect_type;
		return type >= 80 && type <= 83 && defender.vocation_id == type - 79;
	}

	/// <summary>
	/// HumanKiller to UndeadKiller (31 to 34) for any attack, the Physic (101 to 104) and Magic
	/// (105 to 108) killers for that attack type; the race is RaceType at the block's offset.
	/// </summary>
	public bool IsRaceKiller(BattleCardData defender, AttackType attackType)
	{
		int type = (int)effect_type;
		if (type >= 31 && type <= 34)
		{
			return defender.race == type - 30;
		}
		if (type >= 101 && type <= 104)
		{
			return attackType == AttackType.Physic && defender.race == type - 100;
		}
		if (type >= 105 && type <= 108)
		{
			return attackType == AttackType.Magic && defender.race == type - 104;
		}
		return false;
	}

	/// <summary>
	/// SelfHumanKiller to SelfUndeadKiller (35 to 38): the holder's own race gives the bonus.
	/// </summary>
	public bool IsSelfRaceKiller()
	{
		int type = (int)effect_type;
		return type >= 35 && type <= 38 && target != null && target.runtimeData.race == type - 34;
	}

	/// <summary>
	/// HumanGuard to UndeadGuard (61 to 64), the Physic (111 to 114) and Magic (115 to 118) guards
	/// against the attacker's race, and PhysicGuard (119) and MagicGuard (120) against an attack
	/// type.
	/// </summary>
	public bool IsRaceGuard(BattleCardData attacker, AttackType attackType)
	{
		int type = (int)effect_type;
		if (type == (int)SkillEffectType.PhysicGuard)
		{
			return attackType == AttackType.Physic;
		}
		if (type == (int)SkillEffectType.MagicGuard)
		{
			return attackType == AttackType.Magic;
		}
		if (attacker == null)
		{
			return false;
		}
		if (type >= 61 && type <= 64)
		{
			return attacker.race == type - 60;
		}
		if (type >= 111 && type <= 114)
		{
			return attackType == AttackType.Physic && attacker.race == type - 110;
		}
		if (type >= 115 && type <= 118)
		{
			return attackType == AttackType.Magic && attacker.race == type - 114;
		}
		return false;
	}

	/// <summary>
	/// SelfHumanGuard to SelfUndeadGuard (65 to 68): the holder's own race gives the guard.
	/// </summary>
	public bool IsSelfRaceGuard()
	{
		int type = (int)effect_type;
		return type >= 65 && type <= 68 && target != null && target.runtimeData.race == type - 64;
	}

	/// <summary>
	/// Effects that act when the buff ends: a mark passes its harm to the holder.
	/// </summary>
	public void TriggerWhenDestroy()
	{
		if (target == null || target.runtimeData.LIFE <= 0)
		{
			return;
		}
		if (effect_type == SkillEffectType.ShieldMark && AttachCount > 0 && harm > 0f)
		{
			target.SimpleDamage((int)(AttachCount * harm));
		}
	}

	/// <summary>
	/// The buff is off its holder: nothing more may act through it.
	/// </summary>
	public void DestroyMe()
	{
		mTimeLeft = 0f;
		shield_life = 0f;
	}
}
