// Stand-in for NGUI's NGUITools (with the game's own cache/AddChildEx additions): builds, switches and
// tears down the UI tree.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// Prefab instances made ahead (CacheUIObject) per parent and path, taken by AddChildEx.
	static readonly Dictionary<GameObject, Dictionary<string, GameObject>> mCache = new Dictionary<GameObject, Dictionary<string, GameObject>>();

	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject();
		if (parent != null) Attach(go, parent);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(go, parent);
		return go;
	}

	static void Attach(GameObject go, GameObject parent)
	{
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	// Instantiates the UI prefab at a Resources path under the parent, reusing an instance cached for it.
	public static GameObject AddChildEx(GameObject parent, string path)
	{
		Dictionary<string, GameObject> map;
		GameObject cached;
		if (parent != null && mCache.TryGetValue(parent, out map) && map.TryGetValue(path, out cached))
		{
			map.Remove(path);
			if (cached != null)
			{
				Attach(cached, parent);
				cached.SetActive(true);
				return cached;
			}
		}
		GameObject prefab = Resources.Load<GameObject>(path);
		if (prefab == null)
		{
			Debug.LogError("NGUITools.AddChildEx: no prefab at " + path);
			return null;
		}
		return AddChild(parent, prefab);
	}

	// Makes an inactive instance of the prefab under the parent for a later AddChildEx.
	public static void CacheUIObject(GameObject parent, string path)
	{
		if (parent == null) return;
		Dictionary<string, GameObject> map;
		if (!mCache.TryGetValue(parent, out map)) mCache[parent] = map = new Dictionary<string, GameObject>();
		GameObject cached;
		if (map.TryGetValue(path, out cached) && cached != null) return;
		GameObject prefab = Resources.Load<GameObject>(path);
		if (prefab == null) return;
		GameObject go = AddChild(parent, prefab);
		go.SetActive(false);
		map[path] = go;
	}

	public static void ClearCacheUIObject(GameObject parent)
	{
		Dictionary<string, GameObject> map;
		if (parent == null || !mCache.TryGetValue(parent, out map)) return;
		mCache.Remove(parent);
		foreach (GameObject go in map.Values)
			if (go != null) Destroy(go);
	}

	// Detaches at once (so grids and tables no longer count it) and destroys at the end of the frame.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is Transform) obj = ((Transform)obj).gameObject;
		var go = obj as GameObject;
		if (go != null) go.transform.SetParent(null, true);
		Object.Destroy(obj);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		return FindInParentsOwn<T>(go) ?? go.GetComponent<T>();
	}

	internal static T FindInParentsOwn<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = Own<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	// The component already on the object; unlike GetComponent it makes none on a placeholder.
	internal static T Own<T>(GameObject go) where T : class
	{
		if (go == null) return null;
		T[] all = go.GetComponents<T>();
		return all.Length > 0 ? all[0] : null;
	}

	internal static bool IsPlaceholder(GameObject go)
	{
		return go != null && go.m_placeholder;
	}
}
