/*
 * Caches loaded model assets in two levels, by bundle name and then by resource name, behind one
 * lazily created shared instance. Callers check or query the pool before loading from a bundle and
 * add each loaded asset with AddAsset. A bundle counts as cached only while it holds at least one
 * entry. UnloadAll empties the pool but does not unload or destroy the objects themselves.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Assets already loaded from model bundles, by bundle and asset name, so a bundle
/// holding cached assets can be unloaded and its assets still found.
/// </summary>
public class ModelAssetsPool
{
	private static ModelAssetsPool mInstance;

	private readonly Dictionary<string, Dictionary<string, UnityEngine.Object>> mAssets =
		new Dictionary<string, Dictionary<string, UnityEngine.Object>>();

	public static ModelAssetsPool Get()
	{
		if (mInstance == null)
		{
			mInstance = new ModelAssetsPool();
		}
		return mInstance;
	}

	public bool Cached(string bundleName)
	{
		Dictionary<string, UnityEngine.Object> assets;
		// A null bundle name gives false, and so does a bundle whose inner dictionary is empty.
		return bundleName != null && mAssets.TryGetValue(bundleName, out assets) && assets.Count > 0;
	}

	public UnityEngine.Object LoadAsset(string bundleName, string resourceName, Type type)
	{
		Dictionary<string, UnityEngine.Object> assets;
		UnityEngine.Object asset;
		// A null type accepts any asset. The asset != null test uses Unity's overloaded equality,
		// so an object destroyed since it was cached counts as a miss. A null resourceName makes
		// the inner TryGetValue throw.
		if (bundleName != null && mAssets.TryGetValue(bundleName, out assets) && assets.TryGetValue(resourceName, out asset)
			&& asset != null && (type == null || type.IsInstanceOfType(asset)))
		{
			return asset;
		}
		return null;
	}

	public void AddAsset(string bundleName, string resourceName, UnityEngine.Object asset)
	{
		// A null bundle name or asset is ignored, so the pool never stores a null object.
		if (bundleName == null || asset == null)
		{
			return;
		}
		Dictionary<string, UnityEngine.Object> assets;
		if (!mAssets.TryGetValue(bundleName, out assets))
		{
			assets = new Dictionary<string, UnityEngine.Object>();
			mAssets[bundleName] = assets;
		}
		// Adding the same resource name again replaces the earlier object.
		assets[resourceName] = asset;
		if (Config.Get().DebugModelAssetsPool)
		{
			Logger.Out(typeof(ModelAssetsPool), LogLevel.DEBUG, "cached " + bundleName + "/" + resourceName);
		}
	}

	public void UnloadAll()
	{
		mAssets.Clear();
	}
}
