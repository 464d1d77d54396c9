/*
 * Reports the app version from the game's config, and walks the JNI chain from the current Unity
 * activity to its PackageManager to fetch this package's PackageInfo.
 */
using UnityEngine;

public class NativeVersion
{
    public static string getVersion()
    {
        string ret = string.Empty;

        ret = Config.Get().VersionName;//获取项目的当前的版本号
        Debug.Log("NatveVersion:" + ret);

        return ret;
    }

    /// <summary>
    /// Each using releases its Java reference when its block ends; the returned PackageInfo sits
    /// outside them, so the caller owns it and must dispose it.
    /// </summary>
    static AndroidJavaObject GetPackageInfo()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject o = jo.Call<AndroidJavaObject>("getApplicationContext"))
                {

                    using (AndroidJavaObject pm = o.Call<AndroidJavaObject>("getPackageManager"))
                    {

                        using (AndroidJavaClass jcPackageManager = new AndroidJavaClass("android.content.pm.PackageManager"))
                        {

                            string packageName = o.Call<string>("getPackageName");
                            int flags = jcPackageManager.GetStatic<int>("GET_ACTIVITIES");

                            return pm.Call<AndroidJavaObject>("getPackageInfo", new object[] { packageName, flags });

                        }
                    }
                }
            }
        }
    }
}
