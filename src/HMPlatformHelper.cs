/*
 * Connects login, logout, account switching and the user center to a Java platform helper,
 * creating an AndroidJavaClass for each call. Login only starts the Java flow and does not call
 * LoginFinish itself. LoginFinish splits a comma-separated session and passes the user id and
 * token to StateStartup.
 */
using UnityEngine;
/// <summary>
/// 登陆/登出
/// </summary>
public class HMPlatformHelper : PlatformHelper
{

    //要么就都重写函数，要么就不要重写函数
    //Login,Logout,LoginFinish#ForAppStore

    public override bool NeedCenter
    {
        get { return true; }
    }
    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Init()
    {
        Logger.Out("HMPlatformHelper.Init", LogLevel.DEBUG);

    }

    public override void Login()
    {
        Logger.Out("HMPlatformHelper.Login", LogLevel.DEBUG);
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HaiMaHelper");
		platformhelper_class.CallStatic ("hmLogin");
    }

    public override void Logout()
    {
        Logger.Out("HMPlatformHelper.Logout", LogLevel.DEBUG);
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HaiMaHelper");
		platformhelper_class.CallStatic ("hmLogout");

        // The Java logout is requested first, and then the shared base logout steps run.
        base.Logout();
    }
		
	public override void SwitchAccount ()
	{
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HaiMaHelper");
		platformhelper_class.CallStatic ("hmSwitchAccount");
	}
	
	//进入平台中心
    public override void EnterUserCenter()
    {
        Logger.Out("HMPlatformHelper.EnterUserCenter", LogLevel.DEBUG);
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HaiMaHelper");
		platformhelper_class.CallStatic ("hmEnterUserCenter");
    }

    public override void LoginFinish(string session)
    {
        // The token is before the comma and the user id after it, so "tok,7" gives userId "7". A
        // session with no comma throws at t[1].
        var t = session.Split(',');
        var userId = t[1];
        var token = t[0];
        StateStartup.share.LoginFinish(userId, token);
    }
}
