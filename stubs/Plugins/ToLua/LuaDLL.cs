// Stand-in for ToLua's LuaDLL: the Lua C API calls the wraps make, handed on to KeraLua.
// Errors are raised as LuaException; the trampoline LuaState puts around every registered C#
// function turns them into Lua errors, so no native longjmp ever crosses managed frames.
using System;
using KeraLua;

namespace LuaInterface
{
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return Lua.FromIntPtr(L).GetTop();
		}

		public static void lua_pushnumber(IntPtr L, double number)
		{
			Lua.FromIntPtr(L).PushNumber(number);
		}

		public static void lua_pushinteger(IntPtr L, long n)
		{
			Lua.FromIntPtr(L).PushInteger(n);
		}

		public static void lua_pushboolean(IntPtr L, bool value)
		{
			Lua.FromIntPtr(L).PushBoolean(value);
		}

		public static void lua_pushstring(IntPtr L, string str)
		{
			ToLua.PushString(Lua.FromIntPtr(L), str);
		}

		public static double lua_tonumber(IntPtr L, int idx)
		{
			return Lua.FromIntPtr(L).ToNumber(idx);
		}

		public static double luaL_checknumber(IntPtr L, int stackPos)
		{
			double? n = Lua.FromIntPtr(L).ToNumberX(stackPos);
			if (n == null)
				throw ToLua.ArgError(L, stackPos, "number");
			return n.Value;
		}

		public static bool luaL_checkboolean(IntPtr L, int stackPos)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.Type(stackPos) != LuaType.Boolean)
				throw ToLua.ArgError(L, stackPos, "boolean");
			return lua.ToBoolean(stackPos);
		}

		public static int luaL_throw(IntPtr L, string message)
		{
			throw new LuaException(message);
		}

		public static int tolua_error(IntPtr L, string msg)
		{
			throw new LuaException(msg);
		}

		public static int toluaL_exception(IntPtr L, Exception e)
		{
			if (e is LuaException)
				throw e;
			throw new LuaException(e.GetType().Name + ": " + e.Message, e);
		}

		public static int toluaL_exception(IntPtr L, Exception e, object o, string msg)
		{
			if (o == null)
				throw new LuaException(msg, e);
			return toluaL_exception(L, e);
		}
	}
}
