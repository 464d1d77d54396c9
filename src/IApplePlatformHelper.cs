/*
 * Finishes login with no native call. Login passes a fixed comma-separated session to LoginFinish,
 * which splits it and hands the user id and token to StateStartup.share.LoginFinish.
 */
using UnityEngine;
using LitJson;
public class IApplePlatformHelper : PlatformHelper
{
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
        Debug.Log("IApplePlatformHelper.Init");

    }

    public override void Login()
    {
        Debug.Log("IApplePlatformHelper.Login");
        this.LoginFinish("aaaaaaa,aaaaaaa");
    }

    public override void Logout()
    {
        Debug.Log("IApplePlatformHelper.Logout");

        base.Logout();
    }

    public override void EnterUserCenter()
    {
    }

    public override void LoginFinish(string session)
    {
        Debug.Log("IApplePlatformHelper.LoginFinish");

        // The token comes before the comma and the user id after it, so "tok,42" gives userId
        // "42". A session with no comma throws at t[1].
        var t = session.Split(',');
        var userId = t[1];
        var token = t[0];
        StateStartup.share.LoginFinish(userId, token);
    }
}
