/*
 * Login finishes at once without a native call. It passes a fixed comma-separated session to
 * LoginFinish, which splits it and sends the user id and token to StateStartup.share.LoginFinish.
 */
using UnityEngine;
/// <summary>
/// 登陆/登出
/// </summary>
public class HLPlatformHelper : PlatformHelper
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
        Logger.Out("HLPlatformHelper.Init", LogLevel.DEBUG);

    }

    public override void Login()
    {
        Logger.Out("HLPlatformHelper.Login", LogLevel.DEBUG);
        this.LoginFinish("aaaaaaa,aaaaaaa");
    }

    public override void Logout()
    {
        Logger.Out("HLPlatformHelper.Logout", LogLevel.DEBUG);

        base.Logout();
    }

    public override void LoginFinish(string session)
    {
        // The token is before the comma and the user id after it, so "tok,42" gives token "tok"
        // and userId "42". A session with no comma throws at t[1].
        var t = session.Split(',');
        var userId = t[1];
        var token = t[0];
        StateStartup.share.LoginFinish(userId, token);
    }
}
