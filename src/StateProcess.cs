/*
 * Sends register and login requests and handles their replies for the startup screens. A
 * successful registration logs in at once with the same credentials. A successful login stores the
 * session data, picks a default area and moves the startup flow on. A failure shows a warning box
 * and disables the UI root until the box is dismissed.
 */
using UnityEngine;
using Card2pb;

public class StateProcess{
	/// <summary>
	/// Static, so it affects every instance. It decides whether a successful login opens area
	/// selection or goes straight to entering the game.
	/// </summary>
	public static bool AutoSelectDefaultArea = false;
	private GameObject mUIRoot;
	/// <summary>
	/// Filled from the last successful login response.
	/// </summary>
	public static string platformid;
	public static string accesstoken;
	
	public StateProcess(GameObject UIRoot){
		mUIRoot = UIRoot;
	}

	////////////////////////////////////////////////////////////////////////////////////////////
	public void Signup(RegisterRequest request)
	{
		// The lambda keeps the request's name and password, so the callback can log in with them.
		var www = WWWRequestHelper.SendRequest2<RegisterRequest, RegisterResponse>(WWWURL.register, request, 
                                                      (RegisterResponse response)=>{OnSignupCallback(response, request.name, request.password);});

	}
	
	private void OnSignupCallback(RegisterResponse response, string uname = null, string pw = null)
	{
		
		if (response.status)
		{
			GameRuntimeData.OnRegisterServer(response, uname, pw);
			// Logs in right after registering, with local saving at its default of true.
			Login(uname,pw);
		}
		else if(response.status == false)
		{
			// The UI root is disabled while the warning is shown, and the box's callback
			// re-enables it.
			GenericHelper.SetEnableNGUIObjs(mUIRoot, false);
			WarningBoxData warningData = new WarningBoxData()
			{
				head = MLString.Text00484,
				body = MLString.Text00485,
			};
			TStateWarningBox.Create(warningData,(int n)=>
			                        {
				GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
			});
		}
		
	}

    private string GetDeviceToken()
    {
        return string.Empty;
    }
	
	////////////////////////////////////////////////////////////////////////////////////////////
	public void Login(string userNameStr, string passWordStr, bool withLocalSave = true)
	{
		string language = BattleStatus.curLanguage;
		
		LoginRequest request = new LoginRequest();
		request.name = userNameStr;
		request.password = passWordStr;
		// The platform and the current language come from global settings and not from the caller.
		request.platform = Config.Get().Platform.ToString();
		request.language = language;
		
		Login(request, withLocalSave);
	}
	
	public void Login(LoginRequest request, bool withLocalSave = true)
	{ 
        request.device_token = GetDeviceToken();
        var www = WWWRequestHelper.SendRequest2<LoginRequest, LoginResponse>(WWWURL.login, request,
                                                       (LoginResponse response)=>{LoginCallback(response, request.name, request.password, withLocalSave);});
	}

	private void LoginCallback(LoginResponse response, string username, string pw, bool withLocalSave = false)
	{
		Logger.Out("StateProcess::LoginCallback()");
		// An unparsable response is only logged. No dialog is shown and the UI state does not
		// change.
		if (response == null)
		{
			Logger.Out("StateLogin.LoginCallback -- Can not parse LoginResponse");
			return;
		}
		
		if (response.status)
		{   
			GuideManager.Share.Reset();
			
			// Stored statically so later requests can read the platform id and access token.
			platformid = response.platform_id;
			accesstoken = response.access_token;
			GameRuntimeData.OnLoginServer(response, username, pw);
			
			if (withLocalSave)
			{
				GameInfoDatabase.SetAccountInfo(username, pw);
			}

			AreaInfo defaultArea = GameRuntimeData.GetDefaultArea();
			// If there is no default area, the area falls back to ids (0, 0).
			if(defaultArea != null)
				GameRuntimeData.SetArea(defaultArea.id, defaultArea.area_id);
			else
				GameRuntimeData.SetArea(0, 0);

			if(AutoSelectDefaultArea)
			StateStartup.share.SelectArea();
			else
			StateStartup.share.GotoEnterGame();
			
			BadgeHelper.GetInstance().Initialize();
		}
		else if (response.status == false)
		{
			string bodyString = null;
			// A positive uid on a failed login selects the ban message. Otherwise the generic
			// failure text is used.
			if(response.uid > 0)
			{
				bodyString = MLString.BanUser;
			}
			else
			{
				bodyString = MLString.Text00487;
			}
			
			WarningBoxData warningData = new WarningBoxData()
			{
				head = MLString.Text00486,
				Button1String = MLString.Text00213,
				body = bodyString,
			};
			// Dismissing the box re-enables the UI and starts the platform login again.
			TStateWarningBox.Create(warningData,(int n)=>
			                        {
				GenericHelper.SetEnableNGUIObjs(mUIRoot, true);
                Debug.Log("StateProcess::LoginCallback::Login()");
                PlatformFactory.getPlatformHelper().Login();
			});
			GenericHelper.SetEnableNGUIObjs(mUIRoot, false);
		}
	}
}
