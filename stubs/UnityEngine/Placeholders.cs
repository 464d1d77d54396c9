// Stand-in for the scene and prefab data the project came without: objects instantiated from a blank
// prefab make missing children and components on demand, filling the game scripts' bindings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		internal static GameObject MakeChild(GameObject parent, string name)
		{
			var go = new GameObject(name, parent.m_isAsset);
			go.m_placeholder = true;
			go.layer = parent.layer;
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		internal static Component AddMissing(GameObject go, Type type) => AddMissing(go, type, new List<Type>());

		// chain: the script types whose bindings are being made, so a type met again is left unbound.
		static Component AddMissing(GameObject go, Type type, List<Type> chain)
		{
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters
				|| type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)
				|| (IsGameType(type) && !HasSerializedFields(type)))
				return null;
			return go.AddComponent(type, c => Fill(c, chain));
		}

		// A game script with nothing a prefab sets (no serialized field) is one the code adds itself, often
		// as "GetComponent, else AddComponent and Init": a prefab is not taken to hold it.
		static bool HasSerializedFields(Type type)
		{
			for (Type t = type; t != null && IsGameType(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Cloner.IsSerialized(f)) return true;
			return false;
		}

		// Engine and plug-in types keep their own defaults; game scripts get their serialized
		// GameObject/Component fields bound to placeholder children named after the field.
		internal static bool IsGameType(Type t) => t.Assembly != typeof(Object).Assembly && t.Assembly.GetName().Name != "Plugins";

		static void Fill(Component c, List<Type> chain)
		{
			if (chain.Contains(c.GetType())) return;
			chain = new List<Type>(chain) { c.GetType() };
			for (Type t = c.GetType(); t != null && IsGameType(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Cloner.IsSerialized(f) || f.GetValue(c) != null) continue;
					object value = Make(c.gameObject, f.Name, f.FieldType, chain);
					if (value != null) f.SetValue(c, value);
				}
		}

		// A binding field is named after its object in lower case (toggle_1 for "Toggle_1"): an object
		// the prefab's sketch holds already, at any depth (nearest first), is bound, else a child named
		// after the field is made.
		static GameObject Child(GameObject owner, string name)
		{
			var queue = new Queue<Transform>();
			queue.Enqueue(owner.transform);
			while (queue.Count > 0)
			{
				Transform t = queue.Dequeue();
				for (int i = 0; i < t.childCount; i++)
				{
					if (string.Equals(t.GetChild(i).name, name, StringComparison.OrdinalIgnoreCase)) return t.GetChild(i).gameObject;
					queue.Enqueue(t.GetChild(i));
				}
			}
			return MakeChild(owner, name);
		}

		static object Make(GameObject owner, string name, Type type, List<Type> chain)
		{
			if (type == typeof(GameObject)) return Child(owner, name);
			if (type == typeof(Transform)) return Child(owner, name).transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject child = Child(owner, name);
				foreach (Component c in child.GetComponents<Component>())
					if (type.IsInstanceOfType(c)) return c;
				return AddMissing(child, type, chain);
			}
			Type element = Cloner.ElementType(type);
			if (element == null || !(element == typeof(GameObject) || typeof(Component).IsAssignableFrom(element))) return null;
			// A list binding starts with no entries; the code fills or sizes it itself.
			if (type.IsArray) return Array.CreateInstance(element, 0);
			return Activator.CreateInstance(type);
		}
	}
}
