/*
 * Static wrappers forward each request to the same-named static method of one Java class through
 * Unity's JNI bridge, making a new class handle on every call and returning the Java result
 * unchanged.
 */
using UnityEngine;

public class AndroidUtility : MonoBehaviour
{
    const string kClassName = "com.lorberen.utils.Utility";

    public static string getFilesDir()
    {
        string ret = string.Empty;
        AndroidJavaClass jc = new AndroidJavaClass(kClassName);

        ret = jc.CallStatic<string>("getFilesDir");


        return ret;
    }

    public static byte[] readAsset(string filename)
    {
        byte[] ret = null;

        AndroidJavaClass jc = new AndroidJavaClass(kClassName);

        // The Java byte array is returned as is; existsAsset can be called first to test whether
        // the file is there.
        ret = jc.CallStatic<byte[]>("readAsset", filename);

        return ret;
    }

    public static bool existsAsset(string filename)
    {
        bool ret = false;

        AndroidJavaClass jc = new AndroidJavaClass(kClassName);

        ret = jc.CallStatic<bool>("existsAsset", filename);

        return ret;
    }

    public static void openApplicationDetailsSettings()
    {
        AndroidJavaClass jc = new AndroidJavaClass(kClassName);
        jc.CallStatic("openApplicationDetailsSettings");
    }
}
