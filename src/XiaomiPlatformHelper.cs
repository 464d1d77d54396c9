/*
 * Logs in through a Java helper class, and Logout runs only the client teardown. On login
 * completion the user id is fetched from Java by a synchronous getUid call, and the session string
 * is passed on unchanged.
 */
using LitJson;
using UnityEngine;

public class XiaomiPlatformHelper : PlatformHelper
{
	  private const string TAG = "XiaomiPlatformHelper";
	
    public override bool NeedBind
	{
		get { return false; }
	}


    public override void Login()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.XiaomiHelper");
        jc.CallStatic("Login", false);
    }

	public override void Logout()
	{
        LogoutFinish(string.Empty);
	}

    public override void LoginFinish(string session)
    {
        StateStartup.share.LoginFinish(getUid(), session);
    }

    private string getUid()
    {
        string uid;
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.XiaomiHelper");
        // Blocks until the Java method returns the uid string.
        uid = jc.CallStatic<string>("getUid");

        return uid;
    }
}
