/*
 * Drives login, logout, user-data reporting and exit through a Java helper. Login first checks
 * StateStartup.switchaccountSession: a pending session is used and cleared instead of opening the
 * SDK login. LoginFinish reads the player id from the JSON session and passes the whole JSON
 * string on as the token.
 */
using LitJson;
using UnityEngine;

public class HuaWeiPlatformHelper : PlatformHelper
{
    private const string TAG = "HuaWeiPlatformHelper";

    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
    {
		if (StateStartup.switchaccountSession != string.Empty)
		{
			this.LoginFinish(StateStartup.switchaccountSession);
			// Cleared after use, so the next Login goes to the SDK again.
			StateStartup.switchaccountSession = string.Empty;
			return;
		}
		
        Logger.Out("HuaWeiPlatformHelper.Login ", LogLevel.DEBUG);

        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HuaWeiHelper");
        platformhelper_class.CallStatic("Login", false);
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HuaWeiHelper");
        platformhelper_class.CallStatic("Logout");

        LogoutFinish("");
    }

    public override void LoginFinish(string param)
    {
        string userId = string.Empty;
		string token = string.Empty;
		
		// Only JsonException is caught. On a parse failure userId stays empty, and login still
		// goes ahead with the raw param as the token.
		try{
			JsonData jd = JsonMapper.ToObject(param);
            userId = (string)jd["playerId"];
		}catch(JsonException e){
			Debug.LogError(e.Message);
		}
        
        Logger.Out("HuaWeiPlatformHelper.LoginFinish param:" + param, LogLevel.DEBUG);

        StateStartup.share.LoginFinish(userId, param);
    }

    //上报用户数据
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        // The Java report call runs inside the callback, which serializes the whole reportuserinfo
        // object at the moment Report invokes it.
        BattleStatus.reportuserinfo.Report(rType, () =>
        {
            string reportuserinfo = JsonMapper.ToJson(BattleStatus.reportuserinfo);

            AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HuaWeiHelper");
            platformhelper_class.CallStatic("ReportUserInfo", reportuserinfo);
        });
    }

    public override void ExitGame()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.HuaWeiHelper");
        platformhelper_class.CallStatic("Exit");
    }
}
