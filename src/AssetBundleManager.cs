/*
 * Loads asset bundles asynchronously with reference counts and serves assets from them. Load,
 * LoadScene and LoadImage only queue a LoadInfo in loadInfos; Update, which Unity calls each frame
 * on the single manager object that Get creates, starts a WWW download for each queued entry, and
 * once it finishes moves the bundle into assetInfos, runs the gathered callbacks and drops the
 * entry. Names are normalised before lookup, by get_model_bundle_name or by cutting at the first
 * underscore, so several names share one bundle. Unload counts a bundle down and frees it only at
 * zero, and names starting with "share" are never freed by Unload and survive UnloadAll.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class AssetBundleManager : MonoBehaviour
{
    // AssetBundle引用计数
    class AssetInfo
    {
        public AssetBundle AssetBundle;
        /// <summary>
        /// Counts Load calls beyond the first: the first Load leaves 0, each later Load adds 1, and
        /// UnloadImmediate frees the bundle only when it finds 0. Example: two Loads give 1, so the
        /// second Unload frees it.
        /// </summary>
        public int RefCount; 
    }

    public enum BundleState
    {
        FileNotExists = 0, //文件不存在
        FileExists = 1,//文件存在
        Loading = 2,//正在加载
        Loaded = 3,//已经加载过
    }

    //已经加载好的assetBundle缓存
    //key:bundleName,val:AssetBundle(bundleName+".unity3d")
    Dictionary<string, AssetInfo> assetInfos;

    //正在异步加载assetbundle缓存
    class LoadInfo
    {
        /// <summary>
        /// A pending request for one bundle. WWW stays null until the next Update starts the
        /// download, which is how isIdle tells a queued entry from a running one; RefCount collects
        /// Load calls made meanwhile and Callback chains every caller's delegate so all fire once.
        /// </summary>
        public string AssetBundleName;
        public int RefCount;
        public Action Callback;
        public WWW WWW;

        public bool isIdle()
        {
            return WWW == null;
        }

        public bool isDone()
        {
            return (WWW != null && WWW.isDone);
        }

        public AssetBundle GetAssetBundle()
        {
            // Returns null while the download runs, when WWW reports an error (logged), or when
            // reading assetBundle throws; Update treats every null result as a failed load.
            if(!isDone())
                return null;
            if (WWW != null)
            {
                if (!string.IsNullOrEmpty(WWW.error))
                {
                    UnityEngine.Debug.LogError(string.Format("ABMgr: {0}, WWW.error: {1}", AssetBundleName, WWW.error));
                    return null;
                }
                try
                {
                    return WWW.assetBundle;
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogError(string.Format("ABMgr: {0}, ex: {1}", AssetBundleName, ex));
                    return null;
                }
            }
            return null;
        }
    }
    //key:bundleName,val:LoadInfo
    Dictionary<string, LoadInfo> loadInfos;
    
    private static AssetBundleManager instance;

    /// <summary>
    /// Once set to a live bundle, Load skips all queuing and calls back at once.
    /// </summary>
    private AssetBundle baseAssetBundle_; // trunk资料ab，如果设置了，除朗读使用外，将不能访问ab包

    /// <summary>
    /// Replaced in Init by the Config setting; the true default only matters before Init runs.
    /// </summary>
    private bool debug = true;

    /// <summary>
    /// The first call builds a GameObject holding the manager and runs Init, which creates both
    /// dictionaries; Init runs only here, so the dictionaries exist only on a manager made through
    /// Get.
    /// </summary>
    public static AssetBundleManager Get()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("AssetBundleManager");
            instance = go.AddComponent<AssetBundleManager>();
            instance.Init();
        }
        return instance;
    }

    public BundleState GetState(string assetBundleName)
    {
        // Order matters: a bundle being downloaded reports Loading although its file exists, and
        // the file is probed only when the name is in neither dictionary.
        if(loadInfos.ContainsKey(assetBundleName))
        {
            return BundleState.Loading;
        }
        if(assetInfos.ContainsKey(assetBundleName))
        {
            return BundleState.Loaded;
        }
        string fileName = GetFileName(assetBundleName);
        if (FileManager.Get().Exists(fileName))
        {
            return BundleState.FileExists;
        }
        return BundleState.FileNotExists;
    }

    private void Init()
    {
        assetInfos = new Dictionary<string, AssetInfo>();
        loadInfos = new Dictionary<string, LoadInfo>();
        // Keeps the manager, with its pending downloads and loaded bundles, alive across scene
        // loads.
        DontDestroyOnLoad(this);

        debug = Config.Get().DebugAssetBundleManager;
    }

    public bool IsAllLoad()
    {
        // True when nothing is queued or downloading; failed downloads are removed as well, so
        // true does not mean every load succeeded.
        return loadInfos.Count == 0;
    }

    public void UnloadAll()
    {
        if (debug)
        {
            Logger.Out("[[AssetBundleManager.UnloadAll]]", LogLevel.DEBUG);
        }

		// 保留story动画，以免先于场景卸载造成BUG
        Dictionary<string, AssetInfo> keepInfos = new Dictionary<string, AssetInfo>();
		foreach(KeyValuePair<string, AssetInfo> kv in assetInfos)
		{
			string key = kv.Key;
			// Entries cannot be removed from assetInfos while it is enumerated, so kept entries go
			// to a side dictionary, assetInfos is cleared, and they are put back after the loop.
			if (!string.IsNullOrEmpty(key) && key.StartsWith("share"))
			{
				keepInfos.Add(key, kv.Value);
				continue;
			}

			AssetBundle bundle = kv.Value.AssetBundle;
			// Reference counts are ignored here, and Unload(true) also destroys objects already
			// loaded from the bundle.
			bundle.Unload(true); 
		}
		assetInfos.Clear();

		// 保留story动画，以免先于场景卸载造成BUG
		foreach (KeyValuePair<string, AssetInfo> kept in keepInfos)
		{
			assetInfos.Add(kept.Key, kept.Value);
		}
    }

    public void Unload(string assetBundleName, bool unloadTree = true, bool trueunload = true)
    {
        if (debug)
        {
            Logger.Out("Unload " + assetBundleName, LogLevel.DEBUG);
        }
        // The name is normalised as in Load, so Unload("x_boss") releases the bundle that
        // Load("x_boss") counted under "x".
        string newAssetBundleName = get_model_bundle_name(assetBundleName);

        UnloadImmediate(newAssetBundleName, trueunload);
    }

    public void UnloadAllLoadedObjects(string assetBundleName, bool unloadTree = true)
    {
        string newAssetBundleName = get_model_bundle_name(assetBundleName);
        // Always passes true, so objects loaded from the bundle are destroyed when its count
        // reaches zero.
        UnloadImmediate(newAssetBundleName, true);
    }

    // unload model tree
    bool UnloadModel(string assetBundleName, bool unloadTree, bool unloadAllLoadedObject)
    {
        // Returns false, releasing nothing, for an empty name, a missing model tree or a name not
        // in the tree.
        if (string.IsNullOrEmpty(assetBundleName))
        {
            return false;
        }

        if (GameInfoDatabase.modelTree == null)
        {
            return false;
        }

        Node leaf = GameInfoDatabase.modelTree.GetNode(assetBundleName);
        if (leaf == null)
        {
            return false;
        }

        if (unloadTree)
        {
            // With unloadTree the leaf and each ancestor up to the root get one UnloadImmediate
            // call each, so each count drops by one or that bundle is freed.
            for (; leaf != null; leaf = leaf.Parent)
            {
                assetBundleName = leaf.Name;
                UnloadImmediate(assetBundleName, unloadAllLoadedObject);
            }
		
            return true;
        }

        // If any loaded bundle's node has this leaf among its ancestors, nothing is released and
        // true is returned.
        bool ret = IsAncient(leaf);
        if (ret)
        {
            return true;
        }

        // Walks upward releasing each node, stopping at the first one ModelAssetsPool does not
        // report as cached; nodes above it are left alone.
        for (; leaf != null; leaf = leaf.Parent)
        {
            assetBundleName = leaf.Name;

            if (!ModelAssetsPool.Get().Cached(assetBundleName))
            {
                break;
            }

            UnloadImmediate(assetBundleName, unloadAllLoadedObject);
        }

        return true;
    }

    bool IsAncient(Node node)
    {
        // True as soon as any bundle currently in assetInfos sits below node in the model tree.
        bool ret = false;

        foreach (string key in assetInfos.Keys)
        {
            if (IsAncient(node, key))
            {
                ret = true;
                break;
            }
        }

        return ret;
    }

    bool IsAncient(Node node, string assetBundleName)
    {
        Node assetNode = GameInfoDatabase.modelTree.GetNode(assetBundleName);

        if (assetNode != null)
        {
            // Starting from the parent keeps a node from counting as its own ancestor. Example
            // with root→a→b and b loaded: IsAncient(a, "b") is true, IsAncient(b, "b") is false; a
            // name not in the tree gives false.
            assetNode = assetNode.Parent;
        }

        for (; assetNode != null; assetNode = assetNode.Parent)
        {
            if (assetNode == node)
            {
                return true;
            }
        }

        return false;
    }

    readonly List<string> mExceptNames = new List<string>();  // 保留这些资源不卸载  

    // mExceptNames: share
    void UnloadImmediate(string assetBundleName, bool unloadAllLoadedObjects)
    {
        // "share" bundles are never released here, whatever their count.
        if (assetBundleName.StartsWith("share"))
        {
            return;
        }

        AssetInfo assetInfo;
        if (!assetInfos.TryGetValue(assetBundleName, out assetInfo))
        {
            return;
        }
        // A nonzero count is only decremented; the bundle stays loaded until a call finds 0.
        if (assetInfo.RefCount > 0)
        {
            assetInfo.RefCount--;
        }
        else
        {
            if (debug)
            {
                Logger.Out("[AssetBundle]Unload: " + assetBundleName, LogLevel.DEBUG);
            }

            assetInfo.AssetBundle.Unload(unloadAllLoadedObjects);
            assetInfos.Remove(assetBundleName);
        }
    }

    private string get_model_bundle_name(string assetBundleName)
    {
		string newAssetBundleName = assetBundleName;

		// Any marker makes the name collapse to the text before its first underscore: "m101_boss"
		// and "m101_story_2" both become "m101", and a name starting with "_" such as "_story"
		// becomes "".
		if(newAssetBundleName.Contains("_boss") 
			|| newAssetBundleName.Contains("_boss1")
		    || newAssetBundleName.Contains("_elite") 
			|| newAssetBundleName.Contains("_devil") 
			|| newAssetBundleName.Contains("_raidboss") 
			|| newAssetBundleName.Contains("_bear") 
			|| newAssetBundleName.Contains("_001")
			|| newAssetBundleName.Contains("_story")
			|| newAssetBundleName.Contains("_assist"))
		{
			newAssetBundleName = assetBundleName.Substring(0, assetBundleName.IndexOf("_")); 
		}
        return newAssetBundleName;
    }

    public void Load(string assetBundleName, Action callback = null)
    {
        if(debug)
        {
            Logger.Out("[AssetBundle]Load: " + assetBundleName, LogLevel.DEBUG);
        }

        // Unity's bool conversion: true only for a bundle that is not null and not destroyed.
        if(baseAssetBundle_)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }

        string new_assetBundleName = get_model_bundle_name(assetBundleName);

        BundleState state = GetState(new_assetBundleName);
        // Loaded: the callback runs synchronously, before the count is raised.
        if (state == BundleState.Loaded)
        {
            // 回调函数
            if (callback != null)
            {
                callback();
            }
            
            AssetInfo assetInfo = assetInfos[new_assetBundleName];
            assetInfo.RefCount++;
        }
        else if(state == BundleState.Loading)
        {
            // Loading: the callback is chained onto the pending ones and the count raised; all of
            // them fire when Update finishes the download.
            LoadInfo li = loadInfos[new_assetBundleName];
            li.Callback += callback;
            li.RefCount++;
        }
        else if(state == BundleState.FileExists)
        {
            // FileExists: queued with count 0, so this call owns the first unload. FileNotExists
            // matches no branch: nothing is queued and the callback never runs.
            loadInfos.Add(new_assetBundleName, new LoadInfo()
            {
                AssetBundleName = new_assetBundleName,
                Callback = callback,
                RefCount = 0
            });
        }
    }

    public void LoadScene(string assetBundleName, Action callback=null)
    {
        // story_001
        // sence_001
        int underscorePos = assetBundleName.IndexOf('_');
        // Cut only when the underscore is at index 2 or later: "story_001" becomes "story", "a_1"
        // stays whole.
        if (underscorePos > 1)
        {
            assetBundleName = assetBundleName.Substring(0, underscorePos);
        }

        BundleState state = GetState(assetBundleName);
        // Unlike Load, a loaded bundle returns without calling callback, and neither branch below
        // changes any reference count.
        if (state == BundleState.Loaded)
        {
            return;
        }
        else if (state == BundleState.Loading)
        {
            LoadInfo li = loadInfos[assetBundleName];
            li.Callback += callback;
        }
        else if (state == BundleState.FileExists)
        {
            loadInfos.Add(assetBundleName, new LoadInfo()
            {
                AssetBundleName = assetBundleName,
                Callback = callback,
            });
        }
    }

    public void LoadImage(string assetBundleName, Action callback = null)
    {
        if(debug)
        {
            Logger.Out("Load " + assetBundleName, LogLevel.DEBUG);
        }
        // The name is used as given, with no normalisation; otherwise the state handling matches
        // LoadScene.
        BundleState state = GetState(assetBundleName);
        if (state == BundleState.Loaded)
        {
            return;
        }
        else if (state == BundleState.Loading)
        {
            LoadInfo li = loadInfos[assetBundleName];
            li.Callback += callback;
        }
        else if (state == BundleState.FileExists)
        {
            loadInfos.Add(assetBundleName, new LoadInfo()
            {
                AssetBundleName = assetBundleName,
                Callback = callback,
            });
        }
    }
    
    void Update()
    {
        if(loadInfos == null || loadInfos.Count == 0)
            return;
        List<string> needDeleteKeys = new List<string>();
        // Iterates over a copy so callbacks run below may call Load and add entries, which are
        // started next frame; removals wait for needDeleteKeys after the loop.
        foreach (LoadInfo li in new List<LoadInfo>(loadInfos.Values))
        {
            string assetBundleName = li.AssetBundleName;
            // 未开始载入
            if(li.isIdle())
            {
                string path = GetFileName(assetBundleName);
                string url = FileManager.Get().GetUrl(path);
                if(debug)
                {
                    Logger.Out("AssetBundleManager.url: " + url, LogLevel.DEBUG);
                }
                // Every idle entry starts its download in the same frame; the result is checked on
                // later frames.
                li.WWW = new WWW(url);
            }
            // 已载入
            else if(li.isDone())
            {
                AssetBundle ab = li.GetAssetBundle();
                if (ab != null)
                {
                    //资源下载失败不进入下面的流程
                    AssetInfo assetInfo = new AssetInfo();
                    assetInfo.AssetBundle = ab;
                    // The bundle starts with the count gathered during the download: three Loads
                    // while it ran leave RefCount 2, so three Unloads free it.
                    assetInfo.RefCount = li.RefCount;
                    assetInfos.Add(assetBundleName, assetInfo);
                    if (li.Callback != null)
                    {
                        li.Callback();
                    }
                }
                else
                {
                    // On failure the entry is still removed, so waiting callbacks are dropped and
                    // a later Load finds the file again and queues a fresh download.
                    UnityEngine.Debug.LogError("Asset bundle is null: " + assetBundleName);
                }

                needDeleteKeys.Add(assetBundleName);
                if (li.WWW != null)
                {
                    // Frees the WWW itself; the bundle stays loaded and from here is owned by
                    // assetInfos.
                    li.WWW.Dispose();
                    li.WWW = null;
                }
                li.Callback = null;
            }
        }

        int i = 0;
		int len = needDeleteKeys.Count;
        for (i = 0; i < len; i ++)
        {
            string assetBundleName = needDeleteKeys[i];
            loadInfos.Remove(assetBundleName);
        }
    }

    public UnityEngine.Object Load(string path, Type type, bool cache = false)
    {
        // main/A/B
        int pos = path.IndexOf('/');
        string bundleName = "main";
        string resourceName = path;

        if (pos > -1)
        {
            bundleName = path.Substring(0, pos);
            resourceName = path.Substring(pos + 1, path.Length - pos - 1);
        }

        // C#资源缓存，这样就不需要制定是哪一步A/B/A_00x
        bundleName = get_model_bundle_name(bundleName);

        UnityEngine.Object o = null;

        // The pool is consulted first, so cached assets skip the bundle lookup entirely.
        o = ModelAssetsPool.Get().LoadAsset(bundleName, resourceName, type); //ab包名，资源名，资源类型
        if (o != null)
        {
            return o;
        }

        o = this.LoadAsset(bundleName, resourceName, type);
        // Unity's bool check: null or destroyed results are never cached.
        if (o)
        {
            if (cache)
            {
                ModelAssetsPool.Get().AddAsset(bundleName, resourceName, o);
            }
        }

        return o;
    }

    public UnityEngine.Object LoadPrefab(string assetBundleName)
    {
        AssetInfo assetInfo;
        // Only already loaded bundles are searched; no load is started and null comes back for an
        // unknown name.
        if (!assetInfos.TryGetValue(assetBundleName, out assetInfo))
        {
            return null;
        }

        UnityEngine.Object o = assetInfo.AssetBundle.mainAsset;
        return o;
    }

    public UnityEngine.Object LoadAsset(string assetBundleName, string resouceName, Type type)
    {
        AssetInfo assetInfo;
        // Returns null, logging in debug mode, when the bundle is not loaded; no load is started.
        if (!assetInfos.TryGetValue(assetBundleName, out assetInfo))
        {
            if (debug)
            {
                Logger.Out("AssetBundleManager.LoadAsset() Can not find ab in assetInfos -- assetBundleName: " + assetBundleName + " - " + resouceName, LogLevel.DEBUG);
            }
            return null;
        }
        //实际存在的内存位置AssetBundle对象
        UnityEngine.Object o = assetInfo.AssetBundle.LoadAsset(resouceName, type);
        return o;
    }

    public string GetFileName(string assetBundleName)
    {
        string pack = "android";
        pack = "android";
        // The suffix is fixed: "ui" becomes "ui_android.unity3d" on every platform.
        string fileName = string.Format("{0}_{1}.unity3d", assetBundleName, pack);
        return fileName;
    }

    public string GetSceneAssetBundleName(string sceneName)
    {
        string bundleName = sceneName;
        // Same cut rule as LoadScene: "sence_001" becomes "sence", while an underscore at index 0
        // or 1 leaves the name whole.
        int underscorePos = sceneName.IndexOf('_');
        if (underscorePos > 1)
        {
            bundleName = sceneName.Substring(0, underscorePos);
        }
        return bundleName;
    }
}
