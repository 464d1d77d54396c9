/*
 * Routes login, logout, exit and several reports to a Java helper, with NeedExitGameDialog on and
 * the center and bind flags off. Logout calls LogoutFinish right after the Java logout, while
 * login completion is not handled in this class. Create-role data is passed to Java as given.
 */
using System;
using LitJson;
using UnityEngine;
/// <summary>
/// NextJoy 登陆/登出
/// </summary>
public class NextjoyPlatformHelper : PlatformHelper
{
    private const string TAG = "NextjoyPlatformHelper";

    //是否需要切账号
    public override bool NeedCenter
    {
        get { return false; }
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
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        platformhelper_class.CallStatic("Login", false);
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        platformhelper_class.CallStatic("Logout");

        // Runs the logout completion straight after the Java request, in the same call.
        LogoutFinish("");
    }

    //上报用户数据
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        try
        {
            // Skips the report when no user info object exists, so Report is never called on null.
            if (BattleStatus.reportuserinfo != null)
            {
                BattleStatus.reportuserinfo.Report(rType, () =>
                {
                    string reportuserinfo = JsonMapper.ToJson(BattleStatus.reportuserinfo);
                    AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
                    platformhelper_class.CallStatic("ReportUserInfo", reportuserinfo);
                });
            }
        }
        catch (Exception e)
        {
            // Exceptions thrown while Report runs are logged here instead of propagating. This
            // includes exceptions from the callback if Report invokes it before returning.
            UnityEngine.Debug.Log("error" + e.Message);
        }
    }

    public override void ExitGame()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        platformhelper_class.CallStatic("Exit");
    }

    //上报数据
    public override void ReportLoginData(string data)
    {
        // Passes the caller's data through unchanged, unlike Ralvilor, which builds its own payload.
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        platformhelper_class.CallStatic("ReportLoginData", data);
    }

    public override void ReportCreateRole(string data)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        platformhelper_class.CallStatic("ReportCreateRole", data);
    }
}
