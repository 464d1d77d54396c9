/*
 * Exposes SkillDataInfo objects to Lua scripts through ToLua. Register declares the Lua class, a
 * no-argument constructor, CopyFrom, SetProperty, __tostring, and one getter and setter per data
 * field. Every callback follows the Lua C-function contract: it reads arguments from the stack at
 * IntPtr L and returns how many values it pushed, which is 1 for getters and the constructor and 0
 * for setters and the two methods. Getters turn a C# field into a Lua number, integer, string or
 * boolean, and setters turn Lua argument 2 back into the field's type. Exceptions become Lua
 * errors through toluaL_exception instead of escaping into native code. Register must run on a
 * LuaState before scripts can use SkillDataInfo.
 */
using LuaInterface;
using System;

public class SkillDataInfoWrap
{
	/// <summary>
	/// Each field caches one delegate per registered callback. Register fills a field on its first
	/// use with the `?? (x = new ...)` expression, and later Register calls reuse that same
	/// instance instead of allocating a new delegate. Because the fields are static, every LuaState
	/// this class registers into shares them.
	/// </summary>
	private static LuaCSFunction copyFromFn;
	private static LuaCSFunction setPropertyFn;
	private static LuaCSFunction createFn;
	private static LuaCSFunction toStringFn;
	/// <summary>
	/// From here the fields come in getter and setter pairs, one pair per RegVar call in Register.
	/// Exposing a new field to Lua takes four matching edits: both delegates here, both callbacks
	/// below, and the RegVar line.
	/// </summary>
	private static LuaCSFunction getActionFxFn;
	private static LuaCSFunction setActionFxFn;
	private static LuaCSFunction getAddRateFn;
	private static LuaCSFunction setAddRateFn;
	private static LuaCSFunction getAddTypeFn;
	private static LuaCSFunction setAddTypeFn;
	private static LuaCSFunction getAngleRangeFn;
	private static LuaCSFunction setAngleRangeFn;
	private static LuaCSFunction getAttackFn;
	private static LuaCSFunction setAttackFn;
	private static LuaCSFunction getAttackRangeFn;
	private static LuaCSFunction setAttackRangeFn;
	private static LuaCSFunction getAttackWidthFn;
	private static LuaCSFunction setAttackWidthFn;
	private static LuaCSFunction getAttackTypeFn;
	private static LuaCSFunction setAttackTypeFn;
	private static LuaCSFunction getAttackTypeCountFn;
	private static LuaCSFunction setAttackTypeCountFn;
	private static LuaCSFunction getBatterIntervalFn;
	private static LuaCSFunction setBatterIntervalFn;
	private static LuaCSFunction getAttackTimesFn;
	private static LuaCSFunction setAttackTimesFn;
	private static LuaCSFunction getCdFn;
	private static LuaCSFunction setCdFn;
	private static LuaCSFunction getConditionFn;
	private static LuaCSFunction setConditionFn;
	private static LuaCSFunction getCostValue1Fn;
	private static LuaCSFunction setCostValue1Fn;
	private static LuaCSFunction getCostValue2Fn;
	private static LuaCSFunction setCostValue2Fn;
	private static LuaCSFunction getCostValueRunningFn;
	private static LuaCSFunction setCostValueRunningFn;
	private static LuaCSFunction getDescFn;
	private static LuaCSFunction setDescFn;
	private static LuaCSFunction getDurationFn;
	private static LuaCSFunction setDurationFn;
	private static LuaCSFunction getDurationNumFn;
	private static LuaCSFunction setDurationNumFn;
	private static LuaCSFunction getEffectIdFn;
	private static LuaCSFunction setEffectIdFn;
	private static LuaCSFunction getExplodeRangeFn;
	private static LuaCSFunction setExplodeRangeFn;
	private static LuaCSFunction getFxFn;
	private static LuaCSFunction setFxFn;
	private static LuaCSFunction getGroupIdFn;
	private static LuaCSFunction setGroupIdFn;
	private static LuaCSFunction getHarmFn;
	private static LuaCSFunction setHarmFn;
	private static LuaCSFunction getIconFn;
	private static LuaCSFunction setIconFn;
	private static LuaCSFunction getIdFn;
	private static LuaCSFunction setIdFn;
	private static LuaCSFunction getIsShowTextFn;
	private static LuaCSFunction setIsShowTextFn;
	private static LuaCSFunction getMoveFn;
	private static LuaCSFunction setMoveFn;
	private static LuaCSFunction getNameFn;
	private static LuaCSFunction setNameFn;
	private static LuaCSFunction getObjectTypeFn;
	private static LuaCSFunction setObjectTypeFn;
	private static LuaCSFunction getPowerswitchFn;
	private static LuaCSFunction setPowerswitchFn;
	private static LuaCSFunction getPurifyFn;
	private static LuaCSFunction setPurifyFn;
	private static LuaCSFunction getRateFn;
	private static LuaCSFunction setRateFn;
	private static LuaCSFunction getRunFn;
	private static LuaCSFunction setRunFn;
	private static LuaCSFunction getShockFn;
	private static LuaCSFunction setShockFn;
	private static LuaCSFunction getSkillHitFn;
	private static LuaCSFunction setSkillHitFn;
	private static LuaCSFunction getSoundFn;
	private static LuaCSFunction setSoundFn;
	private static LuaCSFunction getStageFn;
	private static LuaCSFunction setStageFn;
	private static LuaCSFunction getSuckFn;
	private static LuaCSFunction setSuckFn;
	private static LuaCSFunction getEnergyFn;
	private static LuaCSFunction setEnergyFn;
	private static LuaCSFunction getSummonFn;
	private static LuaCSFunction setSummonFn;
	private static LuaCSFunction getSummonCountFn;
	private static LuaCSFunction setSummonCountFn;
	private static LuaCSFunction getSummonSkillsFn;
	private static LuaCSFunction setSummonSkillsFn;
	private static LuaCSFunction getSummonTimeFn;
	private static LuaCSFunction setSummonTimeFn;
	private static LuaCSFunction getTargetFn;
	private static LuaCSFunction setTargetFn;
	private static LuaCSFunction getThrowFxFn;
	private static LuaCSFunction setThrowFxFn;
	private static LuaCSFunction getTransformerFn;
	private static LuaCSFunction setTransformerFn;
	private static LuaCSFunction getTriggerFn;
	private static LuaCSFunction setTriggerFn;
	private static LuaCSFunction getTriggerType1Fn;
	private static LuaCSFunction setTriggerType1Fn;
	private static LuaCSFunction getTriggerType2Fn;
	private static LuaCSFunction setTriggerType2Fn;
	private static LuaCSFunction getTriggerTypeRunningFn;
	private static LuaCSFunction setTriggerTypeRunningFn;
	private static LuaCSFunction getValueFn;
	private static LuaCSFunction setValueFn;
	private static LuaCSFunction getWarningEffectFn;
	private static LuaCSFunction setWarningEffectFn;
	private static LuaCSFunction getWarningFxFn;
	private static LuaCSFunction setWarningFxFn;
	private static LuaCSFunction getWarningTimeFn;
	private static LuaCSFunction setWarningTimeFn;
	private static LuaCSFunction getTargetRaceTypeFn;
	private static LuaCSFunction setTargetRaceTypeFn;

	/// <summary>
	/// Registers SkillDataInfo as a Lua class whose base is System.Object. All RegFunction and
	/// RegVar calls must sit between BeginClass and EndClass so that they attach to this class
	/// rather than to whatever is registered next.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SkillDataInfo), typeof(System.Object), null);
		// CopyFrom and SetProperty are registered as functions that take the object as their first
		// argument. Lua calls them with colon syntax, which places the receiving object at stack
		// index 1, where the wrappers read it.
		L.RegFunction("CopyFrom", copyFromFn ?? (copyFromFn = new LuaCSFunction(SkillDataInfoWrap.CopyFrom)));
		L.RegFunction("SetProperty", setPropertyFn ?? (setPropertyFn = new LuaCSFunction(SkillDataInfoWrap.SetProperty)));
		// "New" is the Lua-side constructor and accepts only an empty argument list; see
		// _CreateSkillDataInfo for how other argument counts are rejected.
		L.RegFunction("New", createFn ?? (createFn = new LuaCSFunction(SkillDataInfoWrap._CreateSkillDataInfo)));
		// __tostring is the Lua metamethod used by tostring(). It is routed to the shared
		// ToLua.op_ToString helper, not to a wrapper defined in this class.
		L.RegFunction("__tostring", toStringFn ?? (toStringFn = new LuaCSFunction(ToLua.op_ToString)));
		// Each RegVar binds a Lua field name to a getter and a setter. Reading obj.action_fx runs
		// get_action_fx, and assigning obj.action_fx = "x" runs set_action_fx. The quoted name is
		// what scripts use, and nothing here checks that it matches the callbacks passed beside
		// it, so a typo only shows up at runtime.
		L.RegVar("action_fx", getActionFxFn ?? (getActionFxFn = new LuaCSFunction(SkillDataInfoWrap.get_action_fx)), setActionFxFn ?? (setActionFxFn = new LuaCSFunction(SkillDataInfoWrap.set_action_fx)));
		L.RegVar("add_rate", getAddRateFn ?? (getAddRateFn = new LuaCSFunction(SkillDataInfoWrap.get_add_rate)), setAddRateFn ?? (setAddRateFn = new LuaCSFunction(SkillDataInfoWrap.set_add_rate)));
		L.RegVar("add_type", getAddTypeFn ?? (getAddTypeFn = new LuaCSFunction(SkillDataInfoWrap.get_add_type)), setAddTypeFn ?? (setAddTypeFn = new LuaCSFunction(SkillDataInfoWrap.set_add_type)));
		L.RegVar("angle_range", getAngleRangeFn ?? (getAngleRangeFn = new LuaCSFunction(SkillDataInfoWrap.get_angle_range)), setAngleRangeFn ?? (setAngleRangeFn = new LuaCSFunction(SkillDataInfoWrap.set_angle_range)));
		L.RegVar("attack", getAttackFn ?? (getAttackFn = new LuaCSFunction(SkillDataInfoWrap.get_attack)), setAttackFn ?? (setAttackFn = new LuaCSFunction(SkillDataInfoWrap.set_attack)));
		L.RegVar("attack_range", getAttackRangeFn ?? (getAttackRangeFn = new LuaCSFunction(SkillDataInfoWrap.get_attack_range)), setAttackRangeFn ?? (setAttackRangeFn = new LuaCSFunction(SkillDataInfoWrap.set_attack_range)));
		L.RegVar("attack_width", getAttackWidthFn ?? (getAttackWidthFn = new LuaCSFunction(SkillDataInfoWrap.get_attack_width)), setAttackWidthFn ?? (setAttackWidthFn = new LuaCSFunction(SkillDataInfoWrap.set_attack_width)));
		L.RegVar("attack_type", getAttackTypeFn ?? (getAttackTypeFn = new LuaCSFunction(SkillDataInfoWrap.get_attack_type)), setAttackTypeFn ?? (setAttackTypeFn = new LuaCSFunction(SkillDataInfoWrap.set_attack_type)));
		L.RegVar("attack_type_count", getAttackTypeCountFn ?? (getAttackTypeCountFn = new LuaCSFunction(SkillDataInfoWrap.get_attack_type_count)), setAttackTypeCountFn ?? (setAttackTypeCountFn = new LuaCSFunction(SkillDataInfoWrap.set_attack_type_count)));
		// batter_interval is a string field, so Lua reads it as a string and its setter goes
		// through ToLua.CheckString rather than luaL_checknumber.
		L.RegVar("batter_interval", getBatterIntervalFn ?? (getBatterIntervalFn = new LuaCSFunction(SkillDataInfoWrap.get_batter_interval)), setBatterIntervalFn ?? (setBatterIntervalFn = new LuaCSFunction(SkillDataInfoWrap.set_batter_interval)));
		L.RegVar("attack_times", getAttackTimesFn ?? (getAttackTimesFn = new LuaCSFunction(SkillDataInfoWrap.get_attack_times)), setAttackTimesFn ?? (setAttackTimesFn = new LuaCSFunction(SkillDataInfoWrap.set_attack_times)));
		L.RegVar("cd", getCdFn ?? (getCdFn = new LuaCSFunction(SkillDataInfoWrap.get_cd)), setCdFn ?? (setCdFn = new LuaCSFunction(SkillDataInfoWrap.set_cd)));
		L.RegVar("condition", getConditionFn ?? (getConditionFn = new LuaCSFunction(SkillDataInfoWrap.get_condition)), setConditionFn ?? (setConditionFn = new LuaCSFunction(SkillDataInfoWrap.set_condition)));
		// cost_value1, cost_value2 and cost_value_running are string fields, so scripts receive
		// text from them, not Lua numbers.
		L.RegVar("cost_value1", getCostValue1Fn ?? (getCostValue1Fn = new LuaCSFunction(SkillDataInfoWrap.get_cost_value1)), setCostValue1Fn ?? (setCostValue1Fn = new LuaCSFunction(SkillDataInfoWrap.set_cost_value1)));
		L.RegVar("cost_value2", getCostValue2Fn ?? (getCostValue2Fn = new LuaCSFunction(SkillDataInfoWrap.get_cost_value2)), setCostValue2Fn ?? (setCostValue2Fn = new LuaCSFunction(SkillDataInfoWrap.set_cost_value2)));
		L.RegVar("cost_value_running", getCostValueRunningFn ?? (getCostValueRunningFn = new LuaCSFunction(SkillDataInfoWrap.get_cost_value_running)), setCostValueRunningFn ?? (setCostValueRunningFn = new LuaCSFunction(SkillDataInfoWrap.set_cost_value_running)));
		L.RegVar("desc", getDescFn ?? (getDescFn = new LuaCSFunction(SkillDataInfoWrap.get_desc)), setDescFn ?? (setDescFn = new LuaCSFunction(SkillDataInfoWrap.set_desc)));
		L.RegVar("duration", getDurationFn ?? (getDurationFn = new LuaCSFunction(SkillDataInfoWrap.get_duration)), setDurationFn ?? (setDurationFn = new LuaCSFunction(SkillDataInfoWrap.set_duration)));
		L.RegVar("duration_num", getDurationNumFn ?? (getDurationNumFn = new LuaCSFunction(SkillDataInfoWrap.get_duration_num)), setDurationNumFn ?? (setDurationNumFn = new LuaCSFunction(SkillDataInfoWrap.set_duration_num)));
		L.RegVar("effect_id", getEffectIdFn ?? (getEffectIdFn = new LuaCSFunction(SkillDataInfoWrap.get_effect_id)), setEffectIdFn ?? (setEffectIdFn = new LuaCSFunction(SkillDataInfoWrap.set_effect_id)));
		L.RegVar("explode_range", getExplodeRangeFn ?? (getExplodeRangeFn = new LuaCSFunction(SkillDataInfoWrap.get_explode_range)), setExplodeRangeFn ?? (setExplodeRangeFn = new LuaCSFunction(SkillDataInfoWrap.set_explode_range)));
		L.RegVar("fx", getFxFn ?? (getFxFn = new LuaCSFunction(SkillDataInfoWrap.get_fx)), setFxFn ?? (setFxFn = new LuaCSFunction(SkillDataInfoWrap.set_fx)));
		L.RegVar("group_id", getGroupIdFn ?? (getGroupIdFn = new LuaCSFunction(SkillDataInfoWrap.get_group_id)), setGroupIdFn ?? (setGroupIdFn = new LuaCSFunction(SkillDataInfoWrap.set_group_id)));
		L.RegVar("harm", getHarmFn ?? (getHarmFn = new LuaCSFunction(SkillDataInfoWrap.get_harm)), setHarmFn ?? (setHarmFn = new LuaCSFunction(SkillDataInfoWrap.set_harm)));
		L.RegVar("icon", getIconFn ?? (getIconFn = new LuaCSFunction(SkillDataInfoWrap.get_icon)), setIconFn ?? (setIconFn = new LuaCSFunction(SkillDataInfoWrap.set_icon)));
		L.RegVar("id", getIdFn ?? (getIdFn = new LuaCSFunction(SkillDataInfoWrap.get_id)), setIdFn ?? (setIdFn = new LuaCSFunction(SkillDataInfoWrap.set_id)));
		// is_show_text is the only boolean in the list. Its getter pushes a Lua boolean, and its
		// setter reads argument 2 with luaL_checkboolean.
		L.RegVar("is_show_text", getIsShowTextFn ?? (getIsShowTextFn = new LuaCSFunction(SkillDataInfoWrap.get_is_show_text)), setIsShowTextFn ?? (setIsShowTextFn = new LuaCSFunction(SkillDataInfoWrap.set_is_show_text)));
		L.RegVar("move", getMoveFn ?? (getMoveFn = new LuaCSFunction(SkillDataInfoWrap.get_move)), setMoveFn ?? (setMoveFn = new LuaCSFunction(SkillDataInfoWrap.set_move)));
		L.RegVar("name", getNameFn ?? (getNameFn = new LuaCSFunction(SkillDataInfoWrap.get_name)), setNameFn ?? (setNameFn = new LuaCSFunction(SkillDataInfoWrap.set_name)));
		L.RegVar("object_type", getObjectTypeFn ?? (getObjectTypeFn = new LuaCSFunction(SkillDataInfoWrap.get_object_type)), setObjectTypeFn ?? (setObjectTypeFn = new LuaCSFunction(SkillDataInfoWrap.set_object_type)));
		L.RegVar("powerswitch", getPowerswitchFn ?? (getPowerswitchFn = new LuaCSFunction(SkillDataInfoWrap.get_powerswitch)), setPowerswitchFn ?? (setPowerswitchFn = new LuaCSFunction(SkillDataInfoWrap.set_powerswitch)));
		L.RegVar("purify", getPurifyFn ?? (getPurifyFn = new LuaCSFunction(SkillDataInfoWrap.get_purify)), setPurifyFn ?? (setPurifyFn = new LuaCSFunction(SkillDataInfoWrap.set_purify)));
		L.RegVar("rate", getRateFn ?? (getRateFn = new LuaCSFunction(SkillDataInfoWrap.get_rate)), setRateFn ?? (setRateFn = new LuaCSFunction(SkillDataInfoWrap.set_rate)));
		L.RegVar("run", getRunFn ?? (getRunFn = new LuaCSFunction(SkillDataInfoWrap.get_run)), setRunFn ?? (setRunFn = new LuaCSFunction(SkillDataInfoWrap.set_run)));
		L.RegVar("shock", getShockFn ?? (getShockFn = new LuaCSFunction(SkillDataInfoWrap.get_shock)), setShockFn ?? (setShockFn = new LuaCSFunction(SkillDataInfoWrap.set_shock)));
		L.RegVar("skill_hit", getSkillHitFn ?? (getSkillHitFn = new LuaCSFunction(SkillDataInfoWrap.get_skill_hit)), setSkillHitFn ?? (setSkillHitFn = new LuaCSFunction(SkillDataInfoWrap.set_skill_hit)));
		L.RegVar("sound", getSoundFn ?? (getSoundFn = new LuaCSFunction(SkillDataInfoWrap.get_sound)), setSoundFn ?? (setSoundFn = new LuaCSFunction(SkillDataInfoWrap.set_sound)));
		L.RegVar("stage", getStageFn ?? (getStageFn = new LuaCSFunction(SkillDataInfoWrap.get_stage)), setStageFn ?? (setStageFn = new LuaCSFunction(SkillDataInfoWrap.set_stage)));
		L.RegVar("suck", getSuckFn ?? (getSuckFn = new LuaCSFunction(SkillDataInfoWrap.get_suck)), setSuckFn ?? (setSuckFn = new LuaCSFunction(SkillDataInfoWrap.set_suck)));
		L.RegVar("energy", getEnergyFn ?? (getEnergyFn = new LuaCSFunction(SkillDataInfoWrap.get_energy)), setEnergyFn ?? (setEnergyFn = new LuaCSFunction(SkillDataInfoWrap.set_energy)));
		L.RegVar("summon", getSummonFn ?? (getSummonFn = new LuaCSFunction(SkillDataInfoWrap.get_summon)), setSummonFn ?? (setSummonFn = new LuaCSFunction(SkillDataInfoWrap.set_summon)));
		// summon_count is a float while summon and summon_time are ints. Of these three fields,
		// only summon_count keeps a fractional value through a write and a read.
		L.RegVar("summon_count", getSummonCountFn ?? (getSummonCountFn = new LuaCSFunction(SkillDataInfoWrap.get_summon_count)), setSummonCountFn ?? (setSummonCountFn = new LuaCSFunction(SkillDataInfoWrap.set_summon_count)));
		L.RegVar("summon_skills", getSummonSkillsFn ?? (getSummonSkillsFn = new LuaCSFunction(SkillDataInfoWrap.get_summon_skills)), setSummonSkillsFn ?? (setSummonSkillsFn = new LuaCSFunction(SkillDataInfoWrap.set_summon_skills)));
		L.RegVar("summon_time", getSummonTimeFn ?? (getSummonTimeFn = new LuaCSFunction(SkillDataInfoWrap.get_summon_time)), setSummonTimeFn ?? (setSummonTimeFn = new LuaCSFunction(SkillDataInfoWrap.set_summon_time)));
		L.RegVar("target", getTargetFn ?? (getTargetFn = new LuaCSFunction(SkillDataInfoWrap.get_target)), setTargetFn ?? (setTargetFn = new LuaCSFunction(SkillDataInfoWrap.set_target)));
		L.RegVar("throw_fx", getThrowFxFn ?? (getThrowFxFn = new LuaCSFunction(SkillDataInfoWrap.get_throw_fx)), setThrowFxFn ?? (setThrowFxFn = new LuaCSFunction(SkillDataInfoWrap.set_throw_fx)));
		L.RegVar("transformer", getTransformerFn ?? (getTransformerFn = new LuaCSFunction(SkillDataInfoWrap.get_transformer)), setTransformerFn ?? (setTransformerFn = new LuaCSFunction(SkillDataInfoWrap.set_transformer)));
		L.RegVar("trigger", getTriggerFn ?? (getTriggerFn = new LuaCSFunction(SkillDataInfoWrap.get_trigger)), setTriggerFn ?? (setTriggerFn = new LuaCSFunction(SkillDataInfoWrap.set_trigger)));
		L.RegVar("trigger_type1", getTriggerType1Fn ?? (getTriggerType1Fn = new LuaCSFunction(SkillDataInfoWrap.get_trigger_type1)), setTriggerType1Fn ?? (setTriggerType1Fn = new LuaCSFunction(SkillDataInfoWrap.set_trigger_type1)));
		L.RegVar("trigger_type2", getTriggerType2Fn ?? (getTriggerType2Fn = new LuaCSFunction(SkillDataInfoWrap.get_trigger_type2)), setTriggerType2Fn ?? (setTriggerType2Fn = new LuaCSFunction(SkillDataInfoWrap.set_trigger_type2)));
		L.RegVar("trigger_type_running", getTriggerTypeRunningFn ?? (getTriggerTypeRunningFn = new LuaCSFunction(SkillDataInfoWrap.get_trigger_type_running)), setTriggerTypeRunningFn ?? (setTriggerTypeRunningFn = new LuaCSFunction(SkillDataInfoWrap.set_trigger_type_running)));
		L.RegVar("value", getValueFn ?? (getValueFn = new LuaCSFunction(SkillDataInfoWrap.get_value)), setValueFn ?? (setValueFn = new LuaCSFunction(SkillDataInfoWrap.set_value)));
		L.RegVar("warning_effect", getWarningEffectFn ?? (getWarningEffectFn = new LuaCSFunction(SkillDataInfoWrap.get_warning_effect)), setWarningEffectFn ?? (setWarningEffectFn = new LuaCSFunction(SkillDataInfoWrap.set_warning_effect)));
		L.RegVar("warning_fx", getWarningFxFn ?? (getWarningFxFn = new LuaCSFunction(SkillDataInfoWrap.get_warning_fx)), setWarningFxFn ?? (setWarningFxFn = new LuaCSFunction(SkillDataInfoWrap.set_warning_fx)));
		L.RegVar("warning_time", getWarningTimeFn ?? (getWarningTimeFn = new LuaCSFunction(SkillDataInfoWrap.get_warning_time)), setWarningTimeFn ?? (setWarningTimeFn = new LuaCSFunction(SkillDataInfoWrap.set_warning_time)));
		L.RegVar("target_race_type", getTargetRaceTypeFn ?? (getTargetRaceTypeFn = new LuaCSFunction(SkillDataInfoWrap.get_target_race_type)), setTargetRaceTypeFn ?? (setTargetRaceTypeFn = new LuaCSFunction(SkillDataInfoWrap.set_target_race_type)));
		// Closes the class table; any RegVar placed after this line would not belong to
		// SkillDataInfo.
		L.EndClass();
	}

	/// <summary>
	/// Constructor behind SkillDataInfo.New. lua_gettop gives the argument count; with zero it
	/// builds a default SkillDataInfo, pushes it and returns 1. SkillDataInfo.New() therefore
	/// yields an object, while SkillDataInfo.New(1) sees a count of 1 and raises a Lua error
	/// through luaL_throw, with a message naming the constructor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSkillDataInfo(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SkillDataInfo obj = new SkillDataInfo();
				// PushObject wraps the new C# object as Lua userdata. The RegVar accessors later
				// receive this userdata at stack index 1 and map it back to the object.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillDataInfo.New");
			}
		}
		catch (Exception e)
		{
			// Any exception from the constructor body becomes a Lua error here. No object is
			// passed along because none was read from the stack.
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Copies one SkillDataInfo into another, called from Lua as target:CopyFrom(source).
	/// CheckArgsCount rejects any call that does not have exactly two arguments, and CheckObject
	/// requires both to be SkillDataInfo. The field accessors are looser, reading index 1 with the
	/// unchecked ToObject. Nothing is pushed, so the Lua call returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyFrom(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SkillDataInfo skillDataInfo = (SkillDataInfo)ToLua.CheckObject<SkillDataInfo>(L, 1);
			SkillDataInfo skillDataInfo2 = (SkillDataInfo)ToLua.CheckObject<SkillDataInfo>(L, 2);
			// Index 1 is the receiver and index 2 the argument, so swapping the two Lua operands
			// swaps which object is overwritten.
			skillDataInfo.CopyFrom(skillDataInfo2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a named numeric update from Lua, written obj:SetProperty(name, number), to
	/// SkillDataInfo.SetProperty. Exactly three stack values are required: the object, a string
	/// name and a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetProperty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SkillDataInfo skillDataInfo = (SkillDataInfo)ToLua.CheckObject<SkillDataInfo>(L, 1);
			string propertyName = ToLua.CheckString(L, 2);
			// The Lua number is a double and is narrowed to float here. 0.1 arrives as
			// 0.100000001490116, and integers past 16777216 may lose their low bits; for example,
			// 16777217 becomes 16777216.
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			skillDataInfo.SetProperty(propertyName, num);
			result = 0;
		}
		catch (Exception e)
		{
			// A wrong argument count, a wrong argument type and any failure inside SetProperty all
			// surface as one Lua error. No field-specific message is supplied because the property
			// name is only known at runtime.
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Getter for the string field action_fx. It takes the receiver from stack index 1, pushes the
	/// field with lua_pushstring and returns 1, the number of values left for Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_action_fx(IntPtr L)
	{
		// obj is declared outside the try so that the catch can pass whatever was read from index
		// 1, including null, to toluaL_exception together with the field-specific message.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check here. A value of another type fails in the cast on the
			// next line with InvalidCastException, and a null receiver fails on the field read
			// with NullReferenceException; both are caught below.
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string action_fx = skillDataInfo.action_fx;
			LuaDLL.lua_pushstring(L, action_fx);
			// Returning 1 tells Lua that exactly one value, the pushed string, is the result of
			// the field read.
			result = 1;
		}
		catch (Exception e)
		{
			// The message text describes the nil-receiver case. The caught exception e is handed
			// over as well, so other failures still reach Lua as errors.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index action_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float add_rate. Widening float to double for lua_pushnumber is exact, so a
	/// stored 1.5f reads as 1.5 and a stored 0.1f reads as 0.100000001490116.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_add_rate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float add_rate = skillDataInfo.add_rate;
			LuaDLL.lua_pushnumber(L, (double)add_rate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index add_rate on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int add_type. The value goes out through lua_pushinteger, so Lua sees a whole
	/// number; the other int fields below use the same path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_add_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int add_type = skillDataInfo.add_type;
			LuaDLL.lua_pushinteger(L, add_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index add_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for angle_range. The field is an int even though its setter accepts any Lua number,
	/// so a value written as 45.8 reads back as 45.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_angle_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int angle_range = skillDataInfo.angle_range;
			LuaDLL.lua_pushinteger(L, angle_range);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index angle_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float attack. It pairs with set_attack, which narrows the incoming double
	/// back to float, so only float precision survives a round trip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack = skillDataInfo.attack;
			LuaDLL.lua_pushnumber(L, (double)attack);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for attack_range. Float is widened to double here, so any precision lost on the way
	/// in through set_attack_range is visible when read back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack_range = skillDataInfo.attack_range;
			LuaDLL.lua_pushnumber(L, (double)attack_range);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for attack_width, on the same float path as attack_range. A stored 2.5f reads as
	/// exactly 2.5 because 2.5 has an exact binary form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack_width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack_width = skillDataInfo.attack_width;
			LuaDLL.lua_pushnumber(L, (double)attack_width);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_width on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int attack_type. Stack index 1 must hold the SkillDataInfo, which field
	/// access on the object supplies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_type = skillDataInfo.attack_type;
			LuaDLL.lua_pushinteger(L, attack_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for attack_type_count. It returns the int unchanged; neither this getter nor the
	/// setter checks the range of the value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack_type_count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_type_count = skillDataInfo.attack_type_count;
			LuaDLL.lua_pushinteger(L, attack_type_count);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_type_count on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for batter_interval. The field is a string and reaches Lua through lua_pushstring, so
	/// scripts get text even when it holds digits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_batter_interval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string batter_interval = skillDataInfo.batter_interval;
			LuaDLL.lua_pushstring(L, batter_interval);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index batter_interval on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for attack_times. It reads the int from the receiver at index 1 and pushes it as a
	/// Lua integer, for a result count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attack_times(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_times = skillDataInfo.attack_times;
			LuaDLL.lua_pushinteger(L, attack_times);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_times on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int cd. The matching setter truncates, so writing cd = 2.9 in Lua reads back
	/// as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int cd = skillDataInfo.cd;
			LuaDLL.lua_pushinteger(L, cd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int condition. On failure the error message names condition, which helps a
	/// Lua stack trace point at this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_condition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int condition = skillDataInfo.condition;
			LuaDLL.lua_pushinteger(L, condition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index condition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string cost_value1. The local is named cost_value, but it holds cost_value1;
	/// lua_pushstring hands it to Lua as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cost_value1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value = skillDataInfo.cost_value1;
			LuaDLL.lua_pushstring(L, cost_value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for cost_value2, on the same string path as cost_value1 but reading the second field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cost_value2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value = skillDataInfo.cost_value2;
			LuaDLL.lua_pushstring(L, cost_value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for cost_value_running. The string field is pushed unchanged with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cost_value_running(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value_running = skillDataInfo.cost_value_running;
			LuaDLL.lua_pushstring(L, cost_value_running);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value_running on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string desc. The field is pushed with no formatting or lookup applied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_desc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string desc = skillDataInfo.desc;
			LuaDLL.lua_pushstring(L, desc);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index desc on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int duration. duration and duration_num are separate fields with separate
	/// accessors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int duration = skillDataInfo.duration;
			LuaDLL.lua_pushinteger(L, duration);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for duration_num, which returns the int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_duration_num(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int duration_num = skillDataInfo.duration_num;
			LuaDLL.lua_pushinteger(L, duration_num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration_num on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for effect_id. Despite the id suffix the field is a string, so Lua compares it as
	/// one: "10" == 10 is false in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effect_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string effect_id = skillDataInfo.effect_id;
			LuaDLL.lua_pushstring(L, effect_id);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index effect_id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float explode_range. A stored 3.3f reads in Lua as 3.2999999523162842 rather
	/// than 3.3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_explode_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float explode_range = skillDataInfo.explode_range;
			LuaDLL.lua_pushnumber(L, (double)explode_range);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index explode_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string fx, pushed as-is with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string fx = skillDataInfo.fx;
			LuaDLL.lua_pushstring(L, fx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for group_id. The int is pushed with lua_pushinteger, so unlike effect_id it compares
	/// equal to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_group_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int group_id = skillDataInfo.group_id;
			LuaDLL.lua_pushinteger(L, group_id);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index group_id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float harm, widened to double and pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_harm(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float harm = skillDataInfo.harm;
			LuaDLL.lua_pushnumber(L, (double)harm);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index harm on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string icon, pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_icon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string icon = skillDataInfo.icon;
			LuaDLL.lua_pushstring(L, icon);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index icon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int id. The setter truncates toward zero, so an id written as 1001.9 reads
	/// back as 1001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int id = skillDataInfo.id;
			LuaDLL.lua_pushinteger(L, id);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for is_show_text. The bool goes out through lua_pushboolean, so Lua sees true or
	/// false, not 1 or 0; a false value is falsy in Lua conditions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_is_show_text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			bool is_show_text = skillDataInfo.is_show_text;
			LuaDLL.lua_pushboolean(L, is_show_text);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index is_show_text on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int move, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_move(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int move = skillDataInfo.move;
			LuaDLL.lua_pushinteger(L, move);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index move on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string name, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string name = skillDataInfo.name;
			LuaDLL.lua_pushstring(L, name);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int object_type. No conversion takes place beyond int to Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_object_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int object_type = skillDataInfo.object_type;
			LuaDLL.lua_pushinteger(L, object_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index object_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int powerswitch, returned as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_powerswitch(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int powerswitch = skillDataInfo.powerswitch;
			LuaDLL.lua_pushinteger(L, powerswitch);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index powerswitch on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int purify, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_purify(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int purify = skillDataInfo.purify;
			LuaDLL.lua_pushinteger(L, purify);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index purify on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float rate. A write of 0.25 round-trips exactly because 0.25 is a power of
	/// two, while 0.2 comes back as 0.20000000298023224.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float rate = skillDataInfo.rate;
			LuaDLL.lua_pushnumber(L, (double)rate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index rate on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int run, returned as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_run(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int run = skillDataInfo.run;
			LuaDLL.lua_pushinteger(L, run);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index run on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int shock, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shock(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int shock = skillDataInfo.shock;
			LuaDLL.lua_pushinteger(L, shock);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index shock on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for skill_hit. The field is a string, so it reaches Lua as a string and not as a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skill_hit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string skill_hit = skillDataInfo.skill_hit;
			LuaDLL.lua_pushstring(L, skill_hit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index skill_hit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string sound, pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string sound = skillDataInfo.sound;
			LuaDLL.lua_pushstring(L, sound);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index sound on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int stage, returned as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int stage = skillDataInfo.stage;
			LuaDLL.lua_pushinteger(L, stage);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stage on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float suck, widened to double for lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_suck(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float suck = skillDataInfo.suck;
			LuaDLL.lua_pushnumber(L, (double)suck);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index suck on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int energy, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_energy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int energy = skillDataInfo.energy;
			LuaDLL.lua_pushinteger(L, energy);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index energy on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int summon. Unlike summon_count, it has no fractional part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_summon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int summon = skillDataInfo.summon;
			LuaDLL.lua_pushinteger(L, summon);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for summon_count. This count is a float, so it is pushed with lua_pushnumber and may
	/// carry a fraction such as 1.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_summon_count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float summon_count = skillDataInfo.summon_count;
			LuaDLL.lua_pushnumber(L, (double)summon_count);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_count on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string summon_skills, pushed with lua_pushstring; any structure inside the
	/// text is left for Lua to interpret.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_summon_skills(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string summon_skills = skillDataInfo.summon_skills;
			LuaDLL.lua_pushstring(L, summon_skills);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_skills on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int summon_time. warning_time, by contrast, is a float, so the two time
	/// fields convert differently.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_summon_time(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int summon_time = skillDataInfo.summon_time;
			LuaDLL.lua_pushinteger(L, summon_time);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_time on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int target, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_target(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int target = skillDataInfo.target;
			LuaDLL.lua_pushinteger(L, target);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string throw_fx, pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_throw_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string throw_fx = skillDataInfo.throw_fx;
			LuaDLL.lua_pushstring(L, throw_fx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index throw_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for transformer. The field is a string, so Lua receives text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_transformer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string transformer = skillDataInfo.transformer;
			LuaDLL.lua_pushstring(L, transformer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index transformer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int trigger, returned as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_trigger(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger = skillDataInfo.trigger;
			LuaDLL.lua_pushinteger(L, trigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for trigger_type1. Its local is named trigger_type, the same as in the trigger_type2
	/// getter, but it reads the first field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_trigger_type1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type = skillDataInfo.trigger_type1;
			LuaDLL.lua_pushinteger(L, trigger_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for trigger_type2, which reads the second of the two numbered trigger fields as an
	/// int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_trigger_type2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type = skillDataInfo.trigger_type2;
			LuaDLL.lua_pushinteger(L, trigger_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int trigger_type_running, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_trigger_type_running(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type_running = skillDataInfo.trigger_type_running;
			LuaDLL.lua_pushinteger(L, trigger_type_running);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type_running on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int value, returned as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int value = skillDataInfo.value;
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index value on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string warning_effect, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_warning_effect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string warning_effect = skillDataInfo.warning_effect;
			LuaDLL.lua_pushstring(L, warning_effect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_effect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the string warning_fx, pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_warning_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string warning_fx = skillDataInfo.warning_fx;
			LuaDLL.lua_pushstring(L, warning_fx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the float warning_time, widened to double; 0.5f reads exactly as 0.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_warning_time(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float warning_time = skillDataInfo.warning_time;
			LuaDLL.lua_pushnumber(L, (double)warning_time);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_time on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the int target_race_type, the last pair that Register binds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_target_race_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int target_race_type = skillDataInfo.target_race_type;
			LuaDLL.lua_pushinteger(L, target_race_type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index target_race_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for action_fx. It takes the receiver at index 1 and the new value at index 2, assigns
	/// the value and returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_action_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			// CheckString validates argument 2. If it fails, control jumps to the catch and the
			// field keeps its old value.
			string action_fx = ToLua.CheckString(L, 2);
			skillDataInfo.action_fx = action_fx;
			// A setter returns 0 because an assignment in Lua produces no result values.
			result = 0;
		}
		catch (Exception e)
		{
			// Setters reuse their getter's message, so a failed write and a failed read of the
			// same field report the same text.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index action_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for add_rate. The Lua number is narrowed from double to float, so writing 0.1 stores
	/// 0.100000001490116 and that is what the getter later returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_add_rate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			// The cast to float rounds to the nearest float; doubles beyond the float range become
			// infinity.
			float add_rate = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.add_rate = add_rate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index add_rate on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for add_type. The (int) cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes
	/// -2. A double outside the int range gives an unspecified result under C#'s default unchecked
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_add_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int add_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.add_type = add_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index add_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for angle_range. The value is truncated to int with no range check, so 400 and -30
	/// are stored as given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_angle_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int angle_range = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.angle_range = angle_range;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index angle_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for attack. The double from luaL_checknumber is narrowed to float before it is
	/// stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack = attack;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for attack_range. The value is narrowed to float and stored without validation;
	/// negative values are accepted as-is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack_range = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack_range = attack_range;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for attack_width. A non-number argument 2 makes luaL_checknumber fail, and the field
	/// is left unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack_width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float attack_width = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack_width = attack_width;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_width on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for the int attack_type. Any Lua number is accepted and truncated, so 3.0 and 3.9
	/// both store 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack_type = attack_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for attack_type_count. The value is truncated to int, and nothing ties it to
	/// attack_type or to any other field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack_type_count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_type_count = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack_type_count = attack_type_count;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_type_count on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for batter_interval. It reads a string via CheckString, so the Lua value is not
	/// parsed into a number here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_batter_interval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string batter_interval = ToLua.CheckString(L, 2);
			skillDataInfo.batter_interval = batter_interval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index batter_interval on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for attack_times. The Lua number is truncated to int, so 1.99 stores 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attack_times(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int attack_times = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.attack_times = attack_times;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index attack_times on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for cd. The value is truncated to int with no lower bound, so a negative cd is stored
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int cd = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.cd = cd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for condition. Argument 2 is read with luaL_checknumber and cast to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_condition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int condition = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.condition = condition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index condition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for cost_value1. A string is read from index 2 and assigned directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cost_value1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value = ToLua.CheckString(L, 2);
			skillDataInfo.cost_value1 = cost_value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for cost_value2, with the same string handling as cost_value1 but writing the second
	/// field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cost_value2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value = ToLua.CheckString(L, 2);
			skillDataInfo.cost_value2 = cost_value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for cost_value_running, which assigns the string from argument 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cost_value_running(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string cost_value_running = ToLua.CheckString(L, 2);
			skillDataInfo.cost_value_running = cost_value_running;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cost_value_running on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for desc. The string is stored as given, with no length check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_desc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string desc = ToLua.CheckString(L, 2);
			skillDataInfo.desc = desc;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index desc on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for duration. The number is truncated to int, so 2.5 stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int duration = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.duration = duration;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for duration_num. The number is truncated to int; it is independent of duration.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_duration_num(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int duration_num = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.duration_num = duration_num;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index duration_num on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for effect_id. It reads a string, so scripts that hold a numeric id must assign it in
	/// string form for it to be stored as text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effect_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string effect_id = ToLua.CheckString(L, 2);
			skillDataInfo.effect_id = effect_id;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index effect_id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for explode_range. The value is narrowed to float, so 3.3 is stored as
	/// 3.2999999523162842.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_explode_range(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float explode_range = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.explode_range = explode_range;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index explode_range on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for fx, which stores the string from argument 2 unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string fx = ToLua.CheckString(L, 2);
			skillDataInfo.fx = fx;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for group_id. The value is truncated to int, so 7.6 stores 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_group_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int group_id = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.group_id = group_id;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index group_id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for harm. The Lua number is narrowed to float and stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_harm(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float harm = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.harm = harm;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index harm on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for icon. The string from index 2 is assigned directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_icon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string icon = ToLua.CheckString(L, 2);
			skillDataInfo.icon = icon;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index icon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for id. The value is truncated toward zero, so -3.5 stores -3; no uniqueness is
	/// enforced here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.id = id;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for is_show_text. luaL_checkboolean reads argument 2 as a boolean, and this is the
	/// only setter that does not go through a number or string check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_is_show_text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			bool is_show_text = LuaDLL.luaL_checkboolean(L, 2);
			skillDataInfo.is_show_text = is_show_text;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index is_show_text on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for move. The number is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_move(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int move = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.move = move;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index move on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for name, which stores the string from argument 2 unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string name = ToLua.CheckString(L, 2);
			skillDataInfo.name = name;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for object_type. The Lua number is cast to int and stored with no range check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_object_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int object_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.object_type = object_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index object_type on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for powerswitch. The value is truncated to int; 1.0 and 1.5 both store 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_powerswitch(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int powerswitch = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.powerswitch = powerswitch;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index powerswitch on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for purify, which truncates the number to int and stores it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_purify(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int purify = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.purify = purify;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index purify on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for rate. The value is narrowed to float, so 0.2 is stored as 0.20000000298023224.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float rate = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.rate = rate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index rate on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for run, which casts the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_run(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int run = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.run = run;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index run on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for shock. The number is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shock(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int shock = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.shock = shock;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index shock on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for skill_hit. A string is read via CheckString and assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skill_hit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string skill_hit = ToLua.CheckString(L, 2);
			skillDataInfo.skill_hit = skill_hit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index skill_hit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for sound, which stores the string from argument 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string sound = ToLua.CheckString(L, 2);
			skillDataInfo.sound = sound;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index sound on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for stage. The value is truncated to int, so 2.99 stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int stage = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.stage = stage;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stage on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for suck. The Lua number is narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_suck(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float suck = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.suck = suck;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index suck on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for energy. The value is truncated to int with no bound check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_energy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int energy = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.energy = energy;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index energy on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for summon. The number is cast to int, so fractions are dropped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_summon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int summon = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.summon = summon;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for summon_count. The value is narrowed to float, so it keeps a fraction: 2.5 is
	/// stored as 2.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_summon_count(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float summon_count = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.summon_count = summon_count;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_count on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for summon_skills, which stores the string unchanged; it is not parsed here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_summon_skills(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string summon_skills = ToLua.CheckString(L, 2);
			skillDataInfo.summon_skills = summon_skills;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_skills on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for summon_time. The value is truncated to int, so 1.5 stores 1, unlike warning_time,
	/// which keeps 1.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_summon_time(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int summon_time = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.summon_time = summon_time;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index summon_time on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for target, which casts the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_target(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int target = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.target = target;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index target on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for throw_fx, which assigns the string from argument 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_throw_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string throw_fx = ToLua.CheckString(L, 2);
			skillDataInfo.throw_fx = throw_fx;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index throw_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for transformer. The value is read as a string and stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_transformer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string transformer = ToLua.CheckString(L, 2);
			skillDataInfo.transformer = transformer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index transformer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for trigger. The number is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_trigger(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.trigger = trigger;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for trigger_type1. Argument 2 is truncated to int and written to the first numbered
	/// trigger field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_trigger_type1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.trigger_type1 = trigger_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for trigger_type2, with the same int truncation, writing the second field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_trigger_type2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.trigger_type2 = trigger_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for trigger_type_running, which casts the Lua number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_trigger_type_running(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int trigger_type_running = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.trigger_type_running = trigger_type_running;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index trigger_type_running on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for value. The number is truncated to int, so 10.9 stores 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_value(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.value = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index value on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for warning_effect, which stores the string from argument 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_warning_effect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string warning_effect = ToLua.CheckString(L, 2);
			skillDataInfo.warning_effect = warning_effect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_effect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for warning_fx. A string is read via CheckString and assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_warning_fx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			string warning_fx = ToLua.CheckString(L, 2);
			skillDataInfo.warning_fx = warning_fx;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_fx on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for warning_time. The value is narrowed to float, so 0.5 is stored exactly and 0.3 as
	/// 0.30000001192092896.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_warning_time(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			float warning_time = (float)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.warning_time = warning_time;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index warning_time on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for target_race_type, the last accessor Register binds. The Lua number is truncated
	/// to int and stored, and 0 is returned because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_target_race_type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillDataInfo skillDataInfo = (SkillDataInfo)obj;
			int target_race_type = (int)LuaDLL.luaL_checknumber(L, 2);
			skillDataInfo.target_race_type = target_race_type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index target_race_type on a nil value");
		}
		return result;
	}
}
