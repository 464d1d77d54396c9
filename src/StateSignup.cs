/*
 * Runs the sign-up screen. Each frame it copies the three input fields into fields, and when the
 * sign-up button is pressed it checks them and either shows a warning or hands a register request
 * to StateProcess. OnEnter builds the panel before wiring its buttons, because the wiring reads
 * the panel's button references.
 */
using UnityEngine;
using Card2pb;

public class StateSignup : SceneState {

	protected static StateSignup mShare;
	
	protected panel_singup ui;
	
	protected string mUserName = "";
	protected string mPw1 = "";
	protected string mPw2 = "";

	private void UpdateUI()
	{
		GenericHelper.NGUIOnClickSound(ui.button_singup.gameObject, OnButSingup);
		GenericHelper.NGUIOnClickSound(ui.button_login.gameObject, OnBut2Login);
	}
	
	public override void OnUpdate()
	{
		// Copied every frame, so the button handler always reads the current text.
		mUserName = ui.input_username.value;
		mPw1 = ui.input_pw1.value;
		mPw2 = ui.input_pw2.value;
	}

	public void Init()
	{
	}
	
	private void OnButSingup(GameObject go)
	{
		RegisterRequest request = new RegisterRequest();
		request.name = mUserName;
		request.password = mPw1;
		string deviceUniqueIdentifier=SystemInfo.deviceUniqueIdentifier;		
		request.device_id = deviceUniqueIdentifier;
		request.deviceinfo = LitJson.JsonMapper.ToJson(SysInfo.Get());
		request.app_version = NativeVersion.getVersion();
		request.platform = Config.Get().Platform.ToString();

        // Requires a name and password of at least 6 characters each and a matching confirmation.
        // For example, the name "abcde" has length 5 and shows the name-length message. Only the
        // first failing rule is reported.
        if (mUserName.Length < 6 || mPw1.Length < 6 || mPw1.CompareTo(mPw2) != 0)
		{
			GenericHelper.SetEnableNGUIObjs(mUIRoot, false);
			WarningBoxData warningData = new WarningBoxData()
			{
				head = MLString.Text00451
			};
            if (mUserName.Length < 6)
            {
                warningData.body = MLString.Text00500 + "\n\n" + MLString.Text00501;
            }
            else if (mPw1.Length < 6)
            {
                warningData.body = MLString.Text00502 +"\n\n" + MLString.Text00503;
            }
            else if (mPw1.CompareTo(mPw2) != 0)
            {
                warningData.body = MLString.Text00504;
            }
            else
            {
                warningData.body = MLString.Text00452 + "\n" + MLString.Text00501 + "\n" + MLString.Text00503;
            }
			TStateWarningBox.Create(warningData,(int n)=>
			                        {GenericHelper.SetEnableNGUIObjs(mUIRoot, true);});
			return;
		}

        // Registration and the automatic login that follows are handled by StateProcess's own
        // callback.
        StateProcess proc = new StateProcess(mUIRoot);
        proc.Signup(request);
	}

	private void OnSignupCallback(RegisterResponse response, string uname = null, string pw = null)
	{
		
		if (response.status)
		{
			GameRuntimeData.OnRegisterServer(response, uname, pw);
			// After registering, the startup flow goes to the full server list when there is no
			// last-login server. Otherwise it goes straight to entering the game.
			if(GameRuntimeData.lastLoginServer == null || GameRuntimeData.lastLoginServer.Count == 0)
			{
				StateStartup.share.ToServerAll();
			}
			else 
			{
				StateStartup.share.GotoEnterGame();
			}
		}
		else if(response.status == false)
		{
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
		// Logged whichever way the status went.
		Debug.Log("StateSignup.OnSignupCallback -- response.uid:" + response.uid + ", status:" + response.status);
		
	}
	
	private void OnBut2Login(GameObject go)
	{
		StateStartup.share.ToLogin();
	}









	/////////////////////////

	public override void OnEnter()
	{
		CreateUI();
		UpdateUI();
		Init();
	}



	public override void OnLeave()
	{
		base.OnLeave();
		
		// Dropping the panel reference means that OnUpdate must not run again until OnEnter has
		// rebuilt it.
		ui = null;
	}

	public static StateSignup share
	{
		get
		{
			return mShare;
		}
	}
	
	///////////////////////////////////////////////////////////////////
	protected void CreateUI()
	{
		CreateUIRoot("panel_singup");
		
		// uiroot is created by CreateUIRoot, so this must follow that call.
		ui = uiroot.GetComponent<panel_singup>();
	}





}
