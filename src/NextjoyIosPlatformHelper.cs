/*
 * Login completes at once by passing an empty session to the inherited LoginFinish. Logout, exit,
 * user center and the report overrides make no native call here, so nothing is sent to a native
 * layer from this class.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Nextjoy的IOS平台对接类
/// </summary>
public class NextjoyIosPlatformHelper : PlatformHelper
{

    private const string TAG = "PlatformHelper";

	public override bool NeedCenter{
		get{
			return true;
		}
	}
	//是否需要绑定
	public override bool NeedBind
	{
		get { return false; }
	}

	public override void Login()
	{
	    Debug.Log("PlatformHelper::Login()");
            LoginFinish("");
	}

    /// <summary>
    /// Only logs. base.Logout is not called, so the base logout steps do not run.
    /// </summary>
    public override void Logout()
    {
        Debug.Log("PlatformHelper::Logout()");
    }

    //上报用户数据
    public override void ReportUserData(ReportUserInfo.reporttype rType)
    {
        Debug.Log("ReportUserData type=" + rType);
        BattleStatus.reportuserinfo.Report(rType, () =>
        {
            string reportuserinfo = JsonMapper.ToJson(BattleStatus.reportuserinfo);
        });
	}

	//上报数据
    public override void ReportLoginData(string data)
    {
    }

    public override void ReportCreateRole(string data)
    {
    }

    public override void ExitGame()
    {
    }
	//进入平台中心
	public override void EnterUserCenter()
	{
	    Debug.Log("Helper.EnterUserCenter");
    }

}
