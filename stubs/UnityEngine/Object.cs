// Stand-in for Unity's UnityEngine.Object: base of every engine object; equals null once destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		int m_id = ++s_nextId;
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public static implicit operator bool(Object o) => !IsNull(o);

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => m_id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal virtual Object CloneAsset()
		{
			var copy = (Object)MemberwiseClone();
			copy.m_id = ++s_nextId;
			return copy;
		}

		internal static bool IsNull(Object o) => (object)o == null || o.m_destroyed;

		// Destroy takes effect at the end of the frame (or after t seconds), as in Unity.
		public static void Destroy(Object obj, float t) => PlayerLoop.ScheduleDestroy(obj, t);
		public static void Destroy(Object obj) => PlayerLoop.ScheduleDestroy(obj, 0f);
		public static void DestroyObject(Object obj, float t) => Destroy(obj, t);
		public static void DestroyObject(Object obj) => Destroy(obj, 0f);
		public static void DestroyImmediate(Object obj) => DestroyNow(obj);
		/// <summary>
		/// allowDestroyingAssets is ignored and assets are destroyed anyway, unlike Unity, which
		/// refuses assets unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => DestroyNow(obj);

		internal static void DestroyNow(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.DestroyComponent();
			else obj.m_destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its root here, unlike Unity, which only warns when the target
			// is not a root object.
			if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
		}

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null, null);
		public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null, null);
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) =>
			Cloner.Clone(original, parent, instantiateInWorldSpace, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Cloner.Clone(original, null, false, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) =>
			Cloner.Clone(original, parent, false, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Cloner.Clone(original, null, false, position, rotation);

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindObjectsOfType(type)) return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject root in PlayerLoop.Roots)
				root.Collect(type, found, false);
			return found.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
	}
}
