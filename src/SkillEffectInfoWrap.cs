/*
 * Exposes SkillEffectInfo to Lua through the ToLua binding layer. Register declares the Lua class
 * and maps each Lua-visible name to one of the static callbacks below. Lua later calls those
 * callbacks with its raw state pointer. Each callback reads its arguments from the Lua stack,
 * converts them to the C# field's type, and reads or writes that field on the object at stack
 * index 1. It then returns how many results it pushed: getters push one value and return 1,
 * setters assign and return 0. Exceptions thrown inside a callback are caught and passed to
 * LuaDLL.toluaL_exception, whose return value the callback returns.
 */
using System;
using LuaInterface;

public class SkillEffectInfoWrap
{
	/// <summary>
	/// BeginClass opens the class table for SkillEffectInfo with System.Object as its base. Every
	/// RegFunction and RegVar call up to EndClass lands in that table, so new registrations must
	/// stay between those two calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SkillEffectInfo), typeof(System.Object));
		// Lua names are bound to callbacks by these strings, so editing a string changes the name
		// scripts must use while the C# method stays the same.
		L.RegFunction("CopyFrom", CopyFrom);
		L.RegFunction("SetProperty", SetProperty);
		// New is the Lua-side constructor, so scripts write SkillEffectInfo.New() and reach
		// _CreateSkillEffectInfo below.
		L.RegFunction("New", _CreateSkillEffectInfo);
		// __tostring is the metamethod Lua's tostring consults; it is delegated to the shared
		// ToLua.op_ToString.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a field name with a getter and a setter, and Lua reads and writes of
		// obj.name route to that pair. Both callbacks of a pair use the same C# type for the
		// field: int, float, string or object.
		L.RegVar("trigger_type", get_trigger_type, set_trigger_type);
		L.RegVar("id", get_id, set_id);
		L.RegVar("shield_life", get_shield_life, set_shield_life);
		L.RegVar("bear_time", get_bear_time, set_bear_time);
		L.RegVar("effect_type", get_effect_type, set_effect_type);
		L.RegVar("harm", get_harm, set_harm);
		L.RegVar("physical_atk_rate", get_physical_atk_rate, set_physical_atk_rate);
		L.RegVar("magic_atk_rate", get_magic_atk_rate, set_magic_atk_rate);
		L.RegVar("physical_def_rate", get_physical_def_rate, set_physical_def_rate);
		L.RegVar("magic_def_rate", get_magic_def_rate, set_magic_def_rate);
		L.RegVar("life_rate", get_life_rate, set_life_rate);
		L.RegVar("hit_level", get_hit_level, set_hit_level);
		L.RegVar("crit", get_crit, set_crit);
		L.RegVar("dodge", get_dodge, set_dodge);
		L.RegVar("crit_hurt", get_crit_hurt, set_crit_hurt);
		L.RegVar("block", get_block, set_block);
		L.RegVar("tough", get_tough, set_tough);
		L.RegVar("attack_speed", get_attack_speed, set_attack_speed);
		L.RegVar("move_speed", get_move_speed, set_move_speed);
		L.RegVar("suck_level", get_suck_level, set_suck_level);
		L.RegVar("life_recover", get_life_recover, set_life_recover);
		L.RegVar("spell_pen", get_spell_pen, set_spell_pen);
		L.RegVar("phy_pen", get_phy_pen, set_phy_pen);
		L.RegVar("cure", get_cure, set_cure);
		L.RegVar("shu_duration", get_shu_duration, set_shu_duration);
		L.RegVar("dot", get_dot, set_dot);
		L.RegVar("dot_type", get_dot_type, set_dot_type);
		L.RegVar("dot_duration", get_dot_duration, set_dot_duration);
		L.RegVar("dotup_value", get_dotup_value, set_dotup_value);
		L.RegVar("no_debuff", get_no_debuff, set_no_debuff);
		L.RegVar("energy", get_energy, set_energy);
		L.RegVar("buff_num_max", get_buff_num_max, set_buff_num_max);
		L.RegVar("debuff_rate", get_debuff_rate, set_debuff_rate);
		L.RegVar("icon", get_icon, set_icon);
		L.RegVar("attack_delay", get_attack_delay, set_attack_delay);
		L.RegVar("value1", get_value1, set_value1);
		L.RegVar("value2", get_value2, set_value2);
		L.RegVar("end_conditions", get_end_conditions, set_end_conditions);
		L.RegVar("rand_buff_fx", get_rand_buff_fx, set_rand_buff_fx);
		L.RegVar("fx", get_fx, set_fx);
		L.RegVar("text_fx", get_text_fx, set_text_fx);
		L.RegVar("buff_target", get_buff_target, set_buff_target);
		L.RegVar("taunt", get_taunt, set_taunt);
		L.RegVar("slience", get_slience, set_slience);
		L.RegVar("repel", get_repel, set_repel);
		L.RegVar("push", get_push, set_push);
		L.RegVar("pull", get_pull, set_pull);
		L.RegVar("face_repel", get_face_repel, set_face_repel);
		L.RegVar("dizzy", get_dizzy, set_dizzy);
		L.RegVar("fear", get_fear, set_fear);
		L.RegVar("fly", get_fly, set_fly);
		L.RegVar("clear", get_clear, set_clear);
		L.RegVar("charm", get_charm, set_charm);
		L.RegVar("cd", get_cd, set_cd);
		L.RegVar("life", get_life, set_life);
		L.RegVar("physical_atk", get_physical_atk, set_physical_atk);
		L.RegVar("magic_atk", get_magic_atk, set_magic_atk);
		L.RegVar("physical_def", get_physical_def, set_physical_def);
		L.RegVar("magic_def", get_magic_def, set_magic_def);
		// baseInfo is the only field registered here that carries an object rather than a number
		// or string, so its pair uses PushObject and CheckObject.
		L.RegVar("baseInfo", get_baseInfo, set_baseInfo);
		// EndClass closes the table opened by BeginClass; anything registered after this line
		// would not belong to SkillEffectInfo.
		L.EndClass();
	}
	/// <summary>
	/// Constructor callback behind New; it accepts only an empty argument list and pushes one fresh
	/// instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSkillEffectInfo(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua placed on the stack for this call.
			int count = LuaDLL.lua_gettop(L);

			// Zero arguments is the only accepted shape. SkillEffectInfo.New() passes none, while
			// SkillEffectInfo:New() passes the class table as argument 1, giving a count of 1 and
			// taking the error branch.
			if (count == 0)
			{
				SkillEffectInfo obj = new SkillEffectInfo();
				// PushObject leaves the new instance on the Lua stack, and returning 1 tells Lua
				// that one result was pushed.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any other argument count is reported to Lua as an error carrying this message
				// through luaL_throw.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillEffectInfo.New");
			}
		}
		catch(Exception e)
		{
			// This overload gets no target object or nil-value message because no instance exists
			// yet when the constructor fails.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Binds obj:CopyFrom(data). The colon call puts the receiver at index 1 and the source at
	/// index 2, and both are forwarded to SkillEffectInfo.CopyFrom.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CopyFrom(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, so obj.CopyFrom(data) written with a dot passes
			// only one and fails here.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject type-checks each argument, so a plain table or an object of another
			// class raises a Lua error before CopyFrom runs.
			SkillEffectInfo obj = (SkillEffectInfo)ToLua.CheckObject<SkillEffectInfo>(L, 1);
			SkillEffectInfo data = (SkillEffectInfo)ToLua.CheckObject<SkillEffectInfo>(L, 2);
			obj.CopyFrom(data);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Binds obj:SetProperty(name, value), forwarding a property name and a number to
	/// SkillEffectInfo.SetProperty.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetProperty(IntPtr L)
	{
		try
		{
			// Receiver, name and value make exactly three stack slots; any other count is
			// rejected.
			ToLua.CheckArgsCount(L, 3);
			SkillEffectInfo obj = (SkillEffectInfo)ToLua.CheckObject<SkillEffectInfo>(L, 1);
			// The name is read as a string and passed on unchanged; which names have an effect is
			// decided inside SkillEffectInfo.SetProperty.
			string arg0 = ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, and the cast narrows it to float. 0.1 becomes
			// 0.100000001490116, and integers past 16777216 lose exactness, so 16777217 becomes
			// 16777216.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetProperty(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Every get_ callback below has this shape: read the instance at index 1, copy one field into
	/// a local, push it, and return 1. Int fields use lua_pushinteger, float fields lua_pushnumber
	/// and string fields lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_trigger_type(IntPtr L)
	{
		// Declared outside the try so the catch block can hand whatever ToObject returned to
		// toluaL_exception.
		object o = null;

		try
		{
			// ToObject does not check the type; the check happens in the cast on the next line.
			o = ToLua.ToObject(L, 1);
			// A userdata of another class throws InvalidCastException here. A null o casts to
			// null, and the field read below then throws NullReferenceException.
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.trigger_type;
			// trigger_type is an int, so it is pushed with lua_pushinteger.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// o is still null if ToObject threw or found nothing, and the message names the field
			// that was being read.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index trigger_type on a nil value");
		}
	}
	/// <summary>
	/// id is an int field and takes the same lua_pushinteger path as trigger_type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.id;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}
	/// <summary>
	/// shield_life is a float. lua_pushnumber widens it to double, so 0.1f arrives as
	/// 0.10000000149011612 while 0.5f arrives exactly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shield_life(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.shield_life;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shield_life on a nil value");
		}
	}
	/// <summary>
	/// bear_time is an int, so unlike the float fields around it, it goes through lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bear_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.bear_time;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bear_time on a nil value");
		}
	}
	/// <summary>
	/// effect_type is a float field pushed with lua_pushnumber; a stored 2f reads in Lua as the
	/// number 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_effect_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.effect_type;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index effect_type on a nil value");
		}
	}
	/// <summary>
	/// harm is a float. Widening float to double is exact, so Lua sees precisely the stored float,
	/// e.g. 1.5f as 1.5.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_harm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.harm;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index harm on a nil value");
		}
	}
	/// <summary>
	/// Float read. What comes back is the value after the setter's float narrowing, so 0.3 written
	/// reads as 0.30000001192092896.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_physical_atk_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.physical_atk_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_atk_rate on a nil value");
		}
	}
	/// <summary>
	/// Same float path as physical_atk_rate; the getter applies no scaling or rounding of its own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magic_atk_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.magic_atk_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_atk_rate on a nil value");
		}
	}
	/// <summary>
	/// Float read; if index 1 holds nil, the catch reports the physical_def_rate message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_physical_def_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.physical_def_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_def_rate on a nil value");
		}
	}
	/// <summary>
	/// Float read through lua_pushnumber, returning one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magic_def_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.magic_def_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_def_rate on a nil value");
		}
	}
	/// <summary>
	/// Float read; 0.25f is exactly representable and comes back to Lua as 0.25.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_life_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.life_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life_rate on a nil value");
		}
	}
	/// <summary>
	/// hit_level is stored as a float, so fractional values such as 1.5 survive a write followed by
	/// a read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hit_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.hit_level;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index hit_level on a nil value");
		}
	}
	/// <summary>
	/// Float read with no clamping; whatever value set_crit stored is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_crit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.crit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crit on a nil value");
		}
	}
	/// <summary>
	/// Float read of the field as it stands; the wrapper substitutes no default of its own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dodge(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.dodge;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dodge on a nil value");
		}
	}
	/// <summary>
	/// crit_hurt is a separate float field from crit and is read and pushed on its own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_crit_hurt(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.crit_hurt;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crit_hurt on a nil value");
		}
	}
	/// <summary>
	/// Float read; the Lua key block matches the C# field name exactly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_block(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.block;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index block on a nil value");
		}
	}
	/// <summary>
	/// Float read; a NaN stored from Lua, such as 0/0, comes back as NaN because the getter does no
	/// checks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tough(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.tough;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tough on a nil value");
		}
	}
	/// <summary>
	/// Float read; values above 16777216 may already have been rounded when they were written
	/// through the float setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack_speed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.attack_speed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_speed on a nil value");
		}
	}
	/// <summary>
	/// Float read pushed with lua_pushnumber, returning one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_move_speed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.move_speed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index move_speed on a nil value");
		}
	}
	/// <summary>
	/// suck_level is a float, so it takes the lua_pushnumber path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_suck_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.suck_level;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index suck_level on a nil value");
		}
	}
	/// <summary>
	/// Float read; negative values pass through unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_life_recover(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.life_recover;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life_recover on a nil value");
		}
	}
	/// <summary>
	/// Float read of spell_pen, which is independent of phy_pen below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_spell_pen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.spell_pen;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index spell_pen on a nil value");
		}
	}
	/// <summary>
	/// Float read of phy_pen through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_phy_pen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.phy_pen;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index phy_pen on a nil value");
		}
	}
	/// <summary>
	/// Float read; an infinity stored by an overflowing write reads back as inf in Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cure(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.cure;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cure on a nil value");
		}
	}
	/// <summary>
	/// shu_duration is a float and is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shu_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.shu_duration;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shu_duration on a nil value");
		}
	}
	/// <summary>
	/// dot is a float, while dot_type below is an int, so the two use different push calls.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dot(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.dot;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot on a nil value");
		}
	}
	/// <summary>
	/// dot_type is an int and goes through lua_pushinteger, unlike dot and dot_duration.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dot_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.dot_type;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot_type on a nil value");
		}
	}
	/// <summary>
	/// Float read of dot_duration through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dot_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.dot_duration;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot_duration on a nil value");
		}
	}
	/// <summary>
	/// Float read of dotup_value through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dotup_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.dotup_value;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dotup_value on a nil value");
		}
	}
	/// <summary>
	/// no_debuff is an int, not a bool, so Lua receives a number. Because 0 is truthy in Lua,
	/// scripts must compare it with a number rather than test it directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_no_debuff(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.no_debuff;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index no_debuff on a nil value");
		}
	}
	/// <summary>
	/// Float read of energy through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_energy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.energy;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index energy on a nil value");
		}
	}
	/// <summary>
	/// buff_num_max is an int, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buff_num_max(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.buff_num_max;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buff_num_max on a nil value");
		}
	}
	/// <summary>
	/// Float read; 0.15 written from Lua reads back as 0.15000000596046448 after the float round
	/// trip.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_debuff_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.debuff_rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debuff_rate on a nil value");
		}
	}
	/// <summary>
	/// icon is a string pushed with lua_pushstring, which makes a Lua string of it; later
	/// assignments to the C# field do not change a value Lua already holds.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string ret = obj.icon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index icon on a nil value");
		}
	}
	/// <summary>
	/// Float read of attack_delay through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack_delay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.attack_delay;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_delay on a nil value");
		}
	}
	/// <summary>
	/// value1 and value2 are plain float fields; the wrapper gives them no meaning beyond reading
	/// and writing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value1(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.value1;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value1 on a nil value");
		}
	}
	/// <summary>
	/// Float read of value2, the second of the two plain float slots.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.value2;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value2 on a nil value");
		}
	}
	/// <summary>
	/// end_conditions is a single int, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_end_conditions(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.end_conditions;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index end_conditions on a nil value");
		}
	}
	/// <summary>
	/// String read of rand_buff_fx through lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rand_buff_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string ret = obj.rand_buff_fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rand_buff_fx on a nil value");
		}
	}
	/// <summary>
	/// String read of fx through lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string ret = obj.fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fx on a nil value");
		}
	}
	/// <summary>
	/// String read of text_fx through lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_text_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string ret = obj.text_fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index text_fx on a nil value");
		}
	}
	/// <summary>
	/// buff_target is an int, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buff_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int ret = obj.buff_target;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buff_target on a nil value");
		}
	}
	/// <summary>
	/// The fields from taunt through charm are all floats, and all of them use lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_taunt(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.taunt;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index taunt on a nil value");
		}
	}
	/// <summary>
	/// Float read; the Lua key is spelled slience, exactly as the C# field is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slience(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.slience;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index slience on a nil value");
		}
	}
	/// <summary>
	/// Float read of repel, kept apart from face_repel further down.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_repel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.repel;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index repel on a nil value");
		}
	}
	/// <summary>
	/// Float read of push through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_push(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.push;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index push on a nil value");
		}
	}
	/// <summary>
	/// Float read of pull through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pull(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.pull;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pull on a nil value");
		}
	}
	/// <summary>
	/// Float read of face_repel, a separate field from repel.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_face_repel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.face_repel;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index face_repel on a nil value");
		}
	}
	/// <summary>
	/// Float read of dizzy through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dizzy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.dizzy;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dizzy on a nil value");
		}
	}
	/// <summary>
	/// Float read of fear through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.fear;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fear on a nil value");
		}
	}
	/// <summary>
	/// Float read of fly through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fly(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.fly;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fly on a nil value");
		}
	}
	/// <summary>
	/// Float read of clear; the name is a field here, not a method, so Lua reads it as obj.clear.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_clear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.clear;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index clear on a nil value");
		}
	}
	/// <summary>
	/// Float read of charm, the last of the float group that starts at taunt.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_charm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.charm;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index charm on a nil value");
		}
	}
	/// <summary>
	/// Float read of cd through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.cd;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cd on a nil value");
		}
	}
	/// <summary>
	/// Float read of life, separate from life_rate and life_recover.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_life(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.life;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life on a nil value");
		}
	}
	/// <summary>
	/// physical_atk, magic_atk, physical_def and magic_def are floats kept apart from the matching
	/// _rate fields above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_physical_atk(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.physical_atk;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_atk on a nil value");
		}
	}
	/// <summary>
	/// Float read of magic_atk through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magic_atk(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.magic_atk;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_atk on a nil value");
		}
	}
	/// <summary>
	/// Float read of physical_def through lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_physical_def(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.physical_def;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_def on a nil value");
		}
	}
	/// <summary>
	/// Float read of magic_def, the last numeric getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_magic_def(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float ret = obj.magic_def;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_def on a nil value");
		}
	}
	/// <summary>
	/// baseInfo is the only object-typed field, so ToLua.PushObject wraps it for Lua instead of a
	/// numeric or string push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_baseInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			EffectBaseCardInfo ret = obj.baseInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index baseInfo on a nil value");
		}
	}
	/// <summary>
	/// Every set_ callback below has this shape: receiver at index 1 and new value at index 2. The
	/// value is converted to the field's C# type and assigned, and 0 is returned because nothing is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_trigger_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			// luaL_checknumber raises a Lua error if argument 2 is not a number. The int cast then
			// truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The assignment comes only after the conversion succeeds, so a bad argument leaves
			// trigger_type as it was.
			obj.trigger_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil-value message is reused for writes, so assigning to a field of a nil
			// receiver reports an index of trigger_type.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index trigger_type on a nil value");
		}
	}
	/// <summary>
	/// The int cast truncates, so id written as 7.5 is stored as 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}
	/// <summary>
	/// Narrowed to float; 1e39 exceeds the float range and is stored as infinity.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shield_life(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.shield_life = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shield_life on a nil value");
		}
	}
	/// <summary>
	/// The int cast drops the fraction, so 2.999 is stored as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bear_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bear_time = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bear_time on a nil value");
		}
	}
	/// <summary>
	/// Stored as a float; whole numbers up to 16777216 are kept exactly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_effect_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.effect_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index effect_type on a nil value");
		}
	}
	/// <summary>
	/// Float narrowing: 16777217 written from Lua is stored as 16777216.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_harm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.harm = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index harm on a nil value");
		}
	}
	/// <summary>
	/// Float narrowing: 0.3 is stored as 0.30000001192092896.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_physical_atk_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.physical_atk_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_atk_rate on a nil value");
		}
	}
	/// <summary>
	/// Same narrowing as physical_atk_rate; no range check is applied before the assignment.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magic_atk_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.magic_atk_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_atk_rate on a nil value");
		}
	}
	/// <summary>
	/// Float write; a non-number argument 2 raises in luaL_checknumber before the field is touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_physical_def_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.physical_def_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_def_rate on a nil value");
		}
	}
	/// <summary>
	/// Float write of magic_def_rate after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magic_def_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.magic_def_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_def_rate on a nil value");
		}
	}
	/// <summary>
	/// Float write; 0.25 narrows exactly, 0.2 does not.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_life_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.life_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life_rate on a nil value");
		}
	}
	/// <summary>
	/// Float write, so hit_level keeps fractions such as 1.5.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hit_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.hit_level = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index hit_level on a nil value");
		}
	}
	/// <summary>
	/// Float write with no clamping; negative or very large values are stored as narrowed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.crit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crit on a nil value");
		}
	}
	/// <summary>
	/// Float write of dodge after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dodge(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dodge = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dodge on a nil value");
		}
	}
	/// <summary>
	/// Float write of crit_hurt, independent of crit.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crit_hurt(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.crit_hurt = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crit_hurt on a nil value");
		}
	}
	/// <summary>
	/// Float write of block after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_block(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.block = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index block on a nil value");
		}
	}
	/// <summary>
	/// Float write; a NaN from Lua is stored as NaN.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tough(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.tough = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tough on a nil value");
		}
	}
	/// <summary>
	/// Float write of attack_speed after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack_speed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.attack_speed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_speed on a nil value");
		}
	}
	/// <summary>
	/// Float write of move_speed after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_move_speed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.move_speed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index move_speed on a nil value");
		}
	}
	/// <summary>
	/// Float write of suck_level after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_suck_level(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.suck_level = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index suck_level on a nil value");
		}
	}
	/// <summary>
	/// Float write; negative values are stored unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_life_recover(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.life_recover = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life_recover on a nil value");
		}
	}
	/// <summary>
	/// Float write of spell_pen after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_spell_pen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.spell_pen = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index spell_pen on a nil value");
		}
	}
	/// <summary>
	/// Float write of phy_pen after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_phy_pen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.phy_pen = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index phy_pen on a nil value");
		}
	}
	/// <summary>
	/// Float write; values beyond the float range become infinity.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cure(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.cure = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cure on a nil value");
		}
	}
	/// <summary>
	/// Float write of shu_duration after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shu_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.shu_duration = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shu_duration on a nil value");
		}
	}
	/// <summary>
	/// Float write of dot, which keeps fractions, unlike dot_type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dot(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dot = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot on a nil value");
		}
	}
	/// <summary>
	/// The int cast truncates, so dot_type written as 2.7 is stored as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dot_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.dot_type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot_type on a nil value");
		}
	}
	/// <summary>
	/// Float write of dot_duration after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dot_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dot_duration = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dot_duration on a nil value");
		}
	}
	/// <summary>
	/// Float write of dotup_value after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dotup_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dotup_value = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dotup_value on a nil value");
		}
	}
	/// <summary>
	/// The int cast stores 1.9 as 1 and -0.5 as 0; a Lua boolean is not a number and raises in
	/// luaL_checknumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_no_debuff(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.no_debuff = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index no_debuff on a nil value");
		}
	}
	/// <summary>
	/// Float write of energy after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_energy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.energy = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index energy on a nil value");
		}
	}
	/// <summary>
	/// The int cast truncates, so buff_num_max written as 4.8 is stored as 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buff_num_max(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.buff_num_max = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buff_num_max on a nil value");
		}
	}
	/// <summary>
	/// Float narrowing: 0.15 is stored as 0.15000000596046448.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_debuff_rate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.debuff_rate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index debuff_rate on a nil value");
		}
	}
	/// <summary>
	/// String setter: argument 2 is read with ToLua.CheckString instead of luaL_checknumber.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.icon = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index icon on a nil value");
		}
	}
	/// <summary>
	/// Float write of attack_delay after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack_delay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.attack_delay = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_delay on a nil value");
		}
	}
	/// <summary>
	/// Float write into the plain value1 slot.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value1(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value1 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value1 on a nil value");
		}
	}
	/// <summary>
	/// Float write into the plain value2 slot.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value2 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value2 on a nil value");
		}
	}
	/// <summary>
	/// The int cast truncates, so end_conditions written as 3.5 is stored as 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_end_conditions(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.end_conditions = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index end_conditions on a nil value");
		}
	}
	/// <summary>
	/// String write of rand_buff_fx, read through ToLua.CheckString.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rand_buff_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.rand_buff_fx = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rand_buff_fx on a nil value");
		}
	}
	/// <summary>
	/// String write of fx, read through ToLua.CheckString.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.fx = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fx on a nil value");
		}
	}
	/// <summary>
	/// String write of text_fx, read through ToLua.CheckString.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_text_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.text_fx = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index text_fx on a nil value");
		}
	}
	/// <summary>
	/// The int cast truncates, so buff_target written as 1.99 is stored as 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buff_target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.buff_target = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buff_target on a nil value");
		}
	}
	/// <summary>
	/// Float write of taunt, the first of the float group that runs to charm.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_taunt(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.taunt = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index taunt on a nil value");
		}
	}
	/// <summary>
	/// Float write; the Lua key slience matches the C# field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_slience(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.slience = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index slience on a nil value");
		}
	}
	/// <summary>
	/// Float write of repel, independent of face_repel.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_repel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.repel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index repel on a nil value");
		}
	}
	/// <summary>
	/// Float write of push after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_push(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.push = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index push on a nil value");
		}
	}
	/// <summary>
	/// Float write of pull after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_pull(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.pull = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index pull on a nil value");
		}
	}
	/// <summary>
	/// Float write of face_repel after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_face_repel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.face_repel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index face_repel on a nil value");
		}
	}
	/// <summary>
	/// Float write of dizzy after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dizzy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dizzy = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dizzy on a nil value");
		}
	}
	/// <summary>
	/// Float write of fear after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fear = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fear on a nil value");
		}
	}
	/// <summary>
	/// Float write of fly after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fly(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fly = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fly on a nil value");
		}
	}
	/// <summary>
	/// Float write to the clear field, reached from Lua as obj.clear = n.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_clear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.clear = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index clear on a nil value");
		}
	}
	/// <summary>
	/// Float write of charm, the last of the float group that starts at taunt.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_charm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.charm = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index charm on a nil value");
		}
	}
	/// <summary>
	/// Float write of cd after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.cd = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index cd on a nil value");
		}
	}
	/// <summary>
	/// Float write of life, separate from life_rate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_life(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.life = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index life on a nil value");
		}
	}
	/// <summary>
	/// Float write of physical_atk, separate from physical_atk_rate.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_physical_atk(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.physical_atk = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_atk on a nil value");
		}
	}
	/// <summary>
	/// Float write of magic_atk after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magic_atk(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.magic_atk = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_atk on a nil value");
		}
	}
	/// <summary>
	/// Float write of physical_def after narrowing from double.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_physical_def(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.physical_def = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index physical_def on a nil value");
		}
	}
	/// <summary>
	/// Float write of magic_def, the last numeric setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_magic_def(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.magic_def = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index magic_def on a nil value");
		}
	}
	/// <summary>
	/// Object setter: the receiver still comes from the unchecked ToObject, but the new value is
	/// type-checked.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_baseInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillEffectInfo obj = (SkillEffectInfo)o;
			// CheckObject<EffectBaseCardInfo> raises an error when argument 2 is of another type,
			// before baseInfo is assigned.
			EffectBaseCardInfo arg0 = (EffectBaseCardInfo)ToLua.CheckObject<EffectBaseCardInfo>(L, 2);
			obj.baseInfo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index baseInfo on a nil value");
		}
	}
}
