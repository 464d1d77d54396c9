/*
 * Keeps the app's platform-specific storage folders in one lazily created instance and builds file
 * paths under the chosen root. Get only creates the instance, so Init must run once before
 * APPDATAPATH, StreamingAssetsPath or GetPath are used; until then every path field is null and
 * Path.Combine in GetPath throws ArgumentNullException.
 */
using System;
using System.IO;

using UnityEngine;

public class AppInfo
{
    private static AppInfo instance;

    /// <summary>
    /// Version and LoginServerUrl are public fields that nothing in this class sets; other code
    /// assigns and reads them.
    /// </summary>
    public string Version;
    public string LoginServerUrl;

    private string dataPath;
    private string persistentDataPath;
    private string streamingAssetsPath;
    private string temporaryCachePath;

    private string appDataPath;

    public string APPDATAPATH
    {
        get { return appDataPath; }
    }

    public string StreamingAssetsPath
    {
        get { return streamingAssetsPath; }
    }

    public static AppInfo Get()
    {
        if (instance == null)
        {
            instance = new AppInfo();
        }
        return instance;
    }

    public void Init()
    {
        dataPath = Application.dataPath;
        persistentDataPath = Application.persistentDataPath;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the Documents folder is swapped for Library/Caches beside it:
            // ".../X/Documents" becomes ".../X/Library/Caches/". iPos > 0 leaves a path that
            // starts with "/Documents", or lacks it, unchanged.
            int iPos = persistentDataPath.LastIndexOf("/Documents");
            if (iPos > 0)
            {
                persistentDataPath = persistentDataPath.Substring(0, iPos) + "/Library/Caches/";
            }
        }else if (Application.platform == RuntimePlatform.Android && string.IsNullOrEmpty(persistentDataPath))
        {
            persistentDataPath = AndroidUtility.getFilesDir();
            string msg = "string.IsNullOrEmpty(persistentDataPath), getFilesDir() = " + persistentDataPath;
            Debug.Log(msg); 
        }
        streamingAssetsPath = Application.streamingAssetsPath;
        temporaryCachePath = Application.temporaryCachePath;

        Debug.Log(string.Format("dataPath: {0}\npersistentDataPath: {1}\nstreamingAssetsPath: {2}\ntemporaryCachePath: {3}",
            dataPath, persistentDataPath, streamingAssetsPath, temporaryCachePath));

        // The editor check comes first, so the editor on any platform uses the folder above
        // Assets; Path.Combine does not normalise the "..".
        if (Application.isEditor)
        {
            appDataPath = Path.Combine(dataPath, "..");
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			appDataPath = dataPath;
        }
        else
        {
            appDataPath = persistentDataPath;
        }
    }
    
    public string GetPath(string path)
    {
        // Only one leading slash is removed; with "//a" the remaining "/a" is rooted, and
        // Path.Combine then returns it alone, dropping appDataPath.
        if (path.StartsWith("/"))
        {
            Logger.Out(GetType(), LogLevel.ERROR, "path cannot start with /: " + path);
            path = path.Substring(1);
        }

        UnityEngine.Debug.Log("appDataPath: " + appDataPath + ", path " + path);

        // Only the relative part is lower-cased, not the root: "Data/Config.bin" becomes
        // "<root>/data/config.bin".
        string ret = Path.Combine(appDataPath, path.ToLower());

        UnityEngine.Debug.Log("appDataPath: " + appDataPath + ", combine: " + ret);

        return ret;
    }
}
