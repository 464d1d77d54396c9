/*
 * Routes login, logout, exit and user-data reports through a Java helper class, and turns on the
 * user-center and exit-dialog flags. Login first uses a pending switch-account session from
 * StateStartup; otherwise it asks Java to log in. Either way the session is JSON, and its openid
 * and token fields become the two StateStartup login values.
 */
using LitJson;
using System;
using UnityEngine;

public class VivoPlatformHelper : PlatformHelper
{
    private const string TAG = "VivoPlatformHelper";
	private static System.Action Callback;

    public override bool NeedCenter
    {
        get { return true; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override bool NeedExitGameDialog
    {
        get { return true; }
    }

    public override void Login()
    {
        if(StateStartup.switchaccountSession != String.Empty)
        {
            LoginFinish(StateStartup.switchaccountSession);
            // Cleared after use so the pending session is replayed only once.
            StateStartup.switchaccountSession = String.Empty;
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.VivoHelper");
        jc.CallStatic("Login", false); 
    }

    public override void Logout()
    {
        // Only Java is told to log out; the client teardown in LogoutFinish is not run here.
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.VivoHelper");
        jc.CallStatic("Logout");
    }

    public override void LoginFinish(string param)
    {
        // Parsing sits outside the try, so only a JsonException from reading the fields is caught,
        // logged and ends the login. For example, {"openid":"u1","token":"t9"} logs in u1 with
        // token t9.
        JsonData data = JsonMapper.ToObject(param);
        try
        {
            string id = (string)data["openid"];
            string token = (string)data["token"];
            StateStartup.share.LoginFinish(id, token);
        }
        catch (LitJson.JsonException e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// 游戏城市行数据上报 
    /// </summary>
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        // Report fills the shared ReportUserInfo and then calls this callback, which sends the
        // object to Java as JSON.
        BattleStatus.reportuserinfo.Report(rType,
            () =>
            {
                string data = LitJson.JsonMapper.ToJson(BattleStatus.reportuserinfo);
                AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.VivoHelper");
                jc.CallStatic("ReportUserInfo", data);
            }
        );
    }

    public override void ExitGame()
    {

        Logger.Out("VivoHelper.ExitGame",LogLevel.DEBUG);
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.VivoHelper");
        jc.CallStatic("Exit");
    }

}
