using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps lists of the asset bundles a screen has loaded, so it can unload them when it goes.
/// </summary>
public class AssetBundleHelper
{
	public static void TrackBundle(ref List<AssetBundle> bundles, AssetBundle bundle)
	{
		if (bundles == null)
		{
			bundles = new List<AssetBundle>();
		}
		if (bundle != null && !bundles.Contains(bundle))
		{
			bundles.Add(bundle);
		}
	}

	/// <summary>
	/// Unloads every bundle of the list (their loaded assets stay) and empties it.
	/// </summary>
	public static void UnloadTrackedBundles(List<AssetBundle> bundles)
	{
		if (bundles == null)
		{
			return;
		}
		foreach (AssetBundle bundle in bundles)
		{
			if (bundle != null)
			{
				bundle.Unload(false);
			}
		}
		bundles.Clear();
	}

	/// <summary>
	/// The loaded bundle of that name (case ignored), or null.
	/// </summary>
	public static AssetBundle FindBundleFromName(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		foreach (AssetBundle bundle in AssetBundle.GetAllLoadedAssetBundles())
		{
			if (bundle != null && string.Equals(bundle.name, name, StringComparison.OrdinalIgnoreCase))
			{
				return bundle;
			}
		}
		return null;
	}
}
