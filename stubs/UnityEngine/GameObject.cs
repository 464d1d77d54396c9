// Stand-in for Unity's UnityEngine.GameObject: a node of the scene tree holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, a placeholder object makes any missing component it is asked for. Tag and
	/// layer take any value, without the error Unity logs for an undefined tag or a layer outside 0
	/// to 31.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		readonly Transform m_transform;
		bool m_activeSelf = true;
		internal bool m_isAsset;        // a prefab or other loaded asset: not in the scene
		internal bool m_placeholder;    // from a blank prefab: missing children and components are made on demand
		internal bool m_dontDestroy;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			base.name = name;
			m_isAsset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (!asset) PlayerLoop.AddRoot(this);
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy
		{
			get
			{
				if (m_isAsset || m_destroyed) return false;
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			// A destroyed object returns quietly here, where Unity throws
			// MissingReferenceException.
			if (m_destroyed || m_activeSelf == value) return;
			m_activeSelf = value;
			Refresh();
		}

		internal void SetActiveQuiet(bool value) => m_activeSelf = value;

		// Brings every behaviour of this tree in line with its active state (Awake, OnEnable, OnDisable).
		internal void Refresh()
		{
			foreach (Component c in m_components.ToArray())
				if (c is Behaviour b) b.Refresh();
			if (!activeInHierarchy)
				foreach (Component c in m_components)
					if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			foreach (Transform child in m_transform.m_children.ToArray())
				child.m_gameObject.Refresh();
		}

		/// <summary>
		/// An undefined tag just gives false here, where Unity logs an error.
		/// </summary>
		public bool CompareTag(string t) => tag == t;

		public Component AddComponent(Type componentType) => AddComponent(componentType, null);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T), null);

		internal Component AddComponent(Type type, Action<Component> beforeAwake)
		{
			// A destroyed object gives null here, unlike Unity, which throws
			// MissingReferenceException.
			if (m_destroyed) return null;
			foreach (object a in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
			{
				var rc = (RequireComponentAttribute)a;
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			beforeAwake?.Invoke(c);
			if (c is Behaviour b)
			{
				if (!m_isAsset) PlayerLoop.Register(b);
				b.Refresh();
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			if (m_placeholder) return Placeholders.AddMissing(this, type);
			return null;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public T[] GetComponents<T>()
		{
			var list = new List<Object>();
			CollectOwn(typeof(T), list);
			return list.ConvertAll(o => (T)(object)o).ToArray();
		}

		internal Component GetComponentInChildren(Type type, bool includeInactive)
		{
			var list = new List<Object>();
			Collect(type, list, includeInactive, true);
			if (list.Count > 0) return (Component)list[0];
			if (m_placeholder && (includeInactive || activeInHierarchy)) return Placeholders.AddMissing(this, type);
			return null;
		}

		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<Object>();
			Collect(typeof(T), list, includeInactive);
			return list.ConvertAll(o => (T)(object)o).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				if (!t.m_gameObject.activeInHierarchy) continue;
				var list = new List<Object>();
				t.m_gameObject.CollectOwn(typeof(T), list);
				if (list.Count > 0) return (T)(object)list[0];
			}
			return default(T);
		}

		internal void CollectOwn(Type type, List<Object> into)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) into.Add(c);
		}

		internal void Collect(Type type, List<Object> into, bool includeInactive, bool firstOnly = false)
		{
			if (m_destroyed || (!includeInactive && !activeInHierarchy)) return;
			if (type.IsInstanceOfType(this)) into.Add(this);
			CollectOwn(type, into);
			foreach (Transform child in m_transform.m_children)
			{
				if (firstOnly && into.Count > 0) return;
				child.m_gameObject.Collect(type, into, includeInactive, firstOnly);
			}
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
		}

		bool Broadcast(string methodName, object parameter)
		{
			if (!activeInHierarchy) return false;
			bool any = Messages.SendToObject(this, methodName, parameter);
			foreach (Transform child in m_transform.m_children.ToArray())
				any |= child.m_gameObject.Broadcast(methodName, parameter);
			return any;
		}

		public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			for (Transform t = m_transform; t != null; t = t.m_parent)
				any |= Messages.SendToObject(t.m_gameObject, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver! (" + name + ")");
		}

		// Finds an active object by name, or by path from a root ("a/b/c").
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int cut = path.IndexOf('/');
				string first = cut < 0 ? path : path.Substring(0, cut);
				foreach (GameObject root in PlayerLoop.Roots)
				{
					if (root.name != first || !root.activeInHierarchy) continue;
					Transform t = cut < 0 ? root.transform : root.transform.FindPlain(path.Substring(cut + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject root in PlayerLoop.Roots)
			{
				GameObject found = root.FindActiveByName(name);
				if (found != null) return found;
			}
			return null;
		}

		GameObject FindActiveByName(string n)
		{
			if (!activeInHierarchy) return null;
			if (name == n) return this;
			foreach (Transform child in m_transform.m_children)
			{
				GameObject found = child.m_gameObject.FindActiveByName(n);
				if (found != null) return found;
			}
			return null;
		}

		internal void DestroyTree()
		{
			if (m_destroyed) return;
			foreach (Transform child in m_transform.m_children.ToArray())
				child.m_gameObject.DestroyTree();
			foreach (Component c in m_components.ToArray())
				if (c is Behaviour b) b.Teardown();
			m_transform.DetachFromParent();
			PlayerLoop.RemoveRoot(this);
			foreach (Component c in m_components) c.m_destroyed = true;
			m_destroyed = true;
		}
	}
}
