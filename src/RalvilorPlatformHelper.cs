/*
 * Connects login, logout, reporting, role creation, notices, ads, invites and language to a Java
 * helper, with the center, bind and exit-dialog flags all off. Logout runs LogoutFinish right
 * after the Java call. ReportLoginData and LoadAd build their own JSON from
 * GameRuntimeData.userinfo and the current area, so those must be set before either is called. The
 * other methods forward their argument or nothing.
 */
using System;
using LitJson;
using UnityEngine;
/// <summary>
/// Ralvilor 登陆/登出
/// </summary>
public class RalvilorPlatformHelper : PlatformHelper
{
    private const string TAG = "RalvilorPlatformHelper";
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
        get { return false; }
    }
    public override void Login()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        // Login makes no further call after the Java request; login completion is not handled in
        // this class.
        platformhelper_class.CallStatic("Login", false);
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("Logout");

        LogoutFinish("");
    }
    //上报用户数据
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        try
        {
            if (BattleStatus.reportuserinfo != null)
            {
                // Runs only when user info exists. The callback logs the serialized JSON before
                // sending it to Java.
                BattleStatus.reportuserinfo.Report(rType, () =>
                {
                    string reportuserinfo = JsonMapper.ToJson(BattleStatus.reportuserinfo);
                    Logger.Out(reportuserinfo, LogLevel.DEBUG);
                    AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
                    platformhelper_class.CallStatic("ReportUserInfo", reportuserinfo);
                });
            }
        }
        catch (Exception e)
        {
            Debug.Log("error" + e.Message);
        }
    }

    /// <summary>
    /// Empty, so exiting here makes no Java call and runs no base behavior.
    /// </summary>
    public override void ExitGame()
    {
    }

    //上报数据
    public override void ReportLoginData(string data)
    {
        // Builds a JSON object such as
        // {"_roleID":…,"_roleName":…,"_rolelevel":…,"_serverCode":…,"_serverName":…}. GetArea() is
        // called twice, once for each server field.
        JsonData reportinfo = new JsonData();
        reportinfo["_roleID"] = GameRuntimeData.userinfo.id;
        reportinfo["_roleName"] = GameRuntimeData.userinfo.nickname;
        reportinfo["_rolelevel"] = GameRuntimeData.userinfo.level;
        reportinfo["_serverCode"] = GameRuntimeData.GetArea().id;
        reportinfo["_serverName"] = GameRuntimeData.GetArea().name();

        Logger.Out(reportinfo.ToJson(), LogLevel.DEBUG);
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("ReportLoginData", reportinfo.ToJson());

    }

    public override void ReportCreateRole(string data)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("ReportCreateRole", data);
    }

    public override void SystemNotice(string data)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("SystemNotice");
    }
    
    //展示广告
    public override void ShowAd(string data)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        // The ad data string is passed as given, unlike LoadAd, which wraps it in JSON.
        platformhelper_class.CallStatic("ShowAd",data);
    }
    //加载广告
    public override void LoadAd(string data)
    {
        JsonData reportinfo = new JsonData();
        // Wraps the ad id with the user id and server code, as in
        // {"_Adid":data,"_userid":…,"_serverCode":…}, and logs that JSON before sending it.
        reportinfo["_Adid"] = data;
        reportinfo["_userid"] = GameRuntimeData.userinfo.id;
        reportinfo["_serverCode"] = GameRuntimeData.GetArea().id;
        Logger.Out(reportinfo.ToJson(), LogLevel.DEBUG);
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("LoadAd", reportinfo.ToJson());
    }
    //邀请码
    public override void ShowInvite()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        // Passing string.Empty makes CallStatic look up a Java ShowInvite method that takes one
        // string parameter.
        platformhelper_class.CallStatic("ShowInvite", string.Empty);
    }
    //设置语言
    public override void SetLanguage(string language)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        platformhelper_class.CallStatic("SetLanguage", language);
    }
}
