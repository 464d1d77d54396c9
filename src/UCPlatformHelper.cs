/*
 * Links login, logout and exit to a Java helper class and turns on the exit-game dialog flag.
 * Logout runs the Java logout and then the client LogoutFinish teardown. ReportUserData has an
 * empty body, so this channel sends no user-data report.
 */
using UnityEngine;

public class UCPlatformHelper : PlatformHelper
{
    private const string TAG = "UCPlatformHelper";

    public override bool NeedCenter
    {
        get { return false; }
    }

    public override bool NeedBind
    {
        get { return false; }
    }

    public override bool NeedExitGameDialog
    {
        get { return true; }
    }

    public override void Login()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.UcHelper");
        jc.CallStatic("Login", false);
    }

    public override void Logout()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.UcHelper");
        jc.CallStatic("Logout");
        LogoutFinish(string.Empty);
    }

    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
    }

    public override void ExitGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.UcHelper");
        jc.CallStatic("Exit");
    }
}
