/*
 * Starts login and logout in a Java helper class. Logout then runs the client teardown. The login
 * reply "userId|sessionId" is split into the two StateStartup login values, and binding is off.
 */
using LitJson;
using System;
using UnityEngine;

public class WDJPlatformHelper : PlatformHelper
{
	  private const string TAG = "WDJPlatformHelper";
	
    public override bool NeedBind
	{
		get { return false; }
	}


    public override void Login()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.WdjHelper");
        jc.CallStatic("login");
    }

	public override void Logout()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.WdjHelper");
        jc.CallStatic("logout");
        LogoutFinish(string.Empty);
	}

    public override void LoginFinish(string session)
    {
        // Exactly one '|' is required: "u1|s9" gives u1 and s9, and any other shape is dropped
        // without telling StateStartup.
        string[] datas = session.Split('|');
        if (datas.Length != 2)
        {
            return;
        }

        string userId = datas[0];
        string sessionId = datas[1];
        StateStartup.share.LoginFinish(userId, sessionId);
    }
}
