// Stand-in for Unity's Instantiate: copies an object tree and its components' serialized fields,
// pointing references inside the copy at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
				if (pair.Key is Component sc && !(sc is Transform))
					CopyFields(sc, (Component)pair.Value, map);
			Transform rt = root.transform;
			if (parent != null)
			{
				PlayerLoop.RemoveRoot(root);
				rt.m_parent = parent;
				parent.m_children.Add(rt);
				if (worldStays)
				{
					rt.position = srcGo.transform.position;
					rt.rotation = srcGo.transform.rotation;
				}
			}
			if (position.HasValue) rt.position = position.Value;
			if (rotation.HasValue) rt.rotation = rotation.Value;
			foreach (Object o in map.Values)
				if (o is Behaviour b) PlayerLoop.Register(b);
			root.Refresh();
			return original is Component c ? map[c] : root;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name);
			map[src] = go;
			go.SetActiveQuiet(src.activeSelf);
			go.layer = src.layer;
			go.tag = src.tag;
			go.m_placeholder = src.m_placeholder;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component sc in src.m_components)
			{
				if (sc is Transform || sc.m_destroyed) continue;
				var c = (Component)Activator.CreateInstance(sc.GetType(), true);
				c.m_gameObject = go;
				go.m_components.Add(c);
				map[sc] = c;
			}
			foreach (Transform child in st.m_children)
			{
				if (child.m_destroyed) continue;
				GameObject cc = CopyTree(child.gameObject, map);
				PlayerLoop.RemoveRoot(cc);
				cc.transform.m_parent = t;
				t.m_children.Add(cc.transform);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).m_enabled = sb.m_enabled;
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || IsSerialized(f))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}

		// Unity's rule: public or [SerializeField] fields, not static, readonly or [NonSerialized], of a kind it stores.
		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeFieldAttribute), true)) return false;
			Type t = f.FieldType;
			return !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && !t.IsPointer
				&& (!t.IsGenericType || t.GetGenericTypeDefinition() == typeof(List<>));
		}

		internal static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			switch (v)
			{
				case null:
					return null;
				case Object o:
					return map.TryGetValue(o, out Object m) ? m : o;
				case string _:
					return v;
				case Array a:
				{
					Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
					return copy;
				}
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) copy.Add(CopyValue(e, map, depth + 1));
				return copy;
			}
			// A [Serializable] class is stored by value in Unity: the copy gets its own.
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && depth < 7 && t.Assembly != typeof(object).Assembly)
			{
				// The copy keeps the value's runtime type, where Unity's serializer, without
				// [SerializeReference], rebuilds it as the field's declared type. Fields Unity
				// does not serialize are carried over from the original here, while Unity leaves
				// them as the class's constructor sets them.
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, IsSerialized(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
				return copy;
			}
			// Structs come back unchanged, so Object references inside them still point into the
			// original tree; Unity remaps references inside serialized structs as well.
			return v;
		}
	}
}
