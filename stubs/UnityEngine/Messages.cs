// Stand-in for Unity's script messaging: calls a script's methods by name (lifecycle, SendMessage, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> s_cache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<(Type, string), MethodInfo> s_plain = new Dictionary<(Type, string), MethodInfo>();

		// The methods named so, the most derived first (private methods of base classes included).
		internal static MethodInfo[] Find(Type type, string name)
		{
			if (s_cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1
						&& !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			found = list.ToArray();
			s_cache[(type, name)] = found;
			return found;
		}

		internal static bool Has(Type type, string name) => Find(type, name).Length > 0;

		// A lifecycle message (a method without parameters); a Start that is a coroutine is started as one.
		internal static void Call(Behaviour b, string name)
		{
			if (!(b is MonoBehaviour mb)) return;
			if (!s_plain.TryGetValue((b.GetType(), name), out MethodInfo m))
				s_plain[(b.GetType(), name)] = m = Array.Find(Find(b.GetType(), name), x => x.GetParameters().Length == 0);
			if (m == null) return;
			object r;
			try
			{
				r = m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			if (r is IEnumerator routine && !mb.m_destroyed) mb.StartCoroutine(routine);
		}

		// Calls the method; errors in it are logged as Unity does.
		internal static object Invoke(Object target, string name, object arg, bool logMissing)
		{
			MethodInfo chosen = null;
			foreach (MethodInfo m in Find(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) { chosen = m; break; }
				if (ps.Length == 0 && chosen == null) chosen = m;
				if (ps.Length == 1 && chosen == null && arg == null) chosen = m;
			}
			if (chosen == null)
			{
				if (logMissing) Debug.LogError("Trying to call method " + target.GetType().Name + "." + name + " that does not exist");
				return null;
			}
			ParameterInfo[] p = chosen.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { arg ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null) };
			try
			{
				return chosen.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void CallPlain(Object target, string name)
		{
			if (Has(target.GetType(), name)) Invoke(target, name, null, false);
		}

		internal static bool SendToObject(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed && Has(mb.GetType(), name))
				{
					any = true;
					Invoke(mb, name, arg, false);
				}
			return any;
		}
	}
}
