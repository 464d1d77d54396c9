/*
 * Signs in without a platform SDK. Login passes a fixed comma-separated session to LoginFinish,
 * which splits it and forwards the user id and token to StateStartup.share.LoginFinish.
 */
using UnityEngine;
/// <summary>
/// 登陆/登出
/// </summary>
public class LHHPlatformHelper : PlatformHelper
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
        Logger.Out("LHHPlatformHelper.Init", LogLevel.DEBUG);

    }

    public override void Login()
    {
        Logger.Out("LHHPlatformHelper.Login", LogLevel.DEBUG);
        this.LoginFinish("aaaaaaa,aaaaaaa");
    }

    public override void Logout()
    {
        Logger.Out("LHHPlatformHelper.Logout", LogLevel.DEBUG);

        base.Logout();
    }

    public override void LoginFinish(string session)
    {
        // The token comes before the comma and the user id after it, so "tok,42" gives userId "42"
        // and token "tok". A session with no comma throws at t[1].
        var t = session.Split(',');
        var userId = t[1];
        var token = t[0];
        StateStartup.share.LoginFinish(userId, token);
    }
}
