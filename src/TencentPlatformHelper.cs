/*
 * Sends login, logout and user-data reports to a Java helper class through the Login overload that
 * takes a login type. A pending switch-account session on StateStartup is used before any Java
 * login. The reply is a JSON object: its open_id becomes the user id, and the full JSON text is
 * passed on as the session and also kept in Store.tencentPayInfo.
 */
using System;
using UnityEngine;

public class TencentPlatformHelper : PlatformHelper
{
	  private const string TAG = "TencentPlatformHelper";
	
	private static System.Action Callback;
    public override bool NeedCenter
    {
        get { return true; }
    }

    public override bool NeedBind
	{
		get { return false; }
	}



    /// <summary>
    /// Only the int overload is overridden; the parameterless Login still goes to the base
    /// StateStartup.ToLogin.
    /// </summary>
    public override void Login(int logintype)
	{
		
		if (StateStartup.switchaccountSession != String.Empty)
        {
            LoginFinish(StateStartup.switchaccountSession);
            // Cleared after use so the pending session is replayed once only.
            StateStartup.switchaccountSession = String.Empty;
            return;
        }
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.TencentHelper");
        jc.CallStatic("Login", logintype);
    }

	public override void Logout()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.TencentHelper");
        // Only Java is told to log out; LogoutFinish is not run here.
        jc.CallStatic("Logout");
	}
	
   	public override void LoginFinish(string session)
	{
		Logger.Out("TencentHelper.LoginFinish param:" + session, LogLevel.DEBUG);
		// ToObject runs before the try, so the catch below covers only the reading of open_id.
		LitJson.JsonData data = LitJson.JsonMapper.ToObject(session);
        // Stored before open_id is read, so it is set even when login does not go on.
        Store.tencentPayInfo = session;
        try
        {
            string id = (string)data["open_id"];
            StateStartup.share.LoginFinish(id, session);
        }
        catch (LitJson.JsonException e)
        {
            Debug.LogError(e.Message);
        }
    }

    // 游戏城市行数据上报 
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        BattleStatus.reportuserinfo.Report(rType,
            () =>
            {
                string data = LitJson.JsonMapper.ToJson(BattleStatus.reportuserinfo);
                AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.TencentHelper");
                jc.CallStatic("ReportUserInfo", data);
            }
        );  
    }
}
