/*
 * Wraps a Java platform helper for login, logout, account switching and role tracking, with two
 * static flags steering the flow. While isLogin stays true, Login does not start the Java login
 * again. isLogout lets LogoutFinish return to the startup state only after this class's own
 * Logout. LoginFinish expects a user id and token separated by a vertical bar.
 */
using System;
using LitJson;
using UnityEngine;

public class MiYuPlatformHelper : PlatformHelper
{

    private const string TAG = "MiYuPlatformHelper";

    public static bool isLogout = false;//用来登出打点
    public static bool isLogin = false;//用来判断是否登录
    public override void Init()
    {
        Debug.Log(TAG);
    }

    public override void Login()
    {
        // Marks login as active, so a LogoutFinish that arrives now is ignored.
        isLogout = true;
        if (!isLogin)
        {
            isLogin = true;
            AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
            platformhelper_class.CallStatic("MYLogin");
        }
    }

    public override void Logout()
    {
        // Cleared before the Java logout so the following LogoutFinish acts once: it sees false,
        // sets the flag back to true and calls ToStartUp. A repeated LogoutFinish then does
        // nothing.
        isLogout = false;
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        platformhelper_class.CallStatic("MYLogout");

        base.Logout();
    }

    public override void SwitchAccount()
    {
        Debug.Log("MiYuHelper SwitchAccount");
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        platformhelper_class.CallStatic("MYChangeAccount");
    }

    public static void trackrolecreate(string uid, string id, string roleName, long roleCTime)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        // CallStatic builds the Java method signature from the argument types, so the count, order
        // and types here, including the long roleCTime, must match the Java method.
        platformhelper_class.CallStatic("MYCreateRole", uid, "", "", id, roleName, "", roleCTime);
    }

    public static void trackentergame(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        platformhelper_class.CallStatic("MYEnterGame", uid, "", "", roleId, roleName, level, partyName, "", vip, gamemoney);
    }

    public static void tracklevelchange(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney, long rolechangeTime)
    {
        long pre_role_time = -1;
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        platformhelper_class.CallStatic("MYLevelChange", uid, "0", "0", roleId, roleName, level, partyName, "0", vip, gamemoney, pre_role_time, rolechangeTime);
    }

    public static void trackexitgame(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        platformhelper_class.CallStatic("MYExitGame", uid, "", "", roleId, roleName, level, partyName, "", vip, gamemoney);

    }

    public override void LoginFinish(string session)
    {
        // "42|tok" gives userId "42" and token "tok". A comma-joined session or any other number
        // of parts returns silently.
        var t = session.Split('|');
        if (t.Length != 2)
        {
            return;
        }
        var userId = t[0];
        var token = t[1];
        StateStartup.share.LoginFinish(userId, token);
    }
    public override void LogoutFinish(string data)
    {
        if (!isLogout)
        {
            isLogout = true;
            StateManager.share.ToStartUp();
        }
    }
}
