/*
 * Logs in through a Java helper class. Logout runs only the client-side LogoutFinish teardown,
 * with no Java call. Binding is off.
 */
using LitJson;
using UnityEngine;

public class TTPlatformHelper : PlatformHelper
{
	  private const string TAG = "TTPlatformHelper";
	
    public override bool NeedBind
	{
		get { return false; }
	}


    public override void Login()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.TTHelper");
        jc.CallStatic("Login", false);
    }

	public override void Logout()
	{
        LogoutFinish(string.Empty);
	}
}
