/*
 * Sends login and logout to a Java helper, and Logout then runs LogoutFinish with an empty string
 * straight away. LoginFinish accepts only a session of exactly two comma-separated parts.
 */
using System;
using LitJson;
using UnityEngine;

public class MeiZuPlatformHelper : PlatformHelper
{

    private const string TAG = "MeiZuPlatformHelper";


    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MeiZuHelper");
        platformhelper_class.CallStatic("mzLogin");
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MeiZuHelper");
        platformhelper_class.CallStatic("mzLogout");

        LogoutFinish("");
    }

    public override void LoginFinish(string session)
    {
        var t = session.Split(',');
        // "42,tok" gives userId "42" and token "tok". Any other number of parts returns without
        // logging in.
        if (t.Length != 2)
        {
            return;
        }
        var userId = t[0];
        var token = t[1];
        StateStartup.share.LoginFinish(userId, token);
    }
}
