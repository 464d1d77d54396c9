/*
 * Logs each platform call and completes login at once without any SDK. Login passes a fixed string
 * to the inherited LoginFinish, which forwards it unchanged to StateStartup. Logout only logs, so
 * no client state is cleared here.
 */
using UnityEngine;

public class PPPlatformHelper : PlatformHelper
{
    public PPPlatformHelper()
    {
    }

    public override bool NeedCenter
    {
        get { return true; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Init()
    {
        Logger.Out("PPPlatformHelper.Init", LogLevel.DEBUG);    
    }

    public override void Login()
    {
        Logger.Out("PPPlatformHelper.Login", LogLevel.DEBUG);
        LoginFinish("aaaaaaa");
    }

    public override void Logout()
    {
        Logger.Out("PPPlatformHelper.Logout", LogLevel.DEBUG);
    }

    public override void EnterUserCenter()
    {
        Logger.Out("PPPlatformHelper.EnterUserCenter",LogLevel.DEBUG);
    }
}
