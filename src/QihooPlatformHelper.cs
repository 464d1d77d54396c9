/*
 * Connects login, logout, exit and user-data reports to a Java helper class. A pending
 * switch-account session stored on StateStartup short-circuits Login and is used only once. For
 * reports, Report fills the shared ReportUserInfo, then the callback serializes it with LitJson
 * and passes the JSON to Java.
 */
using LitJson;
using System;
using UnityEngine;

public class QihooPlatformHelper : PlatformHelper
{
	  private const string TAG = "QihooPlatformHelper";
	
	private static System.Action Callback;
    public override bool NeedBind
	{
		get { return false; }
	}


    public override void Login()
	{
		// Only String.Empty counts as no pending session. The stored value is cleared after use,
		// so the next Login goes to the SDK.
		if (StateStartup.switchaccountSession != String.Empty)
        {
            LoginFinish(StateStartup.switchaccountSession);
            StateStartup.switchaccountSession = String.Empty;
            return;
        }
		
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.QihooHelper");
        jc.CallStatic("Login", false);
    }

    public override void Logout()
	{
		// Only the Java side logs out here; LogoutFinish is not called in this method.
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.QihooHelper");
        jc.CallStatic("Logout");
	}

    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        BattleStatus.reportuserinfo.Report(rType, () =>
            {
                string data = JsonMapper.ToJson(BattleStatus.reportuserinfo);
                AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.QihooHelper");
                jc.CallStatic("ReportUserInfo", data);
            });
    }
	
	public override void ExitGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.QihooHelper");
        jc.CallStatic("Exit");
    }
}
