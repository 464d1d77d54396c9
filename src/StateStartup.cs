/*
 * Drives the startup scene. It makes sure the "entry" level is loaded, builds the startup UI, then
 * hosts a set of child states: loading, login, signup, server list and enter game. It forwards
 * updates and back-key presses to whichever child is current. Platform login callbacks build a
 * LoginRequest and hand it to StateProcess. SelectArea sends the chosen area to the server, and
 * the reply resets per-user runtime data and routes to the prologue or the main menu.
 */
using System.Collections;
using Card2pb;
using UnityEngine;

public class StateStartup : SceneState
{
	//initial -- async
	private AsyncOperation mAsyn;

	private GameObject btnBak;
	private UILabel labelVersion;
	private UITexture bg;
	private UITexture logo;

	protected static StateStartup mShare;
	/// <summary>
	/// Set by OnSwitchFinish and consumed once by OnEnter; being static, it survives leaving and
	/// re-entering this state.
	/// </summary>
	public static string switchaccountSession = string.Empty;

	//state
	protected StateLoading mStateLoading;
	protected StateLogin mStateLogin;
	protected StateSignup mStateSignup;
	protected StateServerAll mStateServerAll;
	protected StateEnterGame mStateEnterGame;

	//UI
	protected ui_scene_startup ui;

	public StateStartup()
	{
	}

	/// <summary>
	/// Overload for when the platform supplies only a session string; platform_id stays unset,
	/// unlike in the two-argument overload below.
	/// </summary>
	public void LoginFinish(string session)
	{
		Debug.Log("StateStartup::LoginFinish()");
		string lang = BattleStatus.curLanguage;
		LoginRequest loginRequest = new LoginRequest();
		loginRequest.platform = Config.Get().Platform.ToString();
		loginRequest.verify_string = session;
		loginRequest.language = lang;

		StateProcess process = new StateProcess(mUIRoot);
		process.Login(loginRequest, true);
	}

	public void LoginFinish(string uid, string session)
	{
		string lang = BattleStatus.curLanguage;
		LoginRequest loginRequest = new LoginRequest();
		loginRequest.platform = Config.Get().Platform.ToString();
		loginRequest.platform_id = uid;
		loginRequest.verify_string = session;
		loginRequest.language = lang;

		StateProcess process = new StateProcess(mUIRoot);
		process.Login(loginRequest, true);
	}

	public void GotoEnterGame()
	{
		Debug.Log("StateStartup::GotoEnterGame()");
		// Calls that arrive after the manager has moved to another state are ignored, so they
		// cannot pull the game back into the enter-game child.
		if (StateManager.share.current != this)
			return;

		if (btnBak != null)
		{
			btnBak.SetActive(false);
		}
		ToEnterGame();
	}

	#region Mono
	protected virtual void Awake()
	{
		// Backs the static share property; if several instances wake, the last one to run Awake is
		// the one returned.
		mShare = this;
		PlatformFactory.getPlatformHelper().Init();
	}
	#endregion

	#region State
	public override void OnEnter()
	{
		// After an account switch, this logs in with the stored session and clears it so it is
		// used only once; the early return skips scene loading, UI setup and closing the
		// connection.
		if(switchaccountSession != string.Empty)
		{
			OnLoginFinish(switchaccountSession);
			switchaccountSession = string.Empty;
			return;
		}
		if ("entry" != Application.loadedLevelName)
		{
			LoadingUI.Create(true);
			mAsyn = Application.LoadLevelAsync("entry");
		}
		else
		{
			Init();
		}

		// Runs in both branches, so an existing connection is closed even while the level is still
		// loading.
		ClientManager.Get.CloseConnection();

		StateManager.share.HideChatNotice();
	}

	public override void OnUpdate()
	{
		// Child states get no updates until loading finishes and Init has created them.
		if (mAsyn != null)
		{
			if (mAsyn.isDone)
			{
				mAsyn = null;
				LoadingUI.Clear();
				Init();
			}
		}
		else
		{
			if (current != null)
			{
				current.OnUpdate();
			}
		}
	}

	void Init()
	{
		// CreateUI must come first because every Find below searches under uiroot; the version
		// label is optional, but btn_bak is dereferenced directly and must exist in the prefab.
		CreateUI();
		btnBak = uiroot.transform.Find("Anchor_Center/btn_bak").gameObject;
		var labelver = uiroot.transform.Find("Anchor/label_version");
		if (labelver)
		{
			labelVersion = labelver.GetComponent<UILabel>();
		}

		UpdateUI();

		// AddStates ends by switching to the loading child, so child states start only after the
		// UI and version label are in place.
		AddStates();

		Alarmer.Init();

		StartCoroutine(BattleStatus.PlayMusicDelay("login3", 1f));
	}

	IEnumerator LoadImg()
	{
		WWW wwwbg = new WWW(Application.streamingAssetsPath + "/startup_bg.png");
		yield return wwwbg;
		if (wwwbg != null && wwwbg.isDone)
		{
			var tbg = uiroot.transform.Find("Anchor_Center/bg_texture");
			this.bg = tbg.GetComponent<UITexture>();
			if (this.bg != null)
			{
				this.bg.mainTexture = wwwbg.texture;
			}
		}

	}

	IEnumerator DelayShowLogo()
	{
		// Waits 2.5 seconds, toggles the logo texture off and on, then waits another 1.5 seconds
		// and toggles it once more.
		yield return new WaitForSeconds(2.5f);
		Transform logoGO = uiroot.transform.Find("Anchor_Top/logo");
		logo = logoGO.GetComponent<UITexture>();
		if (logo != null)
		{
			logo.enabled = false;
			logo.enabled = true;
		}
		yield return new WaitForSeconds(1.5f);
		if (logo != null)
		{
			logo.enabled = false;
			logo.enabled = true;
		}
	}

	void UpdateUI()
	{
		//version
		if (labelVersion)
		{
			// Formats as "v", the native version, a space, then the configured build time.
			labelVersion.text = string.Format("v{0} {1}", NativeVersion.getVersion(), Config.Get().BuildTime);
		}
	}

	public void OnCheckUpdateFinish(string receipt)
	{
		if (current is StateLoading)
		{
			StateLoading.share.ToLoadingCheckError();
		}
	}

	void OnLoginFinish(string session)
	{
		PlatformFactory.getPlatformHelper().LoginFinish(session);
	}

	void OnLogoutFinish(string data)
	{
		PlatformFactory.getPlatformHelper().LogoutFinish(data);
	}

	/// <summary>
	/// Storing the session before logging out lets the following OnEnter log straight back in with
	/// it.
	/// </summary>
	void OnSwitchFinish(string data)
	{
		switchaccountSession = data;
		PlatformFactory.getPlatformHelper().LogoutFinish(data);
	}

	void OnBind(string data)
	{
		Debug.Log("StateStartup: OnBind");
		SocialNetworkFactory.getSocialNetworkHelper().OnBind(data);
	}

	void OnPost()
	{
		Debug.Log("StateStartup: OnPost");
		SocialNetworkFactory.getSocialNetworkHelper().OnPost();
	}

	void OnGameExit(string exitgame)
	{
		Application.Quit();
	}

	#region SelectArea

	public void SelectArea()
	{
		Debug.Log("StateStartup::SelectArea()");
		// This also stops coroutines started earlier on this component, such as the delayed login
		// music from Init.
		StopAllCoroutines();

		string deviceInfo = LitJson.JsonMapper.ToJson(SysInfo.Get());

		SelectAreaRequest request = new SelectAreaRequest();
		request.uid = GameRuntimeData.uid;
		request.session = GameRuntimeData.Session;
		request.area = GameRuntimeData.AreaInfoId;
		request.deviceinfo = deviceInfo;

		WWWRequest wr = WWWRequestHelper.SendRequest2<SelectAreaRequest, SelectAreaResponse>(
			WWWURL.selectArea,
			request,
			OnSelectArea,
			true,
			true,
			100f);
	}

	void OnSelectArea(SelectAreaResponse response)
	{
		Debug.Log("StateStartup::OnSelectArea()");
		if (response == null)
		{
			Debug.LogError("StateLogin.OnSelectArea -- Can not parse SelectAreaResponse");
			return;
		}

		if (TStateChatNoticeNew.share != null)
		{
			TStateChatNoticeNew.share.Clear();
		}
		
		//--------------GA --用户等级,OpenID,昵称,所在区服ID和名称
		string playerLevel = string.Empty;
		string playerOpenID = string.Empty;
		string playerServerID = string.Empty;
		string playerServerName = string.Empty;
		string playerName = string.Empty;
		string playerVIP = string.Empty;
		string playerGem = string.Empty;
		if (GameRuntimeData.userinfo != null)
		{
			playerLevel = GameRuntimeData.userinfo.level.ToString();
			playerOpenID = GameRuntimeData.userinfo.id.ToString();
			playerName = GameRuntimeData.userinfo.nickname;
			playerVIP = GameRuntimeData.userinfo.vip.ToString();
			playerGem = GameRuntimeData.userinfo.gem.ToString();
		}
		// Falls back to the runtime area id; it is overwritten below when GetArea returns an area
		// record.
		playerServerID = GameRuntimeData.AreaInfoId.ToString();

		AreaInfo ai = GameRuntimeData.GetArea();
		if (ai != null)
		{
			playerServerID = ai.id.ToString();
			playerServerName = ai.name();
		}

		if (GameRuntimeData.userinfo != null)
		{
			UserSetting.setUserID(GameRuntimeData.userinfo.id.ToString());
			HttpIconManager.Get().SetUserIconUrl(GameRuntimeData.userinfo.head_url);
		}
		

		// Any exception in these resets is logged and swallowed, so the routing below still runs
		// even if a reset fails part way through.
		try
		{
			BattleStatus.OnEnterGame = true;

			UserRuntimeData.Share = null;
			UserRuntimeData.Share.UpdateUserData();

			GameRuntimeData.SetPVEInfo(1, 0, DifficultyType.Normal, -1, -1);

			GuideManager.Share.Reset();

			BattleManager.ReadUserSettingAutoType();
			BattleManager.ReadUserSettingShowcutin();
			BattleManager.ReadUserSettingTimeScaleMode();
			UserSetting.getCurUserSetting().setAttr("clickmatching", "no", string.Empty);

			RankinglistItem.Reset();

			WidgetStateOnlineReward.isShowing = true;
		}
		catch (System.Exception e)
		{
			Logger.Out("OnDownloadUserInfo: " + e, LogLevel.ERROR);
		}

		// Missing user info is treated like an empty nickname. An empty nickname means a new
		// player, who is sent to the prologue with the
		// server's suggested name.
		if (GameRuntimeData.userinfo == null || string.IsNullOrEmpty(GameRuntimeData.userinfo.nickname))
		{
			StateInputName.playerName = response.random_nickname;
			StateManager.share.ToPrologue(StatePrologue.InitialStatus.Part_Introduction);
		}
		else
		{
			try
			{
				StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
 
				// A failure while switching to the main menu or reporting login data is logged
				// only at debug level.
				PlatformFactory.getPlatformHelper().ReportLoginData(null);
			}
			catch(System.Exception exc)
			{
				Logger.Out(exc.Message, LogLevel.DEBUG);
			}
		}
	}

	#endregion

	#region Login && Logout

	private void didReceiveCheckSessionResult(string jsonString)
	{
		Logger.Out("didReceiveCheckSessionResult: " + jsonString, LogLevel.DEBUG);
		LitJson.JsonData data = LitJson.JsonMapper.ToObject(jsonString);
		bool isValidate = false;
		// Login proceeds only when "result" is a JSON boolean set to true; for {"result":"true"}
		// the value is a string, so the login UI is shown again.
		if (data != null && data.ContainsKey("result") && data["result"].IsBoolean)
		{
			isValidate = (bool)data["result"];
		}

		if (isValidate)
		{
			OnLoginFinish(null);
		}
		else
		{
			FenveviaPlatformHelper.presentLoginUI();
		}
	}

	public void didReceiveUserActionWithSession(string jsonString)
	{
		Logger.Out("didReceiveUserActionWithSession", LogLevel.DEBUG);
		// Passes a null session, the same as a successful session check does.
		OnLoginFinish(null);
	}

	#endregion

	public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
	{
		// leftAction and rightAction are ignored; the press goes only to the current child state.
		if (current != null)
		{
			current.OnBackKey();
		}
	}

	public override void OnLeave()
	{
		base.OnLeave();
		// Releases the UI references; the child state fields keep their values until AddStates
		// replaces them on the next Init.
		ui = null;
		btnBak = null;
		labelVersion = null;
	}
	#endregion	


	void ToState()
	{
		ToLoading();
	}

	#region Operations

	#region Properties

	public static StateStartup share
	{
		get
		{
			return mShare;
		}
	}

	#endregion

	public void ToLoading()
	{
		ChangeState(mStateLoading);
	}

	public void ToLogin()
	{
		ChangeState(mStateLogin);
	}

	public void ToSignup()
	{
		ChangeState(mStateSignup);
	}

	public void ToServerAll()
	{
		ChangeState(mStateServerAll);
	}


	public void ToEnterGame()
	{
		ChangeState(mStateEnterGame);
	}

	public void ToNull()
	{
		// Leaves no current child, so OnUpdate and OnBackKey then do nothing.
		ChangeState(null);
	}
	#endregion

	#region Init UI
	protected void AddStates()
	{
		mStateLoading = this.AddChild<StateLoading>();
		mStateLogin = this.AddChild<StateLogin>();
		mStateSignup = this.AddChild<StateSignup>();
		mStateServerAll = this.AddChild<StateServerAll>();
		mStateEnterGame = this.AddChild<StateEnterGame>();
		ToState();
	}

	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_scene_startup");
		ui = uiroot.GetComponent<ui_scene_startup>();
    }

	#endregion
}
