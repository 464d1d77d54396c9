/*
 * Uses the login-type overload to start a Java login. Logout runs the Java logout and then the
 * client teardown. LoginFinish stores the SDK nickname from Java, then splits the reply into a
 * user name and a password for StateStartup.
 */
using UnityEngine;

public class YYBPlatformHelper : PlatformHelper
{
	  private const string TAG = "YYBPlatformHelper";
	
    public override bool NeedBind
	{
		get { return false; }
	}


	public override void Login(int logintype)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YingYongBaoHelper");
        jc.CallStatic("yybLogin", logintype);
    }

	public override void Logout()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YingYongBaoHelper");
        jc.CallStatic("yybLogout");
        LogoutFinish(string.Empty);
	}

	public override void LoginFinish(string param)
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YingYongBaoHelper");
	    // The nickname is fetched and stored before the reply is checked, so it is set even when
	    // the reply is rejected.
	    GameRuntimeData.SdkNickname = jc.CallStatic<string>("getNickname");
        Logger.Out("nickname: " + GameRuntimeData.SdkNickname, LogLevel.DEBUG);
        // Exactly one comma is required: "name,pass" passes name and pass, and anything else is
        // dropped.
        string[] datas = param.Split(',');
        if (datas.Length != 2)
        {
            return;
        }

        string userName = datas[0];
        string userPass = datas[1];
        StateStartup.share.LoginFinish(userName, userPass);
    }
}
