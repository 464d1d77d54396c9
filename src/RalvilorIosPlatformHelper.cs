using UnityEngine;
using LitJson;

public class RalvilorIosPlatformHelper : PlatformHelper
{
	const string TAG = "PlatformHelper";
	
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
	
	public override void Login()
	{
		Logger.Out ("PlatformHelper::Login()", LogLevel.DEBUG, null);

		#if UNITY_ANDROID
		LoginFinish (string.Empty);
		#endif
	}
	
	public override void Logout()
	{
		Logger.Out ("PlatformHelper::Logout()", LogLevel.DEBUG, null);
	}
	
	public override void ReportUserData(ReportUserInfo.reporttype rType)
	{
		Logger.Out ("ReportUserData type=" + rType.ToString(), LogLevel.DEBUG, null);

		BattleStatus.reportuserinfo.Report (rType, 
		                                    delegate() {
												string str = LitJson.JsonMapper.ToJson(BattleStatus.reportuserinfo);
		 });
	}
	
	public override void ReportLoginData(string data)
	{

		JsonData json = new JsonData ();
		json["_roleID"] = GameRuntimeData.userinfo.id;
		json["_roleName"] = GameRuntimeData.userinfo.nickname;
		json["_rolelevel"] = GameRuntimeData.userinfo.level;
		json["_serverCode"] = GameRuntimeData.GetArea().id;
		json["_serverName"] = GameRuntimeData.GetArea().name();
		json["_vipLevel"] = GameRuntimeData.userinfo.vip;
	}
	
	public override void ReportCreateRole(string data)
	{
	}
	
	public override void ExitGame()
	{
	}
	
	public override void EnterUserCenter ()
	{
		Debug.Log ("Helper.EnterUserCenter");
	}
	
	public override void SystemNotice(string data)
	{
	}
	
	public override void ShowAd(string data)
	{
	}
	
	public override void LoadAd(string data)
	{
	}
	
	public override void ShowInvite()
	{
	}
	
	public override void SetLanguage(string language)
	{
	}

}
