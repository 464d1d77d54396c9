/*
 * Runs the login screen as a scene state. OnEnter builds the login panel, wires its buttons and
 * fills the inputs from saved credentials. OnUpdate then copies the input fields into mUsername
 * and mPw every frame, and the login buttons pass those values to a new StateProcess. Fast login
 * instead builds a RegisterRequest from saved or generated credentials plus device data and sends
 * it through StateProcess.Signup. The cache-clear dialog deletes local data and returns to
 * startup, and isCasheDialog blocks the back key while that dialog is open.
 */
using UnityEngine;
using LitJson;
using Card2pb;

public class StateLogin : SceneState
{
    /// <summary>
    /// The "Sprite_frame" child holding the manual credential form. When it is missing, the debug
    /// toggle is never wired and OnDebugLogin does nothing.
    /// </summary>
    protected GameObject input_form;
    /// <summary>
    /// True while the manual form is shown. It starts false, which matches UpdateUI hiding the
    /// form.
    /// </summary>
    protected bool debugLogin;
    protected UILabel debugLoginButtonLabel;
    /// <summary>
    /// Set while the cache-clear dialog is open so OnBackKey ignores the back key.
    /// </summary>
    bool isCasheDialog = false;

    protected static StateLogin mShare;

    protected panel_login ui;
    /// <summary>
    /// Refreshed from the input fields on every OnUpdate, so the click handlers read the latest
    /// text.
    /// </summary>
    protected string mUsername = string.Empty;
    protected string mPw = string.Empty;

    /// <summary>
    /// Needs ui, so CreateUI must run first. Hiding the form leaves fast login as the visible
    /// choice until the debug toggle is pressed.
    /// </summary>
    private void UpdateUI()
    {

        input_form = GenericHelper.FindChildByName(mUIRoot, "Sprite_frame", true);
        if (input_form != null)
        {
            input_form.SetActive(false);
        }

        GenericHelper.NGUIOnClickSound(ui.button_ok.gameObject, OnButLogin);
        GenericHelper.NGUIOnClickSound(ui.button_ok_override.gameObject, OnButLoginOverride);
        ui.label_login_overrude.text = MLString.LoginOverride;

        GenericHelper.NGUIOnClickSound(ui.button_singup.gameObject, OnSignup);
        GenericHelper.NGUIOnClickSound(ui.button_fastlogin.gameObject, Onfastlogin);
        GenericHelper.NGUIOnClickSound(ui.button_data.gameObject, OnMigrationData);
        GenericHelper.NGUIOnClickSound(ui.button_cacheclear.gameObject, OnCacheClear);

        if (input_form != null)
        {
            GenericHelper.NGUIOnClickSound(ui.button_debuglogin.gameObject, OnDebugLogin);

            GameObject go = GenericHelper.FindChildByName(ui.button_debuglogin.gameObject, "label", true);
            if (go != null)
            {
                debugLoginButtonLabel = go.GetComponent<UILabel>();
                debugLoginButtonLabel.text = MLString.DebugLogin;
    }
        }
    }

    /// <summary>
    /// Swaps between two layouts. Example: with debugLogin false, a click shows the form, OK and
    /// signup, hides fast login, relabels the button QuickLogin and sets the flag; the next click
    /// reverses all of this. The override button stays hidden in both layouts.
    /// </summary>
    void OnDebugLogin(GameObject go)
    {
        if (input_form != null)
        {
            if (debugLogin)
            {
                input_form.SetActive(false);
                ui.button_ok.gameObject.SetActive(false);
                ui.button_ok_override.gameObject.SetActive(false);
                ui.button_singup.gameObject.SetActive(false);
                ui.button_fastlogin.gameObject.SetActive(true);
                if (debugLoginButtonLabel != null)
                {
                    debugLoginButtonLabel.text = MLString.DebugLogin;
                }

                debugLogin = false;
            }
            else
            {
                input_form.SetActive(true);
                ui.button_ok.gameObject.SetActive(true);
                ui.button_ok_override.gameObject.SetActive(false);
                ui.button_singup.gameObject.SetActive(true);
                ui.button_fastlogin.gameObject.SetActive(false);
                if (debugLoginButtonLabel != null)
                {
                    debugLoginButtonLabel.text = MLString.QuickLogin;
                }

                debugLogin = true;
            }
        }
    }

    /// <summary>
    /// Starts the operation timeout before logging in; the override path below does not. Both turn
    /// off automatic default-area selection.
    /// </summary>
    private void OnButLogin(GameObject go)
    {
        StateManager.share.startCheckOperationTimeout();
        StateProcess.AutoSelectDefaultArea = false;
        StateProcess state = new StateProcess(mUIRoot);
        state.Login(mUsername, mPw, true);
    }

    private void OnButLoginOverride(GameObject go)
    {
        StateProcess.AutoSelectDefaultArea = false;
        StateProcess state = new StateProcess(mUIRoot);
        state.Login(mUsername, mPw, true);
    }

    private void OnSignup(GameObject go)
    {
        StateProcess.AutoSelectDefaultArea = false;
        StateStartup.share.ToSignup();
    }

    /// <summary>
    /// Turns automatic default-area selection on, unlike the other entry paths, and registers
    /// through Signup rather than Login.
    /// </summary>
    private void Onfastlogin(GameObject go)
    {
        StateManager.share.startCheckOperationTimeout();
        StateProcess.AutoSelectDefaultArea = true;

        string sysinfo = JsonMapper.ToJson(SysInfo.Get());

        string account_name = string.Empty;
        string account_pwd = string.Empty;

        // When loginInfo is null, both values stay empty and are generated below.
        if (GameInfoDatabase.loginInfo != null)
        {
            account_name = GameInfoDatabase.loginInfo.name;
            account_pwd = GameInfoDatabase.loginInfo.password;
        }

        // Name and password are filled independently. Example: a stored name with an empty stored
        // password keeps the name and generates only a new password.
        if (string.IsNullOrEmpty(account_name))
        {
            account_name = GameInfoDatabase.CreateAccountName();
        }

        if (string.IsNullOrEmpty(account_pwd))
        {
            account_pwd = GameInfoDatabase.CreateAccountPassword();
        }

        string language = BattleStatus.curLanguage;

        RegisterRequest body = new RegisterRequest
        {
            name = account_name,
            password = account_pwd,
            device_id = SystemInfo.deviceUniqueIdentifier,
            deviceinfo = sysinfo,
            app_version = NativeVersion.getVersion(),
            platform = Config.Get().Platform.ToString(),
            language = language,
        };

        {
            StateProcess state = new StateProcess(mUIRoot);
            state.Signup(body);
        }
    }

    private void OnMigrationData(GameObject go)
    {
        WidgetStateMigrationData.Create(this, null);
    }

    /// <summary>
    /// PopDialog gets three callbacks. The second one does the clearing; the first and third only
    /// reset isCasheDialog.
    /// </summary>
    private void OnCacheClear(GameObject go)
    {
        MessageBoxMgr.instance.PopDialog(string.Empty, MLString.LoginError, MLString.Text_QuXiao, MLString.Text_QueDing,
            () =>
            {
                isCasheDialog = false;
            },
            () =>
            {
                string documents = AppInfo.Get().GetPath("documents");
                // Only files matching gameinfo.*.bin are removed from the documents path;
                // everything else there except UserSetting is kept.
                string[] files = System.IO.Directory.GetFiles(documents, "gameinfo.*.bin");
                foreach (string path in files)
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                }

                string userSetting = System.IO.Path.Combine(documents, "UserSetting");
                if (System.IO.Directory.Exists(userSetting))
                {
                    System.IO.Directory.Delete(userSetting, true);
                }


                // Every file and subdirectory under the data path is deleted, but the root folder
                // itself remains.
                string data = AppInfo.Get().GetPath("data");
                System.IO.DirectoryInfo root = new System.IO.DirectoryInfo(data);
                System.IO.DirectoryInfo[] dinfos = root.GetDirectories();
                System.IO.FileInfo[] finfos = root.GetFiles();

                foreach (System.IO.DirectoryInfo info in dinfos)
                {
                    info.Delete(true);
                }

                foreach (System.IO.FileInfo info in finfos)
                {
                    info.Delete();
                }

                // Config and the local file index are reloaded after the deletions so they reflect
                // the emptied folders. Either callback of the tip goes back to the startup state.
                Config.Reload();
                FileManager.Get().ReloadLocalIndex();
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.ReloadData,
                    () =>
                    {
                        StateManager.share.ToStartUp();
                    },
                    () =>
                    {
                        StateManager.share.ToStartUp();
                    },
                    MLString.Text_QueDing);
                // The flag is cleared as soon as the tip is shown, not when it is closed.
                isCasheDialog = false;
            },
            () =>
            {
                isCasheDialog = false;
            }
        );
        isCasheDialog = true;
    }

    /// <summary>
    /// Runs after UpdateUI. Saved credentials are copied only when both name and password are
    /// non-empty, so a partial pair leaves the inputs untouched.
    /// </summary>
    public void Init()
    {
        ServerImageManager.Get().ReloadCacheInfo();

        if (!string.IsNullOrEmpty(GameInfoDatabase.loginInfo.name)
            && !string.IsNullOrEmpty(GameInfoDatabase.loginInfo.password))
        {
            ui.input_username.value = GameInfoDatabase.loginInfo.name;
            ui.input_pw.value = GameInfoDatabase.loginInfo.password;
        }

        // The Unity object check is true only when a live main-stage state exists; the three flags
        // are then raised on it.
        if (StateMainStage.share)
        {
            StateMainStage.share.Show_FaceBook_1 = true;
            StateMainStage.share.Show_FaceBook_2 = true;
            StateMainStage.share.Check_First_Mainmenu = true;
        }
    }

    public override void OnUpdate()
    {
        mUsername = ui.input_username.value;
        mPw = ui.input_pw.value;
    }

    /// <summary>
    /// The migration widget, when open, takes the back key first. Otherwise the key is ignored
    /// while the cache dialog is open, and only then falls through to the base handling.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (WidgetStateMigrationData.share != null)
        {
            WidgetStateMigrationData.share.OnBackKey();
        }
        else if (!isCasheDialog)
        {
            base.OnBackKey();
        }
    }

    /// <summary>
    /// The order matters: CreateUI sets ui, which both UpdateUI and Init dereference.
    /// </summary>
    public override void OnEnter()
    {
        CreateUI();
        UpdateUI();
        Init();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Dropping ui releases the panel component when the state is left; OnEnter recreates it.
        ui = null;
    }

    public static StateLogin share
    {
        get
        {
            return mShare;
        }
    }

    #region protected methods
    /// <summary>
    /// Creates the UI root from the "panel_login" resource and takes the panel_login component from
    /// it.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("panel_login");

        ui = uiroot.GetComponent<panel_login>();
    }
    #endregion
}
