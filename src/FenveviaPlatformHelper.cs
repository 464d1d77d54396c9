/*
 * Routes login and logout through a Java helper class and turns its "userId|sessionId" reply into
 * the two-argument StateStartup login. Init has to tell the Java side the game language first: 0
 * for English, 1 for any other language.
 */
using UnityEngine;

public class FenveviaPlatformHelper : PlatformHelper
{
    private const string TAG = "FenveviaPlatformHelper";

    public override void Init()
    {
        int lan = 0;
        
        if(Config.Get().Language == LanguageType.en)
        {
            lan = 0;
        }
        else
        {
            lan = 1;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.FenveviaHelper");
        jc.CallStatic("LanType", lan);
    }
	
	public static bool loginLimit;
	public static void presentLoginUI()
	{
	    
	}

    public override void Login()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.FenveviaHelper");
        jc.CallStatic("FenveviaLogin");
    }

    public override void Logout()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.FenveviaHelper");
        jc.CallStatic("FenveviaLogout");
        // The Java logout runs first, then base.Logout clears the client session and returns to
        // the startup state.
        base.Logout();
    }


    public override void LoginFinish(string session)
    {
        // Exactly one '|' is required: "u1|s9" gives userId u1 and sessionId s9, while "u1" or
        // "u1|s9|x" is dropped and StateStartup is not told.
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
