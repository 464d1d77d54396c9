/*
 * Exposes battle and script flow controls to Lua as functions on a scene class whose instances Lua
 * cannot create. Register must run on a LuaState before Lua code can call them. Each callback
 * rejects any call that passes arguments, then forwards to a shared singleton: ScriptManager for
 * suspension and StateBattleMain or StateBattleManager for battle state changes.
 */
using UnityEngine;
using System;
using LuaInterface;

public class sceneWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(scene), typeof(System.Object), null);
		L.RegFunction("resume", resume);
		L.RegFunction("suspended", suspended);
		L.RegFunction("suspend", suspend);
		L.RegFunction("start_battle", start_battle);
		L.RegFunction("win", win);
		L.RegFunction("New", _Createscene);
		L.RegFunction("GetClassType", GetClassType);
		L.RegFunction("judge", judge);
		L.RegFunction("after_judge", after_judge);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createscene(IntPtr L)
	{
		// Lua cannot instantiate scene, so calling New raises a Lua error instead of returning an
		// object.
		LuaDLL.tolua_error(L, "scene class does not have a constructor function");
		return 0;
	}

	static System.Type classType = typeof(scene);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		ToLua.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int resume(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		// Resuming advances the battle main state to its next status.
		StateBattleMain.share.ToNextStatus();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int suspended(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		bool b = ScriptManager.share.IsSuspended();
		ToLua.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int suspend(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		ScriptManager.share.Suspend();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int start_battle(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		StateBattleManager.share.ToBattle();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int win(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		StateBattleManager.share.ToBattleVictory();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int judge(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		// When the script manager reports a judge method, the judge animation plays; otherwise the
		// battle goes straight to victory, the same path as win.
		if (ScriptManager.share.HasMethod("judge")) {
			StateBattleMain.share.ShowJudgeAnim();
		} else {
			StateBattleManager.share.ToBattleVictory();
		}
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int after_judge(IntPtr L)
	{
		ToLua.CheckArgsCount(L, 0);
		// Hands control back to the battle main state after judgement.
		StateBattleMain.share.AfterJudgement();
		return 1;
	}
}
