/*
 * Routes login and logout through a Java helper class and turns its "userId|sessionId" reply into
 * the two-argument StateStartup login. Init only logs the tag.
 */
using UnityEngine;

public class THPlatformHelper : PlatformHelper
{
    private const string TAG = "THPlatformHelper";

    public THPlatformHelper()
    {
    }

    public override void Init()
    {
        Debug.Log(TAG);
    }

    public override void Login()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.ThailandHelper");
        jc.CallStatic("THLogin");
    }

    public override void Logout()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.ThailandHelper");
        jc.CallStatic("THLogout");
        // The Java logout runs first, then the base teardown clears client state and returns to
        // startup.
        base.Logout();
    }


    public override void LoginFinish(string session)
    {
        // Exactly one '|' is required: "u1|s9" gives u1 and s9, and any other count of parts is
        // dropped silently.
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
