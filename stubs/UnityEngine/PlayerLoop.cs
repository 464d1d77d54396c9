// Stand-in for Unity's player loop, and the host's hook into it (not a Unity API): the host builds its
// scene, then calls RunFrame() once per frame. A frame advances Time by a fixed 1/30 s, finishes the
// AsyncOperations asked for before it, delivers the channel SDKs' messages, runs pending Starts,
// FixedUpdate, Update, Invokes, coroutines, LateUpdate, end-of-frame coroutines and the due
// Destroys. Roots lists the scene's top objects;
// LogWriter receives Debug output (null: silent); QuitRequested is set by Application.Quit.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> s_roots = new List<GameObject>();
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly HashSet<Behaviour> s_registered = new HashSet<Behaviour>();
		static readonly List<Pending> s_destroys = new List<Pending>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();

		public static TextWriter LogWriter = Console.Out;
		public static bool QuitRequested;

		struct Pending { public Object obj; public float at; }
		class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

		public static IList<GameObject> Roots => s_roots.ToArray();

		public static void RunFrame()
		{
			// What a click or key between frames destroyed goes at once, as at the end of the frame
			// in which Unity would have taken that input; it gets no more Update calls.
			RunDestroys();
			WWW.WaitPending();
			Time.Advance();
			Input.BeginFrame();
			AsyncOperation.RunPending();
			ChannelSdk.Deliver();
			Behaviour[] all = s_behaviours.ToArray();
			foreach (Behaviour b in all)
				if (b.m_onEnableCalled && !b.m_started && !b.m_destroyed)
				{
					b.m_started = true;
					Messages.Call(b, "Start");
				}
			CallAll(all, "FixedUpdate");
			Coroutine.RunPhase(Coroutine.Phase.Fixed);
			CallAll(all, "Update");
			RunInvokes();
			Coroutine.RunPhase(Coroutine.Phase.Update);
			CallAll(all, "LateUpdate");
			Coroutine.RunPhase(Coroutine.Phase.EndOfFrame);
			RunDestroys();
		}

		static void CallAll(Behaviour[] all, string message)
		{
			foreach (Behaviour b in all)
				if (b.m_started && b.m_onEnableCalled && !b.m_destroyed) Messages.Call(b, message);
		}

		internal static void AddRoot(GameObject go)
		{
			if (!go.m_isAsset && !s_roots.Contains(go)) s_roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go) => s_roots.Remove(go);

		internal static void Register(Behaviour b)
		{
			if (s_registered.Add(b)) s_behaviours.Add(b);
		}

		internal static void Unregister(Behaviour b)
		{
			if (s_registered.Remove(b)) s_behaviours.Remove(b);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (Object.IsNull(obj)) return;
			s_destroys.Add(new Pending { obj = obj, at = Time.time + t });
		}

		static void RunDestroys()
		{
			foreach (Pending p in s_destroys.ToArray())
				if (p.at <= Time.time)
				{
					s_destroys.Remove(p);
					Object.DestroyNow(p.obj);
				}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			s_invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			s_invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));

		internal static bool IsInvoking(MonoBehaviour owner, string method) =>
			s_invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));

		static void RunInvokes()
		{
			foreach (Invocation i in s_invokes.ToArray())
			{
				if (!s_invokes.Contains(i) || i.at > Time.time) continue;
				if (i.owner.m_destroyed) { s_invokes.Remove(i); continue; }
				if (i.rate > 0f) i.at += i.rate;
				else s_invokes.Remove(i);
				Messages.Invoke(i.owner, i.method, null, true);
			}
		}

		// Loading a scene: what is not kept by DontDestroyOnLoad goes.
		internal static void UnloadScene()
		{
			foreach (GameObject root in s_roots.ToArray())
				if (!root.m_dontDestroy) Object.DestroyNow(root);
		}
	}
}
