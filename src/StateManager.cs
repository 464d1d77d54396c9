/*
 * Drives the game's screen flow as a persistent singleton that owns one child state per screen and
 * switches between them through ChangeState. Awake publishes the instance, and Start then builds
 * the NGUI root, creates every child state and enters the splash screen, so the UI fields are set
 * before any state runs. Each frame, Update ticks the current state, message boxes and chat,
 * handles the Escape quit prompt and runs two session checks. The two checks share
 * isOperationTimeout, so at most one of them pops its dialog, and the dialog's callback logs the
 * player out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Card2pb;

///////////////////////////////////////////////////////////////////////////////
// 遊戲管理 StateManager
///////////////////////////////////////////////////////////////////////////////
///
public class StateManager : SceneState
{

    public string ngui_root_name = "ngui_root";

	public Camera ngui_2d_camera;
	public GameObject ngui_2d_root;
	public GameObject ngui_top_panel;
	public Camera ngui_3d_camera;
	public GameObject ngui_3d_root;
	public GameObject ngui_root;
    /// <summary>
    /// Cached from Panel_Top/GlobalMask when the UI root is built, so SetGlobalMask only works
    /// after Start has run.
    /// </summary>
    private GlobalMask ngui_GlobalMask;
    private GameObject blackGo;
	
    protected TStateChatNoticeNew mChatNotice;
    protected PVPArenaMatchChatNotice mPVPArenaMatchChatNotice;
    
    /// <summary>
    /// isOperationTimeout is set once a timeout or date-change dialog has been shown, and it stops
    /// both checks from firing again every frame. startOperationTimeout turns the checks on, and
    /// only startCheckOperationTimeout sets it.
    /// </summary>
    private bool quitgame = false;
    private bool isOperationTimeout = false;
    private bool startOperationTimeout = false;
    /// <summary>
    /// Measured in minutes by CheckOperationTimeout.
    /// </summary>
    private const double TIMEOUT = 10;
    private bool isFirst         = true;
    private DateTime lastOperationTime = DateTime.Now;
    private DateTime loginTime = DateTime.Now;
    
    /// <summary>
    /// Stays true while a quit prompt is open, so repeated Escape presses do not stack dialogs.
    /// </summary>
    private bool mQuitMsgbox = false;

    public void ToArena(StateArena.ArenaMenuType type)
    {
        // The battle type and menu type are set before ChangeState, so the arena state already has
        // them when it is entered.
        mStateArena.SetBattleType(BattleStatus.battleType);
        mStateArena.SetArenaMenuType(type);
        ChangeState(mStateArena);
    }

    public void ToRelayChallenge()
    {
        ToArena(StateArena.ArenaMenuType.ArenaTreause);
    }

    public void ToRelayChallengeWithCloud()
    {
        // The cloud loading UI is created only if none exists yet. The transition then waits for
        // CloudOpen to finish its 1.0 argument before it enters the relay challenge menu.
        if(LoadingUI_Cloud.Share == null){
            LoadingUI_Cloud.Create(() => { });
        }
        StartCoroutine(LoadingUI_Cloud.Share.CloudOpen(1.0f, ()=>share.ToRelayChallenge()));
    }

	void GetNguiRoot()
	{
		// Builds the UI root from a prefab and looks up its parts by fixed child paths. If a path
		// is missing, Find returns null and the following GetComponent or gameObject access
		// throws.
		ngui_root = Instantiate(ResManager.LoadRes<GameObject>("ui_new/ui_root"));
		Transform root_map = ngui_root.transform;

		ngui_2d_root = root_map.Find("2d").gameObject;
		ngui_2d_camera = root_map.Find("2d/Camera_2d").GetComponent<Camera>();
        // Gives the 2D camera a clip range from -30 to 30, so widgets placed slightly behind the
        // camera's z position are still drawn.
        ngui_2d_camera.nearClipPlane = -30;
        ngui_2d_camera.farClipPlane = 30;
		ngui_top_panel = root_map.Find ("2d/Panel_Top").gameObject;

		ngui_3d_root = root_map.Find("3d").gameObject;
		ngui_3d_camera = root_map.Find("3d/Camera_3d").GetComponent<Camera>();

		ngui_root.name = ngui_root_name;
        ngui_GlobalMask = ngui_2d_root.transform.Find("Panel_Top/GlobalMask").gameObject.GetComponent<GlobalMask>();
		// Keeps the whole UI hierarchy alive across scene loads, like the manager itself.
		DontDestroyOnLoad(ngui_root);
	}

    public void SetGlobalMask()
    {
        ngui_GlobalMask.SetMask();
    }
	
	/////////////////////////////
	/////////////////////////////

	public void ToStartUp()
	{
		// Tears down the main menu and its leftovers before the startup flow restarts. The main
		// stage gets OnLeave before its object is destroyed.
		GameObject TestGO = GameObject.Find("ui_scene_main_menu(Clone)");
		if(TestGO != null)
		{
            if (StateMainStage.share != null)
            {
                StateMainStage.share.OnLeave();
            }
            DestroyObject(TestGO);
		}
		TestGO = GameObject.Find("ui_stageSelect_boxRewardGet(Clone)");
		if(TestGO != null)
		{
			DestroyObject(TestGO);
		}

		WidgetState[] all_state = GetComponentsInChildren<WidgetState>();
		foreach(WidgetState ws in all_state)
		{
			ws.DestroyMe();
		}

		GuideManager.ToNull();
		ScriptManager.share.Stop();
		ScriptManager.share.CloseFile();
		DialogManager.share.DestroyDialog(false);

		// Restores the time scale in case a paused or sped-up screen left it changed, and
		// reactivates both cameras that other screens may have hidden.
		Time.timeScale = 1;
		StateManager.share.ngui_2d_camera.gameObject.SetActive(true);
		StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
		
		GameRuntimeData.Reset();
		UserSetting.setUserID("");
        UtilityMove.init();
        // The startup state is entered only after the movie coroutine finishes, inside playMovie,
        // and not right away.
        StartCoroutine(playMovie("Video_ja"));
	}

    IEnumerator playMovie(string _video)
    {
        yield return StartCoroutine(UtilityMove.playMovie(_video));
        ChangeState(mStateStartup);
    }

	public void ToLogout()
	{
        if (ChatPanelNew.Share != null)
        {
            ChatPanelNew.Share.OnDestroy();
        }
        
        // Removes the chat panel and the chat notice first, so neither one outlives the session
        // that is being reset.
        StateManager.share.DestroyChatNotice();
		StateManager.share.ToStartUp();
	}

	/////////////////////////////
	/////////////////////////////
	public void ToMainMenu (StateMainMenu.MainMenuType mainMenuType)
	{
        Debug.Log("StateManager::ToMainMenu()");
		// The menu type is stored before ChangeState so the menu can read it on entry. Setting
		// enterGame afterwards enables the timeout and date-change checks.
		mStateMainMenu.SetMainMenuType(mainMenuType);
		ChangeState(mStateMainMenu);
		GameRuntimeData.enterGame = true;
	}
	
	public void ToTeam(GroupType aGroup, FromWhere aFrom = FromWhere.from_mainmenu)
	{
		// Switches to the main menu first and then opens the team view inside it.
		ChangeState(mStateMainMenu);
		mStateMainMenu.ToTeam(aGroup, aFrom);
	}

	public void ToCrusade(StateCrusade.DifficultyType aType)
	{
		// The chosen difficulty is kept in BattleStatus for the crusade state to read, and the
		// crusade state is then entered with no argument.
		BattleStatus.CrusadeLastDiffType = aType;
		ToCrusade();	
	}

	public void ToPointRace()
	{ 
		mStateMainMenu.ResetBackground();
		if(mStateMainMenu)
			mStateMainMenu.ToScoreRing();
	}

	/// <summary>
	/// This and the following shortcuts do not change state: they forward to the main menu's own
	/// sub-screens. Unity's bool conversion makes them do nothing before AddStates has created the
	/// menu.
	/// </summary>
	public void ToUnionBoss()
	{
		if(mStateMainMenu)
			mStateMainMenu.ToUnionBoss();
	}
    
	public void ToLawchaosBattle()
	{ 
		if(mStateMainMenu)
		{
			mStateMainMenu.ResetBackground();
			mStateMainMenu.ToLawChaosBattle();
		}
	}
    
	public void ToTrial()
	{
		if(mStateMainMenu)
			mStateMainMenu.ToTrial();
	}

	public StateMainMenu mainMenu{
		get{
			return mStateMainMenu;
		}
	}
	
	/////////////////////////////////////////


    private void Awake()
    {
        // Sets the singleton in Awake so that share is available to other components' Start
        // methods.
        mShare = this;
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    private void Start()
    {
        // Order matters here. The UI root must exist before AddStates, because AddStates ends by
        // entering the splash state.
        WWWManager.share = gameObject.AddComponent<WWWManager>();
        GetNguiRoot();
        AddStates();
        UserDataUpdater.Attach(gameObject);
    }


	public override void OnEnter()
	{
	}

	public override void OnLeave()
	{
	}

	public override void OnUpdate()
	{
	}

    private void Update()
    {
        // current is null after ToNull, and in that case no state is ticked.
        if (current != null)
        {
            current.OnUpdate();
        }

        MessageBoxMgr.instance.OnUpdate();
        if (ChatPanelNew.Share != null)
        {
            ChatPanelNew.Share.OnUpdate();
        }

        if (Input.GetKeyUp(KeyCode.Escape) && !mQuitMsgbox)
        {
            mQuitMsgbox = true;
            bool needshowQuitUIEvent = true;
            // Platforms that supply their own exit dialog handle the exit themselves. The guard is
            // then cleared at once and the in-game prompt is skipped.
            if (PlatformFactory.getPlatformHelper().NeedExitGameDialog == true)
            {
                PlatformFactory.getPlatformHelper().ExitGame();
                mQuitMsgbox = false;
                needshowQuitUIEvent = false;
            }
            if (needshowQuitUIEvent)
            {
                // Both buttons clear mQuitMsgbox. Only the second one quits the application.
                MessageBoxMgr.instance.PopQuitDialog(MLString.Text00489, MLString.Text00490, MLString.Text_QuXiao, MLString.Text_QueDing, () => { mQuitMsgbox = false; }, () =>
                {
                    mQuitMsgbox = false;
                    Application.Quit();
                });
            }
        }
        CheckOperationTimeout();
        CheckChangeDate();
    }

    private void CheckChangeDate()
    {
        // Compares only the day of the month with the login day. For example, logging in on day 5
        // and playing past midnight into day 6 makes the values differ, and the dialog is raised.
        if (this.isOperationTimeout == false && this.startOperationTimeout == true && GameRuntimeData.enterGame == true)
        {
            DateTime now = DateTime.Now;
            if (now.Day != loginTime.Day)
            {
                this.isOperationTimeout = true;
                MessageBoxMgr.instance.PopError("", MLString.change_date_str, () => goTitle(), null);
            }
        }
    }

    public void startCheckOperationTimeout()
    {
        // Restarts both clocks and re-arms the checks. It is called once a session begins.
        loginTime = DateTime.Now;
        lastOperationTime = DateTime.Now;
        this.startOperationTimeout = true;
        this.isOperationTimeout = false;
    }

    private void CheckOperationTimeout()
    {
        if (this.isOperationTimeout == false && this.startOperationTimeout == true && GameRuntimeData.enterGame == true)
        {
            // Any touch in a frame resets the idle clock. For example, if the last touch was at
            // minute t, the dialog fires on the first frame at or after t+10 with no touch.
            if (Input.touchCount > 0)
            {
                lastOperationTime = DateTime.Now;
            }
            else
            {
                DateTime now = DateTime.Now;
                if ((now - lastOperationTime).TotalMinutes >= TIMEOUT)
                {
                    this.isOperationTimeout = true;
                    MessageBoxMgr.instance.PopError("", MLString.operation_timeout_str, () => goTitle(), null);
                }
            }
        }
    }

    public void goTitle()
    {
        // Both flags are cleared before logout, so neither check runs again until
        // startCheckOperationTimeout is called.
        this.isOperationTimeout = false;
        this.startOperationTimeout = false;
        PlatformFactory.getPlatformHelper().Logout();
    }



    //chat notice
    public void ShowChatNotice()
    {
        // The notice is created lazily, at most once, and kept across scene loads.
        // DestroyChatNotice nulls the field so that the next call builds a new one.
        if (this.mChatNotice == null)
        {
            this.mChatNotice = TStateChatNoticeNew.Create(this, null, (ret) => { });
            DontDestroyOnLoad(this.mChatNotice);
        }

        this.mChatNotice.showNotice();
    }

    public void HideChatNotice()
    {
        if (this.mChatNotice != null)
        {
            this.mChatNotice.hideNotice();
        }
    }

    public void UpdateChatNoticeBeforBattle()
    {
        // There is no null check, so ShowChatNotice must have run before this is called.
        this.mChatNotice.UpdateNoticeTextBeforBattle();
    }

    public void DestroyChatNotice()
    {
        if (GameRuntimeData.userinfo != null)
        {
            // Clears the stored notice text along with the widget, so a new notice does not show
            // the old message.
            GameRuntimeData.userinfo.notice = string.Empty;
        }
        if (this.mChatNotice != null)
        {
            this.mChatNotice.OnLeave();
            Destroy(this.mChatNotice);
        }

        this.mChatNotice = null;
    }

    public void SetSystemNotice(SystemNotice systemNotice)
    {
    }

    public void SetSystemNoticeNew(List<SystemNotice> systemNotice)
    {
        // Notices that arrive before the chat notice exists are dropped.
        if (null == this.mChatNotice)
        {
            return;
        }
        this.mChatNotice.SetSystemNotice(systemNotice);
    }

    //匹配阶段的notice
    public void ShowPVPArenaMatchChatNotice()
    {
        if (this.mPVPArenaMatchChatNotice == null)
        {
            // Built lazily and kept across loads, like the chat notice. No destroy counterpart
            // exists here, so Hide only deactivates it.
            this.mPVPArenaMatchChatNotice = PVPArenaMatchChatNotice.Create(this, null, (ret) => { });
            DontDestroyOnLoad(this.mPVPArenaMatchChatNotice);
        }

        this.mPVPArenaMatchChatNotice.showNotice();
    }

    public void HidePVPArenaMatchChatNotice()
    {
        if (this.mPVPArenaMatchChatNotice != null)
        {
            this.mPVPArenaMatchChatNotice.hideNotice();
        }
    }



    public void ToPrologue(StatePrologue.InitialStatus status)
    {
        // The prologue's starting status is stored statically before the state is entered.
        StatePrologue.SetInitialStatus(status);
        ToPrologue();
    }

    public void ToLevelSelectSceneWithCamera()
    {
        // The 3D camera is switched to a skybox clear before the level select scene is entered.
        ngui_3d_camera.clearFlags = CameraClearFlags.Skybox;
        ToLevelSelectScene();
    }

    public void ShowBlack()
    {
        if (blackGo == null)
        {
            // The overlay is created once under the top panel and reused. Its label is reset on
            // every call, and HideBlack only deactivates it.
            blackGo = NGUITools.AddChildEx(ngui_top_panel, "ui_new/ui_widget_black");
        }

        UILabel text = GenericHelper.FindChildWidgetByName<UILabel>(blackGo, "label_content", true);
        text.text = MLString.orderIsChecking;

        blackGo.SetActive(true);
    }

    public void HideBlack()
    {
        if (blackGo != null)
        {
            blackGo.SetActive(false);
        }

    }











    protected static StateManager mShare;
    public static StateManager share
    {
        get
        {
            // Null until this component's Awake has run.
            return mShare;
        }
    }

	////////////////////////////////////////////////////////////////
	protected StateBattleManager mStateBattleManager;
	public void ToBattleManager()
	{
		ChangeState(mStateBattleManager);
	}
	
	////////////////////////////////////////////////////////////////
	private void ToState()
	{
		ChangeState(mStateSplashScreen);
	}

	protected StateSplashScreen mStateSplashScreen;
	public void ToSplashScreen()
	{
		ChangeState(mStateSplashScreen);
	}

	////////////////////////////////////////////////////////////////
	protected StateStartup mStateStartup;
	public void ToStartup()
	{
		ChangeState(mStateStartup);
	}
	
	////////////////////////////////////////////////////////////////
	protected StatePrologue mStatePrologue;
	public void ToPrologue()
	{
		ChangeState(mStatePrologue);
	}

	////////////////////////////////////////////////////////////////
	protected StateInputName mStateInputName;
	public void ToInputName()
	{
		ChangeState(mStateInputName);
	}

	////////////////////////////////////////////////////////////////
	protected StateSelectLawChaos mStateSelectLawChaos;
	public void ToSelectLawChaos()
	{
		ChangeState(mStateSelectLawChaos);
	}

	////////////////////////////////////////////////////////////////
	protected StateSelectHero mStateSelectHero;
	public void ToSelectHero()
	{
		ChangeState(mStateSelectHero);
	}

	////////////////////////////////////////////////////////////////
	protected StateEmpty mStateEmpty;
	public void ToEmpty()
	{
		ChangeState(mStateEmpty);
	}

	////////////////////////////////////////////////////////////////
	protected StateMainMenu mStateMainMenu;
	public void ToMainMenu()
	{
		ChangeState(mStateMainMenu);
	}

	////////////////////////////////////////////////////////////////

	protected StateLevelSelectScene mStateLevelSelectScene;
	public void ToLevelSelectScene()
	{
		ChangeState(mStateLevelSelectScene);
	}

	////////////////////////////////////////////////////////////////
	protected StateCrusade mStateCrusade;
	public void ToCrusade()
	{
		ChangeState(mStateCrusade);
	}
	
	protected StateArena mStateArena;
	public void ToArena()
	{
		ChangeState(mStateArena);
	}

	////////////////////////////////////////////////////////////////
	public void ToNull()
	{
		// Leaves no active state, so Update skips state ticking.
		ChangeState(null);
	}
		 
	////////////////////////////////////////////////////////////////
	protected void AddStates()
	{
		// Each screen state is added as a child component once. The To methods then switch between
		// these instances.
		mStateBattleManager = this.AddChild<StateBattleManager>();
		mStateSplashScreen = this.AddChild<StateSplashScreen>();
		mStateStartup = this.AddChild<StateStartup>();
		mStatePrologue = this.AddChild<StatePrologue>();
		mStateInputName = this.AddChild<StateInputName>();
		mStateSelectLawChaos = this.AddChild<StateSelectLawChaos>();
		mStateSelectHero = this.AddChild<StateSelectHero>();
		mStateEmpty = this.AddChild<StateEmpty>();
		mStateMainMenu = this.AddChild<StateMainMenu>();
		mStateLevelSelectScene = this.AddChild<StateLevelSelectScene>();
		mStateCrusade = this.AddChild<StateCrusade>();
		mStateArena = this.AddChild<StateArena>();
		
			
			// Enters the splash screen as the first state.
			ToState();
	}



}
