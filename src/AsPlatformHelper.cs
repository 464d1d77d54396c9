/*
 * Platform helper that only logs each call and reaches no native SDK; Login completes at once on
 * its own.
 */
using UnityEngine;

public class AsPlatformHelper : PlatformHelper
{
    public override bool NeedCenter
    {
        get
        {
            return true;
        }
    }

    public override bool NeedBind
    {
        get
        {
            return false;
        }
    }

    public override void Init()
    {
        Logger.Out ("AsPlatformHelper.Init", LogLevel.DEBUG, null);
    }
    public override void CheckUpdate()
    {
        Logger.Out("AsPlatformHelper.CheckUpdate", LogLevel.DEBUG, null);
        // Logs, then keeps the base class's update check.
        base.CheckUpdate ();
    }

    public override void Login()
    {
        Logger.Out("AsPlatformHelper.Login", LogLevel.DEBUG, null);
        // Passes a fixed session string straight to LoginFinish, so no platform callback is
        // awaited.
        LoginFinish ("aaaaaaa");
    }

    public override void EnterUserCenter()
    {
        Logger.Out("AsPlatformHelper.EnterUserCenter", LogLevel.DEBUG, null);
    }
}
