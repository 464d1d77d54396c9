/*
 * Exposes the UnityEngine.QueueMode enum to Lua. Register opens an enum table on the LuaState and
 * adds read-only getters for CompleteOthers and PlayNow, plus an IntToEnum function. It then
 * closes the table and installs CheckType and Push as the generic QueueMode type-check and push
 * hooks. Each callback pushes one value and returns 1, the count of results handed back to Lua.
 */
using System;
using LuaInterface;

public class UnityEngine_QueueModeWrap
{
	/// <summary>
	/// Delegates are kept in static fields so each is created once, on the first Register call, and
	/// reused on any later call.
	/// </summary>
	private static LuaCSFunction completeOthersGetter;
	private static LuaCSFunction playNowGetter;
	private static LuaCSFunction intToEnumFunction;
	private static Func<IntPtr, int, bool> checkTypeHandler;
	private static Action<IntPtr, UnityEngine.QueueMode> pushHandler;

	public UnityEngine_QueueModeWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.QueueMode));
		LuaState luaState = L;
		string s = "CompleteOthers";
		if (completeOthersGetter == null)
		{
			completeOthersGetter = get_CompleteOthers;
		}
		// Passing null as the setter leaves CompleteOthers without a write function.
		luaState.RegVar(s, completeOthersGetter, null);
		LuaState luaState2 = L;
		string s2 = "PlayNow";
		if (playNowGetter == null)
		{
			playNowGetter = get_PlayNow;
		}
		luaState2.RegVar(s2, playNowGetter, null);
		LuaState luaState3 = L;
		string s3 = "IntToEnum";
		if (intToEnumFunction == null)
		{
			intToEnumFunction = IntToEnum;
		}
		luaState3.RegFunction(s3, intToEnumFunction);
		L.EndEnum();
		if (UnityEngine_QueueModeWrap.checkTypeHandler == null)
		{
			UnityEngine_QueueModeWrap.checkTypeHandler = CheckType;
		}
		TypeTraits<UnityEngine.QueueMode>.Check = UnityEngine_QueueModeWrap.checkTypeHandler;
		if (UnityEngine_QueueModeWrap.pushHandler == null)
		{
			UnityEngine_QueueModeWrap.pushHandler = Push;
		}
		StackTraits<UnityEngine.QueueMode>.Push = UnityEngine_QueueModeWrap.pushHandler;
	}

	private static void Push(IntPtr L, UnityEngine.QueueMode arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(UnityEngine.QueueMode), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CompleteOthers(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.QueueMode.CompleteOthers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayNow(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.QueueMode.PlayNow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double and the cast truncates toward zero, so 1.9 becomes 1.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		// The integer is cast without checking it against the enum's members, so any number yields
		// a QueueMode value.
		UnityEngine.QueueMode arg = (UnityEngine.QueueMode)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
