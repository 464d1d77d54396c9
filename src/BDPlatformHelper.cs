using System;
using Debug = UnityEngine.Debug;

#if UNITY_ANDROID
using UnityEngine;
#endif

#if UNITY_IPHONE

interface BDHelperDelegate
{
	void loginFinish (string session);
}
#endif

public class BDPlatformHelper : PlatformHelper
{
	const string TAG = "BDPlatformHelper";
	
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
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.DuoKuHelper");
        jc.CallStatic("dkLogin");
        #endif
    }


    public override void Logout()
    {

        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.DuoKuHelper");
        jc.CallStatic("dkLogout");
        #endif
        LogoutFinish(string.Empty);
    }

    public override void LoginFinish(string session)
    {
        string[] sessions = session.Split ('|');

        if(sessions.Length != 2)
            return;

        string uid = sessions[0];
        string sid = sessions[1];

        StateStartup.share.LoginFinish (uid, sid);
    }
}
