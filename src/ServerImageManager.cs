/*
 * Downloads texture asset bundles from a versioned server path, keeps a copy of each on disk and
 * hands each texture to caller callbacks. Load first reuses an already loaded bundle, then a disk
 * copy under an hour old, and otherwise queues a Loader keyed by the normalized path. The
 * per-frame Update starts queued loaders one at a time and polls them. A finished Loader writes
 * its bytes to disk and stamps them through UpdateCacheInfo, whose LitJson map in PlayerPrefs
 * ReloadCacheInfo reads back while pruning stale files.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ServerImageManager : MonoBehaviour
{
    /// <summary>
    /// Owns one web request for one normalized path and every callback waiting on it; it does
    /// nothing until Start and is polled by the manager's Update until it reports done.
    /// </summary>
    class Loader
    {
        const double TIME_OUT_DEFAUlT = 10;//10sec

        string filePath;
        string cachePath;
        WWW www;
        List<System.Action<Texture2D, AssetBundle>> doneActionList = new List<Action<Texture2D, AssetBundle>>();
        /// <summary>
        /// Stays at MaxValue until Start, so an unstarted loader can never time out.
        /// </summary>
        DateTime timeOutTime = DateTime.MaxValue;

        public Loader(string _filePath, string _cachePath, System.Action<Texture2D, AssetBundle> _doneAction)
        {
            filePath = _filePath;
            cachePath = _cachePath;

            AddDoneAction(_doneAction);
        }

        public void AddDoneAction(System.Action<Texture2D, AssetBundle> _doneAction)
        {
            if (_doneAction != null)
            {
                doneActionList.Add(_doneAction);
            }
        }

        /// <summary>
        /// Returns early if a request already exists, so a second Start neither restarts nor
        /// duplicates the download.
        /// </summary>
        public void Start()
        {
            if (www != null)
            {
                return;
            }

            string url = GetServerUrl();
            // The nonce is appended as a new query or as an extra parameter, e.g. a URL ending in
            // hero_android.unity3d gets ?<nonce>, so each request has a distinct URL.
            if (url.IndexOf("?") == -1)
            {
                url = url + "?" + WWWRequestHelper.CreateNonce();
            }
            else
            {
                url = url + "&" + WWWRequestHelper.CreateNonce();
            }

            www = new WWW(url);
            timeOutTime = DateTime.Now.AddSeconds(TIME_OUT_DEFAUlT);
        }

        /// <summary>
        /// Clears the callbacks as well as the request, so a stopped load never reports back to its
        /// callers.
        /// </summary>
        public void Stop()
        {
            if (www != null)
            {
                www.Dispose();
                www = null;
            }
            doneActionList.Clear();
        }

        /// <summary>
        /// Returns true when nothing is left to poll, which includes a loader never started or
        /// already stopped; false means keep polling. A finished request wins over an error, and an
        /// error over the timeout.
        /// </summary>
        public bool Update()
        {
            if (www == null)
            {
                return true;
            }

            bool isDone = false;
            Texture2D texture = null;

            if (www.isDone)
            {
                try
                {
                if (www.assetBundle != null)
                {
                    // Takes the first Texture2D in the bundle; an empty result throws, the catch
                    // logs it, and callbacks still run with a null texture.
                    texture = www.assetBundle.LoadAllAssets<Texture2D>()[0];

                    double cacheHours = 1;
                    if (cacheHours > 0)
                    {
                        string dir = Path.GetDirectoryName(cachePath);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        if (File.Exists(cachePath))
                        {
                            File.Delete(cachePath);
                        }
                        File.WriteAllBytes(cachePath, www.bytes);
                        // Stamps the file's save time so IsEnabledCache serves it from disk for
                        // the next hour.
                        ServerImageManager.Get().UpdateCacheInfo(cachePath);

                        Logger.Out("[ServerImageManager] Used Server:" + www.url, LogLevel.DEBUG, LOG_COLOR);
                    }
                }
                }
                catch (Exception e)
                {
                    Logger.Out("[ServerImageManager] Error:" + e.Message, LogLevel.WARNING, LOG_COLOR);
                }

                isDone = true;
            }
            else if (!string.IsNullOrEmpty(www.error))
            {
                Logger.Out("[ServerImageManager] Error:" + www.error, LogLevel.WARNING, LOG_COLOR);
                isDone = true;
            }
            else if (DateTime.Now > timeOutTime)
            {
                Logger.Out("[ServerImageManager] TimeOut:" + www.url, LogLevel.WARNING, LOG_COLOR);
                isDone = true;
            }

            if (isDone)
            {
                // On error or timeout the texture is still null, so callbacks must handle a null
                // texture.
                foreach (var doneAction in doneActionList)
                {
                    doneAction.Invoke(texture, www.assetBundle);
                }
                www.Dispose();
                www = null;

                return true;
            }

            return false;
        }

        string GetServerUrl()
        {
            string serverUrl;

            string serverAddress = WWWURL.pkg_addr;

            serverUrl = string.Format("{0}{1}/Images/", serverAddress, Config.Get().Version);

            serverUrl = serverUrl + ServerImageManager.GetPlatformURLName() + "/" + filePath;

            return serverUrl;
        }
    }

    static ServerImageManager instance;

    private const string LOG_COLOR = "FFFF00";
    /// <summary>
    /// At most this many loaders download at the same time; later requests wait in cacheTable.
    /// </summary>
    private const int PROCESS_MAX = 1;
    private const string EXTENSION = ".unity3d";

    private const string CAHCE_KEY = "ServerImageFileCache";
    private const double CACHE_EXPIRES_HOURS = 1;
    /// <summary>
    /// Files older than this are deleted on ReloadCacheInfo, while CACHE_EXPIRES_HOURS only limits
    /// how long a file is served from disk.
    /// </summary>
    static double CACHE_AUTO_REMOVE_HOURS = 24;

    /// <summary>
    /// cacheTable holds loaders waiting to start and processTable those downloading; Load checks
    /// both, so one path has at most one loader between them.
    /// </summary>
    Dictionary<string, Loader> cacheTable = new Dictionary<string, Loader>();
    Dictionary<string, Loader> processTable = new Dictionary<string, Loader>();
    List<string> removeLoaderKeys = new List<string>();

    Dictionary<string, string> cacheInfo = new Dictionary<string, string>();

    /// <summary>
    /// Lazily creates a GameObject carrying the component on first use and returns that one
    /// thereafter.
    /// </summary>
    public static ServerImageManager Get()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("ServerImageManager");
            instance = obj.AddComponent<ServerImageManager>();
        }

        return instance;
    }

    public static string GetPlatformName()
    {
        string platform = "android";

        return platform;
    }

    /// <summary>
    /// Capitalized folder used in the server URL, while the lowercase GetPlatformName form goes
    /// into bundle file names.
    /// </summary>
    public static string GetPlatformURLName()
    {
        string platform = "Android";

        return platform;
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {

    }

    /// <summary>
    /// Runs each frame in two passes: poll active loaders and drop finished ones, then start
    /// pending ones until PROCESS_MAX are active.
    /// </summary>
    void Update()
    {

        //卸载已经完成的Loader
        removeLoaderKeys.Clear();
        foreach (KeyValuePair<string, Loader> kvp in processTable)
        {
            if (kvp.Value.Update())
            {
                removeLoaderKeys.Add(kvp.Key);
            }
        }
        foreach(var k in removeLoaderKeys)
        {
            processTable.Remove(k);
        }
       
        //从CacheTable进行加载
        removeLoaderKeys.Clear();
        if (processTable.Count < PROCESS_MAX && cacheTable.Count > 0)
        {
            foreach (KeyValuePair<string, Loader> kvp in cacheTable)
            {
                if (processTable.Count >= PROCESS_MAX)
                {
                    break;
                }
                if (processTable.ContainsKey(kvp.Key))
                {
                    continue;
                }

                kvp.Value.Start();
                processTable.Add(kvp.Key, kvp.Value);

                removeLoaderKeys.Add(kvp.Key);
            }

            foreach (var k in removeLoaderKeys)
            {
                cacheTable.Remove(k);
            }
        }
    }

    public void Load(string filePath, System.Action<Texture2D, AssetBundle> doneAction = null,float delay = 0)
    {
        string dirName = Path.GetDirectoryName(filePath);
        // E.g. icons/hero.png becomes icons/hero_android.unity3d and a bare hero.png becomes
        // hero_android.unity3d; this string keys both tables and the cache path.
        string normalizedPath = (string.IsNullOrEmpty(dirName) ? "" : dirName + "/") + Path.GetFileNameWithoutExtension(filePath) + "_" + ServerImageManager.GetPlatformName() + EXTENSION;
        string cachePath = GetCachePath(normalizedPath);

        //已经加载过的 返回现有的。
        var allBundles = AssetBundle.GetAllLoadedAssetBundles();
        // A bundle matches when its name starts with the extensionless file name and it holds a
        // Texture2D of exactly that name; the first hit returns without disk or network.
        foreach (var bundle in allBundles)
        {
            if (bundle.name.StartsWith(Path.GetFileNameWithoutExtension(filePath)))
            {
                Texture2D tex = bundle.LoadAsset<Texture2D>(Path.GetFileNameWithoutExtension(filePath));
                if (tex != null)
                {
                    if (doneAction != null)
                    {
                        doneAction(tex, bundle);
                    }
                    return;
                }
            }
        }

        try
        {
            // The disk copy is used only when the file exists and its recorded save time is under
            // an hour old.
            if (IsEnabledCache(cachePath))
            {
                // If the cached bundle fails to load, the callback gets null values and nothing is
                // queued for download.
                AssetBundle bundle = AssetBundle.LoadFromFile(cachePath);
                if (bundle != null)
                {
                    System.Object tex = bundle.LoadAsset(Path.GetFileNameWithoutExtension(filePath), typeof(Texture2D));
                    if (doneAction != null)
                    {
                        doneAction((Texture2D)tex, bundle);
                    }
                    Logger.Out("[ServerImageManager] Used Cache:" + cachePath, LogLevel.DEBUG, LOG_COLOR);
                }
                else if (doneAction != null)
                {
                    doneAction(null, null);
                }
            }
            else
            {
                // A path already downloading or queued just gains another callback instead of a
                // second loader.
                if (processTable.ContainsKey(normalizedPath))
                {
                    processTable[normalizedPath].AddDoneAction(doneAction);
                }
                else if (cacheTable.ContainsKey(normalizedPath))
                {
                    cacheTable[normalizedPath].AddDoneAction(doneAction);
                }
                else
                {
                    //未完成加载，待命Loader
                    Loader loader = new Loader(normalizedPath, cachePath, doneAction);
                    cacheTable.Add(normalizedPath, loader);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message + " " + e.StackTrace);
        }
    }

    /// <summary>
    /// Stops active loaders, which drops their callbacks, and discards pending loaders without
    /// calling theirs.
    /// </summary>
    void StopAllLoader()
    {
        foreach (var obj in processTable)
        {
            obj.Value.Stop();
        }

        processTable.Clear();
        cacheTable.Clear();
    }

    private string GetRootPath()
    {
        string path = AppInfo.Get().GetPath("data/server_image");

        return path;
    }

    /// <summary>
    /// Cancels all active and pending loads, dropping their callbacks, then rebuilds cacheInfo from
    /// PlayerPrefs.
    /// </summary>
    public void ReloadCacheInfo()
    {
        StopAllLoader();
        LoadCacheInfo();
    }

    string GetCachePath(string filePath)
    {
        string cachePath = Path.Combine(GetRootPath(), filePath);

        return cachePath;
    }

    /// <summary>
    /// Replaces cacheInfo with the saved JSON map, then deletes files and entries saved
    /// CACHE_AUTO_REMOVE_HOURS or more ago; with no saved key it stays empty, and the pruned map is
    /// not written back here.
    /// </summary>
    void LoadCacheInfo()
    {
        cacheInfo.Clear();

        if (PlayerPrefs.HasKey(CAHCE_KEY))
        {
            DateTime n = DateTime.Now;

            string json = PlayerPrefs.GetString(CAHCE_KEY);

            cacheInfo = JsonMapper.ToObject<Dictionary<string, string>>(json);

            List<string> removeList = new List<string>();

            foreach (var info in cacheInfo)
            {
                DateTime s = DateTime.ParseExact(info.Value, "yyyyMMddHHmmss", null);
                DateTime e = s.AddHours(CACHE_AUTO_REMOVE_HOURS);
                // E.g. an entry saved at hour 0 is removed by any reload from hour 24 on.
                if (n >= e)
                {
                    removeList.Add(info.Key);
                }
            }
            try
            {
                // Keys use forward slashes, so ToFilePath converts them back before touching the
                // file system.
                foreach (var path in removeList)
                {
                    var filePath = ToFilePath(path);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    if (cacheInfo.ContainsKey(path))
                    {
                        cacheInfo.Remove(path);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Out(e.Message, LogLevel.ERROR, LOG_COLOR);
            }
        }
    }

    /// <summary>
    /// Replaces the entry for the path with the current time and rewrites the whole map into
    /// PlayerPrefs, saving at once.
    /// </summary>
    public void UpdateCacheInfo(string path)
    {
        string savePath = GetCacheSavePath(path);
        if (cacheInfo.ContainsKey(savePath))
        {
            cacheInfo.Remove(savePath);
        }
        DateTime n = DateTime.Now;
        cacheInfo.Add(savePath, n.ToString("yyyyMMddHHmmss"));

        string json = JsonMapper.ToJson(cacheInfo);
        PlayerPrefs.DeleteKey(CAHCE_KEY);
        PlayerPrefs.SetString(CAHCE_KEY, json);
        PlayerPrefs.Save();

    }
    
    /// <summary>
    /// E.g. a file saved at 10:00 is served until just before 11:00; a missing file or a path with
    /// no entry always falls back to download.
    /// </summary>
    bool IsEnabledCache(string path)
    {
        if (!File.Exists(path))
        {
            return false;
        }

        string savePath = GetCacheSavePath(path);
        if (cacheInfo.ContainsKey(savePath))
        {
            string time = cacheInfo[savePath];
            DateTime s = DateTime.ParseExact(time, "yyyyMMddHHmmss", null);
            DateTime e = s.AddHours(CACHE_EXPIRES_HOURS);
            if (DateTime.Now < e)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Turns backslashes into forward slashes so the same file gets one key whichever separator its
    /// path was built with.
    /// </summary>
    string GetCacheSavePath(string path)
    {
        string savePath = string.Copy(path);
        savePath = savePath.Replace("\\", "/");

        return savePath;
    }

    string ToFilePath(string cachePath)
    {
        string filePath = cachePath;
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            filePath = cachePath.Replace("/", "\\");
        }
        return filePath;
    }
}
