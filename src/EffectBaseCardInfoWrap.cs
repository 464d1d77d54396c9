/*
 * Binds EffectBaseCardInfo to Lua as a class with a zero-argument constructor, CopyFrom, a string
 * conversion and five fields exposed as read-write properties. Register maps each name to a static
 * callback. Each field has a getter that reads the object at stack slot 1 and pushes the field
 * value, and a setter that reads the new value from slot 2. The callbacks wrap their work in
 * try/catch and turn a C# exception into a Lua error with toluaL_exception, so failures surface in
 * the calling script.
 */
using System;
using LuaInterface;

public class EffectBaseCardInfoWrap
{
	/// <summary>
	/// The base type is object, and __tostring is bound to ToLua.op_ToString, so tostring on the
	/// userdata goes through that helper.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EffectBaseCardInfo), typeof(object), null);
		L.RegFunction("CopyFrom", new LuaCSFunction(CopyFrom));
		L.RegFunction("New", new LuaCSFunction(_CreateEffectBaseCardInfo));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("attacked_fx", new LuaCSFunction(get_attacked_fx), new LuaCSFunction(set_attacked_fx));
		L.RegVar("attacked_crit_fx", new LuaCSFunction(get_attacked_crit_fx), new LuaCSFunction(set_attacked_crit_fx));
		L.RegVar("attack_remote_fx", new LuaCSFunction(get_attack_remote_fx), new LuaCSFunction(set_attack_remote_fx));
		L.RegVar("attack_range", new LuaCSFunction(get_attack_range), new LuaCSFunction(set_attack_range));
		L.RegVar("attack_object", new LuaCSFunction(get_attack_object), new LuaCSFunction(set_attack_object));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateEffectBaseCardInfo(IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an object: EffectBaseCardInfo.New() returns
			// a fresh instance, while New(1) throws the invalid-arguments error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				EffectBaseCardInfo obj = new EffectBaseCardInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: EffectBaseCardInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CopyFrom(IntPtr L)
	{
		try
		{
			// Both slots must hold EffectBaseCardInfo. Slot 1 is the target that changes and slot
			// 2 is the source, so in Lua a:CopyFrom(b) copies from b into a.
			ToLua.CheckArgsCount(L, 2);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)ToLua.CheckObject<EffectBaseCardInfo>(L, 1);
			EffectBaseCardInfo arg0 = (EffectBaseCardInfo)ToLua.CheckObject<EffectBaseCardInfo>(L, 2);
			obj.CopyFrom(arg0);
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attacked_fx(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 1 is read with ToObject and cast directly. A null object makes the field read
			// throw, and a wrong type makes the cast throw. Either exception goes to the catch,
			// which passes o and a nil-index message to toluaL_exception.
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			string ret = obj.attacked_fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attacked_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attacked_crit_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			string ret = obj.attacked_crit_fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attacked_crit_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack_remote_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			string ret = obj.attack_remote_fx;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_remote_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack_range(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			// attack_range is a float and is pushed as a Lua number.
			float ret = obj.attack_range;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_range on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attack_object(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			// attack_object is an int and is pushed as a Lua integer.
			int ret = obj.attack_object;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_object on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attacked_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			// CheckString validates slot 2 before the assignment, so a non-string value raises an
			// error and leaves the field unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			obj.attacked_fx = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attacked_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attacked_crit_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.attacked_crit_fx = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attacked_crit_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack_remote_fx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.attack_remote_fx = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_remote_fx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack_range(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			// luaL_checknumber returns a double that is narrowed to float, so get_attack_range may
			// return a slightly different value; for example, 0.1 is stored as the nearest float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.attack_range = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_range on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attack_object(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EffectBaseCardInfo obj = (EffectBaseCardInfo)o;
			// The number is cast to int, which truncates toward zero: 2.9 stores 2 and -1.5 stores
			// -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.attack_object = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Same error path as the getters, so a nil or mistyped object in slot 1 is reported
			// with the nil-index message.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attack_object on a nil value");
		}
	}
}
