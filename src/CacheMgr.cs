using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of effect instances. AddCache loads an effect's prefab and makes one hidden instance
/// ahead of the battle; CreateAsset shows a free instance (making one when all are in use) and
/// puts it back after its autodestroy time.
/// </summary>
public class CacheMgr : MonoBehaviour
{
	private static CacheMgr mInst;

	private readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

	private readonly Dictionary<string, List<CachedObject>> mPool = new Dictionary<string, List<CachedObject>>();

	private readonly List<CachedObject> mTimed = new List<CachedObject>();

	public static CacheMgr Inst
	{
		get
		{
			if (mInst == null)
			{
				GameObject go = new GameObject("CacheMgr");
				DontDestroyOnLoad(go);
				mInst = go.AddComponent<CacheMgr>();
			}
			return mInst;
		}
	}

	public GameObject GetPrefab(string name)
	{
		GameObject prefab;
		if (name != null && mPrefabs.TryGetValue(name, out prefab) && prefab != null)
		{
			return prefab;
		}
		return null;
	}

	/// <summary>
	/// A prefab found outside the resources (a model's own effects).
	/// </summary>
	public void AddModelCache(string name, GameObject prefab)
	{
		if (!string.IsNullOrEmpty(name) && prefab != null)
		{
			mPrefabs[name] = prefab;
		}
	}

	/// <summary>
	/// False when the effect has no prefab.
	/// </summary>
	public bool AddCache(string name)
	{
		if (string.IsNullOrEmpty(name) || name == "0")
		{
			return false;
		}
		if (GetPrefab(name) != null)
		{
			return true;
		}
		GameObject prefab = ResManager.LoadFXRes(name);
		if (prefab == null)
		{
			return false;
		}
		mPrefabs[name] = prefab;
		NewInstance(name, prefab).Release();
		return true;
	}

	private CachedObject NewInstance(string name, GameObject prefab)
	{
		GameObject go = Instantiate(prefab);
		go.name = name;
		CachedObject co = new CachedObject(name, go);
		List<CachedObject> list;
		if (!mPool.TryGetValue(name, out list))
		{
			list = new List<CachedObject>();
			mPool[name] = list;
		}
		list.Add(co);
		return co;
	}

	/// <summary>
	/// Shows an instance of the effect at pos + offset turned by euler, under parent when given;
	/// it goes back after autodestroy seconds (never when 0). Null when the effect has no prefab.
	/// </summary>
	public CachedObject CreateAsset(string name, Vector3 pos, Vector3 euler, Vector3 offset, Transform parent, float autodestroy)
	{
		if (!AddCache(name))
		{
			return null;
		}
		CachedObject co = null;
		foreach (CachedObject one in mPool[name])
		{
			if (one.Asset != null && !one.InUse)
			{
				co = one;
				break;
			}
		}
		if (co == null)
		{
			co = NewInstance(name, GetPrefab(name));
		}
		Transform t = co.Asset.transform;
		t.parent = parent;
		t.position = pos + offset;
		t.eulerAngles = euler;
		co.Asset.SetActive(true);
		mTimed.Remove(co);
		if (autodestroy > 0f)
		{
			co.releaseTime = Time.time + autodestroy;
			mTimed.Add(co);
		}
		return co;
	}

	private void Update()
	{
		for (int i = mTimed.Count - 1; i >= 0; i--)
		{
			if (Time.time >= mTimed[i].releaseTime)
			{
				CachedObject co = mTimed[i];
				mTimed.RemoveAt(i);
				co.Release();
			}
		}
	}

	public void ClearCache()
	{
		foreach (List<CachedObject> list in mPool.Values)
		{
			foreach (CachedObject co in list)
			{
				if (co.Asset != null)
				{
					Destroy(co.Asset);
				}
			}
		}
		mPool.Clear();
		mTimed.Clear();
		mPrefabs.Clear();
	}
}
