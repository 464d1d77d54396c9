/*
 * Starts login and logout in a Java helper class, and Logout then runs the client teardown in
 * LogoutFinish. User center and binding flags are off, and EnterUserCenter does nothing.
 */
using System.Security.Permissions;
using UnityEngine;

public class YYHPlatformHelper : PlatformHelper
{
	  private const string TAG = "YYHPlatformHelper";

    public YYHPlatformHelper()
    {
    }

    public override bool NeedCenter
    {
        get { return false; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YingYongHuiHelper");
        jc.CallStatic("yyhLogin");
    }

	public override void Logout()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YingYongHuiHelper");
        jc.CallStatic("yyhLogout");
        LogoutFinish(string.Empty);
	}

	public override void EnterUserCenter()
	{
	    
	}
}
