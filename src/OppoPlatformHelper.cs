/*
 * Handles login, logout, user-data reporting and exit through a Java helper, with the center and
 * exit-dialog flags on. Login can complete from a pending switch-account session in StateStartup,
 * which it then clears, instead of starting the Java login. LoginFinish requires exactly two
 * comma-separated parts.
 */
using System;
using LitJson;
using UnityEngine;

/// <summary>
/// Oppo 登陆/登出
/// </summary>
public class OppoPlatformHelper : PlatformHelper
{
    private const string TAG = "OppoPlatformHelper";

    //是否需要切账号
    public override bool NeedCenter
    {
        get { return true; }
    }

    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    //是否需要显示退出游戏提示
    public override bool NeedExitGameDialog
    {
        get { return true; }
    }

    public override void Login()
    {
        if (StateStartup.switchaccountSession != "")
        {
            this.LoginFinish(StateStartup.switchaccountSession);
            StateStartup.switchaccountSession = "";
            return;
        }

        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.OppoHelper");
        platformhelper_class.CallStatic("Login", false);
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.OppoHelper");
        // Only the Java logout is requested; neither LogoutFinish nor base.Logout runs here.
        platformhelper_class.CallStatic("Logout");
    }

    public override void LoginFinish(string session)
    {
        Logger.Out("OppoHelper.LoginFinish param:" + session,LogLevel.DEBUG);
        var t = session.Split(',');
        // "42,tok" gives userId "42" and token "tok". Any other number of parts returns after the
        // log line without logging in.
        if (t.Length != 2)
        {
            return;
        }
        var userId = t[0];
        var token = t[1];
        StateStartup.share.LoginFinish(userId, token);
    }
    
    //上报用户数据
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        // The Java report call is made from the callback, with the object serialized as JSON at
        // the moment Report invokes it.
        BattleStatus.reportuserinfo.Report(rType, () =>
        {
            string reportuserinfo = JsonMapper.ToJson(BattleStatus.reportuserinfo);

            AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.OppoHelper");
            platformhelper_class.CallStatic("ReportUserInfo", reportuserinfo);
        });
    }

    public override void ExitGame()
    {
        Logger.Out("OppoHelper.ExitGame",LogLevel.DEBUG);

        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.OppoHelper");
        platformhelper_class.CallStatic("Exit");
    }
}
