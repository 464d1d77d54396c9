/*
 * Logs each call and completes login at once by passing a fixed string through the inherited
 * LoginFinish to StateStartup. Logout logs and then runs the base teardown, which clears the
 * session and returns to startup. SwitchAccount does nothing.
 */
using UnityEngine;

public class TBTPlatformHelper : PlatformHelper
{
    public TBTPlatformHelper()
    {
    }

    public override bool NeedCenter
    {
        get { return false; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Init()
    {
        Logger.Out("TBTPlatformHelper.Init", LogLevel.DEBUG);
    }

    public override void Login()
    {
        Logger.Out("TBTPlatformHelper.Login", LogLevel.DEBUG);
        LoginFinish("aaaaaaa");
    }

    public override void Logout()
    {
        Logger.Out("TBTPlatformHelper.Logout", LogLevel.DEBUG);
        base.Logout();
    }

	public override void SwitchAccount()
	{
	    
	}
    
    public override void EnterUserCenter()
    {
        Logger.Out("TBTPlatformHelper.EnterUserCenter", LogLevel.DEBUG);
    }
}
