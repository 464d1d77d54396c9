using Debug = UnityEngine.Debug;


#if UNITY_ANDROID
using UnityEngine;
#endif

public class CoolpadPlatformHelper : PlatformHelper
{
    const string TAG = "CoolPadPlatformHelper";

    public override bool NeedBind
    {
        get
        {
            return false;
        }
    }
    public override void Login()
    {
        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.CoolPadHelper");
        jc.CallStatic("cpLogin");
        #endif
    }


    public override void Logout()
    {

        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.CoolPadHelper");
        jc.CallStatic("cpLogout");
        #endif
    }
}
