using UnityEngine;

/// <summary>
/// An instance of an effect kept by CacheMgr: shown by CreateAsset and put back, hidden, when
/// its time is up (or when Release is called).
/// </summary>
public class CachedObject
{
	public readonly string Name;

	public readonly GameObject Asset;

	public readonly Animator[] Animators;

	internal float releaseTime;

	internal CachedObject(string name, GameObject asset)
	{
		Name = name;
		Asset = asset;
		Animators = asset.GetComponentsInChildren<Animator>(true);
	}

	public bool InUse
	{
		get { return Asset != null && Asset.activeSelf; }
	}

	public void Release()
	{
		if (Asset != null)
		{
			Asset.SetActive(false);
			Asset.transform.parent = CacheMgr.Inst.transform;
		}
	}
}
