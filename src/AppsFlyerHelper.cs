using UnityEngine;

public class AppsFlyerHelper : ScriptableObject
{
    public static void TrackEvent(string eventName,string eventValue)
    {
        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.tracker.AppsFlyerHelper");
        
        jc.CallStatic("trackEvent",eventName,eventValue);
        #endif
    }
}
