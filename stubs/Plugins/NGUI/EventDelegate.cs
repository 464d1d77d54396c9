// Stand-in for NGUI's EventDelegate: a callback (a delegate, or a method named on a behaviour) kept in
// the onClick/onChange/onFinished lists and run by Execute.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// Serialized as in NGUI (a behaviour and a method name), so a copied object calls its own behaviour.
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] bool mHasTarget;
	Callback mCallback;

	public bool oneShot;

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mHasTarget = (object)mTarget != null;
		if (mHasTarget) mMethodName = call.Method.Name;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mHasTarget = true;
	}

	// A delegate whose behaviour is gone or disabled is skipped, as in NGUI.
	public bool isEnabled
	{
		get
		{
			if (!mHasTarget) return mCallback != null;
			return mTarget != null && mTarget.enabled;
		}
	}

	public bool Execute()
	{
		if (mCallback != null && (!mHasTarget || ReferenceEquals(mCallback.Target, mTarget)))
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = null;
		// Found by its name (one without parameters first); its parameters get no values (null), as in NGUI.
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (System.Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
			m = t.GetMethod(mMethodName, flags, null, System.Type.EmptyTypes, null) ?? t.GetMethod(mMethodName, flags);
		if (m == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		m.Invoke(mTarget, new object[m.GetParameters().Length]);
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null)
			{
				list.RemoveAt(i);
				continue;
			}
			if (del.isEnabled)
			{
				try
				{
					del.Execute();
				}
				catch (System.Exception ex)
				{
					Debug.LogException(ex.InnerException ?? ex);
				}
			}
			if (i >= list.Count || list[i] != del) continue;
			if (del.oneShot)
			{
				list.RemoveAt(i);
				continue;
			}
			++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback == callback) return d;
		var ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		list.Clear();
		var ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
}
