/*
 * Hosts the Lua runtime as a scene singleton and runs named Lua functions as per-frame coroutines.
 * LoadFile discards the current LuaState. DoLuaFile then builds a fresh one and runs
 * dialog_core.lua followed by the requested script from streaming assets, holding luaLoadinging
 * true meanwhile. CallMethod waits for that flag to clear, looks the function up and hands it to
 * CallMethodDelay, which keeps the running name in currentMethod until the script finishes.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.IO;
using System;

public class ScriptManager : MonoBehaviour 
{
	static ScriptManager mShare = null;

	public static ScriptManager share	{ get { return mShare; } }

	string			currentMethod	= null;

	LuaFunction		updateFunc		= null;

	bool suspend	= false;

	public string CurrentMethod	{ get { return currentMethod; } }
	public bool IsSuspend		{ get { return suspend; } }

	public void Stop()
	{
		currentMethod = null;
		suspend = false;
	}

	public bool HasMethod(string name)
	{
		if (luaState == null)
			return false;

		LuaFunction		func = luaState.GetFunction(name, true);

		return func != null;
	}

	public bool CallMethod(string name)
	{
		if (luaState == null)
			return false;
		Debug.Log("Call Method:"+name);
		StartCoroutine (WaitLoadLua(name));
		return true;
	}

	IEnumerator WaitLoadLua(string name)
	{
		while (luaLoadinging) 
		{
			yield return 0;
		}
		LuaFunction		func = luaState.GetFunction(name, true);
		if(func == null)
		{
			yield break;
		}
		currentMethod =  name;
		
		StartCoroutine (CallMethodDelay (func));
		luaLoadinging = false;
	}

	/// <summary>
	/// The named function is called once and must return another Lua function. That function is
	/// then called once per frame until it returns anything other than a single true; after that it
	/// is disposed and the status fields are reset.
	/// </summary>
	IEnumerator CallMethodDelay(LuaFunction func)
	{
		updateFunc = CallFunc ( func );
		
		func.Dispose();
		func = null;

		yield return 0;

		while(updateFunc != null)
		{
			object[] objs = updateFunc.LazyCall();
			
			if(objs == null || objs.Length != 1 || (bool)objs[0] == false)
				break;
			yield return 0;
		}
		
		yield return 0;
		
		if(updateFunc != null)
		{
			updateFunc.Dispose();
			updateFunc = null;
		}
		currentMethod = null;
		suspend = false;
	}

	/// <param name="luaFunc">Requires returns coroutine function</param>
	LuaFunction CallFunc(LuaFunction luaFunc)
	{
		luaFunc.BeginPCall();
		luaFunc.PCall();
		LuaFunction ret = luaFunc.CheckLuaFunction();
		luaFunc.EndPCall();
		return ret;
	}

	/// <summary>
	/// A second instance only logs an error; it neither replaces share nor creates its own
	/// LuaState.
	/// </summary>
	void Awake()
	{
		if (mShare != null)
		{
			Debug.LogError("ScriptManager is singleton");
			return;
		}

		mShare = this;
		new LuaResLoader ();
		luaState = new LuaState();
		luaState.Start();
		LuaBinder.Bind(luaState);
	}
	public bool IsLoaded()
	{
		return luaState != null;
	}

	LuaState luaState = null;
	public LuaState LuaState { get { return luaState; }}

	#region fileaccess
	
	public byte[] Loader(string name)
	{
		string filename = GetFilename(name);
		byte[] buffer = FileManager.Get().GetBytes(filename);
		return buffer;
	}
	
	bool Exists(string name)
	{
		string filename = GetFilename(name);
		return FileManager.Get().Exists(filename);
	}
	
	/// <summary>
	/// Adds the .lua extension when it is missing and prefixes Lua/: "intro" and "intro.lua" both
	/// become "Lua/intro.lua".
	/// </summary>
	string GetFilename(string name)
	{
		if(!name.EndsWith(".lua"))
			name += ".lua";
		
		string filename = string.Format("Lua/{0}", name);
		return filename;
	}
	
	
	public void CloseFile()
	{
		if(luaState == null)
			return;
		luaState.CheckTop ();
		luaState.Collect ();
		luaState.Dispose ();
		luaState = null;

	}
	bool luaLoadinging=false;
	public void LoadFile(string filename)
	{
		Debug.Log ("读取Lua脚本:"+filename);
		// The previous state is disposed before the existence check, so a missing file leaves no
		// LuaState, and HasMethod and CallMethod then return false.
		CloseFile();
		if(!Exists(filename)) return;
		try
		{
			StartCoroutine(DoLuaFile(filename));
		}
		catch(Exception ex)
		{
			Debug.Log (filename);
			Debug.LogError(ex + " From " + ex.StackTrace);
		}
	}

	IEnumerator DoLuaFile(string filename)
	{
		new LuaResLoader ();
		 luaState = new LuaState();
		luaState.Start();
		LuaBinder.Bind(luaState);
		// The flag is set before the first yield and cleared in finally, so WaitLoadLua keeps
		// waiting until both scripts have run.
		luaLoadinging = true;
		try
		{
		string streampath1 = Path.Combine(Application.streamingAssetsPath, GetFilename("dialog_core.lua"));
		WWW www1 = new WWW(streampath1);
		yield return www1;
		luaState.DoString(www1.text,"LuaState.cs");

		string streampath2 = Path.Combine(Application.streamingAssetsPath, GetFilename(filename));
		WWW www2 = new WWW(streampath2);
		yield return www2;
		luaState.DoString(www2.text,"LuaState.cs");
		}
		finally
		{
			luaLoadinging = false;
		}
		GC.Collect ();
	}
	#endregion

	/// <summary>
	/// Suspend and Resume only flip the flag reported by IsSuspend and IsSuspended; Stop and a
	/// finishing method also clear it.
	/// </summary>
	public void Suspend()
	{
		suspend = true;
	}
	public bool IsSuspended()
	{
		return suspend;
	}

	public void Resume()
	{
		suspend = false;
	}
}
