/*
 * Base class for per-channel update, login, logout and reporting hooks. Subclasses override only
 * what their channel needs and inherit either empty bodies or calls straight into StateStartup.
 * The update path runs SetUpdateInfo, then CheckUpdate, which either blocks on a download dialog
 * or hands control to StateStartup.OnCheckUpdateFinish. Logout funnels into LogoutFinish, which
 * tears down session, battle, chat and dialog state before returning to the startup state.
 */
using LitJson;
using System;
using UnityEngine;

public class PlatformHelper
{
    /// <summary>
    /// Online version and download link. SetUpdateInfo sets them, and only CheckUpdateSelf reads
    /// them.
    /// </summary>
    private string clientVersion;
    private string downloadUrl;

    #region 业务
    public virtual bool NeedCenter
    {
        get { return false; }
    }

    public virtual bool NeedBind
    {
        get { return true;}
    }

    public virtual bool NeedExitGameDialog
    {
        get { return false;}
    }
    #endregion

    public virtual void Init() { }

    public void SetUpdateInfo(string clientVersion, string downloadUrl)
    {
        this.clientVersion = clientVersion;
        this.downloadUrl = downloadUrl;
    }

    /// <summary>
    /// 检测版本更新（渠道初始化时调用）
    /// </summary>
    public virtual void CheckUpdate()
    {
        CheckUpdateSelf();
    }

    /// <summary>
    /// 更新自身
    /// </summary>
    protected void CheckUpdateSelf()
    {
        // A missing online version becomes 0.0.0, so with a local version such as 1.0.0 no update
        // is offered.
        if (string.IsNullOrEmpty(this.clientVersion))
        {
            this.clientVersion = "0.0.0";
        }

        bool needUpdate = false;
        // A parse failure on either string leaves needUpdate false and treats the client as
        // current. System.Version needs two to four numeric parts, so "1" or "1.0b" takes this
        // path.
        try
        {
            Version onlineVer = new Version(clientVersion);
            Version localVer = new Version(NativeVersion.getVersion());
            // Parts compare left to right, and an absent part ranks below zero. Online 1.2.0 over
            // local 1.1.9 asks for an update, and so does online 1.0.0 over local 1.0.
            needUpdate = onlineVer > localVer;
        }
        catch { }

        if (needUpdate)
        {
            // OnCheckUpdateFinish is not called in this branch. The only way on is the confirm
            // button, which opens downloadUrl and quits the application.
            MessageBoxMgr.instance.PopError(MLString.Text00466,
                MLString.Text00467,
                () =>
                {
                    Application.OpenURL(this.downloadUrl);
                    Application.Quit();
                },
                MLString.Text_QueDing);
        }
        else
        {
            StateStartup.share.OnCheckUpdateFinish(String.Empty);
        }
    }

    /// <summary>
    /// Reports the update check as finished without comparing versions, for subclasses that skip
    /// it.
    /// </summary>
    protected void NotCheckUpdate()
    {
        StateStartup.share.OnCheckUpdateFinish(String.Empty);
    }

    #region 登录处理

    public virtual void Login()
    {
        StateStartup.share.ToLogin();
    }

    /// <summary>
    /// 渠道有需要登录参数
    /// </summary>
    public virtual void Login(int logintype) 
    {
        StateStartup.share.ToLogin();
    }

    /// <summary>
    /// Default completion forwards the raw session string as it is. Many channel subclasses
    /// override this to derive an id and a second value first.
    /// </summary>
    public virtual void LoginFinish(string session)
    {
        StateStartup.share.LoginFinish(session);
    }

    public virtual bool IsLogin()
    {
        return false;
    }

    public virtual void QuickLogin()
    {

    }

    /// <summary>
    /// Default logout has no SDK step and goes straight to the client-side teardown.
    /// </summary>
    public virtual void Logout()
    {
        LogoutFinish(string.Empty);
    }

    #endregion

    /// <summary>
    /// The teardown steps run first and ToStartUp runs last, so the state switch happens only after
    /// session, battle, chat and dialog state are cleared.
    /// </summary>
    public virtual void LogoutFinish(string data)
    {
        //清空session
        GameRuntimeData.ClearSession();
        //清空战斗状态
        if (StateLoading.share != null)
        {
            // The loading and chat singletons are null-checked because they may not exist. The
            // StateManager and DialogManager singletons are used without a check.
            StateLoading.share.ClearSystemResponse();
        }
        //清空聊天窗口
        if (ChatPanelNew.Share != null)
        {
            ChatPanelNew.Share.OnDestroy();
        }
        StateManager.share.DestroyChatNotice();
        DialogManager.share.DestroyDialog(false);
        StateManager.share.ToStartUp();
    }

    /// <summary>
    /// 在用户已经登录的情况下切换另外一个用户账号登录
    /// </summary>
    public virtual void SwitchAccount()
    {
        
    }

    public virtual void EnterUserCenter()
    {

    }

	/// <summary>
	/// 礼包
	/// </summary>
	public virtual void EnterGift()
	{
	    
	}
	
	/// <summary>
	/// 返回登陆界面
	/// </summary>
	public virtual void OnLogout()
	{
		
	}

    #region 账号绑定
    /// <summary>
    /// 绑定账号，用于提示
    /// </summary>
    public virtual void Bind()
    {
        
    }

    public virtual void OnBind(string data)
    {

    }

    public virtual bool IsBind()
    {
        return false;
    }
    #endregion

    public virtual void ReportUserData(ReportUserInfo.reporttype rType)
    {
        
    }

    public virtual void ExitGame()
    {
        
    }

    #region 水果
    public virtual void ReportLoginData(string data)
    {
        
    }

    public virtual void ReportCreateRole(string data)
    {
        
    }

    public virtual void SystemNotice(string data)
    {

    }

    public virtual void LoadAd(string data)
    {
        
    }

    public virtual void ShowAd(string data)
    {
        
    }

    public virtual void ShowInvite()
    {

    }

    #endregion

    /// <summary>
    /// 设置游戏语言
    /// </summary>
    public virtual void SetLanguage(string language)
    {
        
    }
}
