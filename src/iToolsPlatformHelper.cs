/*
 * Leaves login and logout to the host through empty overrides. LoginFinish passes the session
 * string as a single argument to StateStartup.share.LoginFinish without splitting it. The user
 * center and Init do nothing.
 */
using UnityEngine;

/// <summary>
/// iTools 登陆/登出
/// </summary>
public class iToolsPlatformHelper : PlatformHelper
{

    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
    {
        //不支持登陆,其他应用自己处理
    }

    public override void Logout()
    {
        //不支持登陆,其他应用自己处理
    }

    //指那些不需要用户互动，本身已经完成登陆的平台.

    public override void LoginFinish(string session)
    {
        StateStartup.share.LoginFinish(session);
    }

    public override bool NeedCenter
    {
        get{
            return true;
        }
    }

    public override void EnterUserCenter()
    {
    }

    public override void Init()
    {
    }
}
