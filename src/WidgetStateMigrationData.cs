/*
 * Runs the screens for moving a game account between devices. On the old device it gets a
 * migration ID from the server and registers a password for it; on the new device it takes an
 * entered ID and password and runs the takeover. Each window is a GameObject keyed by menu number
 * in windowObjTable. OpenMenuWindowAt hides the current window, records openWindowNumber, runs any
 * setup for the new window and shows it, and the back handlers route by that number. Each server
 * step is a coroutine that sends a request, waits each frame until the response callback sets a
 * flag, then branches on error_code. OnEnter must run first because it builds ui and the table.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Collections;

//------------------------------------------------------------------------
/// <summary>
/// データ引継ぎWidget.
/// </summary>
public class WidgetStateMigrationData : WidgetState
{
    //ボタンの座標定数
    private const float MIGRATION_BUTTON_POS_Y_DEFAULT = -80f;
    /// <summary>
    /// Local Y of the migration button when the issue button is hidden because there is no account
    /// info; OpenMenuTop moves the button from -80 up to -20.
    /// </summary>
    private const float MIGRATION_BUTTON_POS_Y_BY_NONE_ACCOUNT = -20f;
    /// <summary>
    /// Exact ID length: OnUpdateInputMigrationData cuts longer input to 13 characters and keeps
    /// confirm disabled below 13, so only 13-character IDs can be confirmed.
    /// </summary>
    private const int MIGRATION_ID_LENGTH = 13;
    /// <summary>
    /// Both password screens apply this inclusive 6 to 13 range: input longer than 13 is cut as it
    /// is typed, and input shorter than 6 keeps the confirm button disabled.
    /// </summary>
    private const int MIGRATION_PASSWORD_LENGTH_MIN = 6;//パスワード文字数下限(英数字記号)
    private const int MIGRATION_PASSWORD_LENGTH_MAX = 13;//パスワード文字数上限(英数字記号)

    //メニュー番号定数
    private const int MENU_NUMBER_TOP = 1;
    /// <summary>
    /// These numbers are the keys of windowObjTable; none of them is 4, and OpenMenuWindowAt with a
    /// number not in the table only hides the current window.
    /// </summary>
    private const int MENU_NUMBER_ISSUE_AND_PASSWORD = 2;
    private const int MENU_NUMBER_CONFIRM_ISSUE_INPUT = 3;
    private const int MENU_NUMBER_INPUT_MIGRATION_DATA = 5;
    private const int MENU_NUMBER_CONFIRM_MIGRATION_DATA = 6;
    private const int MENU_NUMBER_END_MIGRATION_DATA = 7;

    //発行時エラーコード
    private const int ISSUE_ERROR_REQUEST_PARAMS_DEFECT = 11;//リクエストパラメータ不備
    /// <summary>
    /// Matched against the issue response's error_code; any other value counts as success.
    /// </summary>
    private const int ISSUE_ERROR_ID_DOUBLE_CHECK = 12;//IDダブりチェック
    private const int ISSUE_ERROR_UNKOWN = 99;//その他のエラー

    //登録エラーコード
    private const int REGIST_ERROR_REQUEST_PARAMS_DEFECT = 11;//リクエストパラメータ不備
    /// <summary>
    /// Values 11 and 99 are shared with the issue codes, but each set is only compared with its own
    /// response type.
    /// </summary>
    private const int REGIST_ERROR_REQUEST_PARAMS_INPUT = 12;//他ユーザーの引継ぎ発行をしようとしている異常
    private const int REGIST_ERROR_ID_DOUBLE_CHECK = 13;//引継ぎ発行ダブりチェック
    private const int REGIST_ERROR_SERVER_DB = 14;//サーバーDBのエラー
    private const int REGIST_ERROR_UNKOWN = 99;//その他のエラー

    //引継ぎ実行時エラーコード
    private const int EXECUTE_ERROR_REQUEST_PARAMS_DEFECT = 11;//リクエストパラメータ不備
    /// <summary>
    /// ShowErrorExecuteMessage shows the same input-miss message for 11 and 12.
    /// </summary>
    private const int EXECUTE_ERROR_REQUEST_PARAMS_INPUT = 12;//記入IDやパスワード入力漏れ
    private const int EXECUTE_ERROR_NONE_TARGET = 13;//記入IDが一致する対象がない
    private const int EXECUTE_ERROR_EXPIRED = 14;//IDの有効期限内ではない
    private const int EXECUEE_ERROR_UNKOWN = 99;//その他のエラー

    //メンバー変数
    public static WidgetStateMigrationData share;
    ui_data_migration ui;
    /// <summary>
    /// Maps a menu number to its window; InitializeUI rebuilds it, and OpenMenuWindowAt can only
    /// show windows found here.
    /// </summary>
    Dictionary<int, GameObject> windowObjTable = new Dictionary<int, GameObject>();
    /// <summary>
    /// Last number passed to OpenMenuWindowAt, even when no window matched; OnBackWindow and
    /// OnBackKey route by it.
    /// </summary>
    int openWindowNumber;
    /// <summary>
    /// The window opened last, or null; OpenMenuWindowAt hides it before showing another, so only
    /// one window it opened is active at a time.
    /// </summary>
    GameObject currentWindowObj;

    //メンバー変数
    bool isFirstIssue = true;

    //------------------------------------------------------------------------
    /// <summary>
    /// WidgetHoge作成処理.	
    /// </summary>
    /// <param name="state_parent">State parent.</param>
    /// <param name="action_destroy_me">Action destroy me.</param>
    public static WidgetStateMigrationData Create(SceneState state_parent, Card2pb.Card card, System.Action<int>  action_destroy_me = null) 
    {	
        // Builds the widget under the NGUI 2D root and stores it in share before returning it.
        share = WidgetState.CreateWidget<WidgetStateMigrationData>(state_parent, StateManager.share.ngui_2d_root, card, action_destroy_me );	
        return WidgetStateMigrationData.share;
    }

	//------------------------------------------------------------------------
    /// <summary>
    /// 入場処理 オープニングアニメーションの後に呼ばれる.
    /// </summary>
    public override void OnEnter()
    {
        // Sets mUIRoot, which the next step reads ui from; InitializeUI needs ui already set.
        CreateUIRoot("ui_new/ui_data_migration");

        //UI制御スクリプト
        ui = mUIRoot.GetComponent<ui_data_migration>();
        InitializeUI();
    }

    #region 初期化
    private void InitializeUI()
    {
        // Clearing first keeps a repeat call from throwing on duplicate keys, which Dictionary.Add
        // rejects.
        windowObjTable.Clear();
        windowObjTable.Add(MENU_NUMBER_TOP, ui.pgo_1_firstselect);
        windowObjTable.Add(MENU_NUMBER_ISSUE_AND_PASSWORD, ui.pgo_2_setpass);
        windowObjTable.Add(MENU_NUMBER_CONFIRM_ISSUE_INPUT, ui.pgo_3_confirm);
        windowObjTable.Add(MENU_NUMBER_INPUT_MIGRATION_DATA, ui.pgo_5_input);
        windowObjTable.Add(MENU_NUMBER_CONFIRM_MIGRATION_DATA, ui.pgo_6_takeover);
        windowObjTable.Add(MENU_NUMBER_END_MIGRATION_DATA, ui.pgo_7_finished);

        // Every window starts hidden; from here on only OpenMenuWindowAt turns one on.
        foreach(KeyValuePair<int, GameObject> item in windowObjTable)
        {
            item.Value.SetActive(false);
        }

        //イベント
        InitializeUIEvents();

        //初回表示
        if (GameRuntimeData.IsLogon())
        {
            OpenMenuWindowAt(MENU_NUMBER_TOP);
        }
        else
        {
            // Without a logon the widget registers first, and the top window opens from the
            // register callback.
            Login();
        }
    }

    void InitializeUIEvents()
    {
        //共通
        GenericHelper.NGUIOnClickSound(ui.btn_1_cancel.gameObject, OnBackWindow);
        // These cancel buttons and the No button share OnBackWindow, which picks where to go from
        // openWindowNumber.
        GenericHelper.NGUIOnClickSound(ui.btn_2_cancel.gameObject, OnBackWindow);
        GenericHelper.NGUIOnClickSound(ui.btn_5_cancel.gameObject, OnBackWindow);
        GenericHelper.NGUIOnClickSound(ui.btn_6_no.gameObject, OnBackWindow);


        //トップ
        GenericHelper.NGUIOnClickSound(ui.btn_1_issue.gameObject, OnSelectedMenuByIssueData);
        GenericHelper.NGUIOnClickSound(ui.btn_1_migration.gameObject, OnSelectedMenuByMigrationData);
        //引継ぎ時のパスワードと発行確認
        GenericHelper.NGUIOnClickSound(ui.btn_2_regist.gameObject, OnConfirmIssueInput);
        GenericHelper.NGUIOnClickSound(ui.btn_3_confirm.gameObject, OnCloseIssueData);
        //引継ぎ実行
        GenericHelper.NGUIOnClickSound(ui.btn_5_confirm.gameObject, OnConfirmMigrationData);
        GenericHelper.NGUIOnClickSound(ui.btn_6_yes.gameObject, OnExecuteMigration);
        GenericHelper.NGUIOnClickSound(ui.btn_7_yes.gameObject, OnToTitle);

        //入力欄の制御
        ui.input_2_pw_1.onChange.Add(new EventDelegate(OnUpdateIssueAndPassword));
        // Both password fields share one handler, which trims and rechecks both on any change.
        ui.input_2_pw_2.onChange.Add(new EventDelegate(OnUpdateIssueAndPassword));
        // The ID and password fields on the takeover screen share one handler in the same way.
        ui.input_5_id.onChange.Add(new EventDelegate(OnUpdateInputMigrationData));
        ui.input_5_pw.onChange.Add(new EventDelegate(OnUpdateInputMigrationData));
    }

    /// <summary>
    /// ログインして画面表示する
    /// </summary>
    private void Login()
    {
        // Device info is sent to the server as a JSON string.
        string deviceinfo = LitJson.JsonMapper.ToJson(SysInfo.Get());
        string name;
        string password;
        // Both start empty so that, with no loginInfo, the generated values below are used.
        name = password = "";
        if (GameInfoDatabase.loginInfo != null)
        {
            name = GameInfoDatabase.loginInfo.name;
            password = GameInfoDatabase.loginInfo.password;
        }

        //自動登録で名前が入ってないケースに対応
        if (string.IsNullOrEmpty(name))
        {
            name = GameInfoDatabase.CreateAccountName();
        }
        //パスワードが入っていない場合は、フレームワーク側でランダムな文字列を作る
        if (string.IsNullOrEmpty(password))
        {
            password = GameInfoDatabase.CreateAccountPassword();
        }

        Card2pb.RegisterRequest request = new Card2pb.RegisterRequest()
        {
            name = name,
            password = password,
            device_id = SystemInfo.deviceUniqueIdentifier,
            deviceinfo = deviceinfo,
            app_version = NativeVersion.getVersion(),
            platform = Config.Get().Platform.ToString()
        };
        // On success the name and password actually sent are passed to OnRegisterServer and the
        // top window opens; on failure the widget leaves.
        WWWRequestHelper.SendRequest2<Card2pb.RegisterRequest, Card2pb.RegisterResponse>(WWWURL.register, request, (response) =>
        {
            if (response.status)
            {
                GameRuntimeData.OnRegisterServer(response, request.name, request.password);
                OpenMenuWindowAt(MENU_NUMBER_TOP);
            }
            else
            {
                OnLeave();
            }
            return;
        });
    }
    #endregion

    /// <summary>
    /// 指定した番号のメニューを表示
    /// </summary>
    /// <param name="_number"></param>
    void OpenMenuWindowAt(int _number)
    {
        // Stored before the lookup, so even an unknown number changes where back goes.
        openWindowNumber = _number;
        //開いているウィンドウがある場合は閉じる
        if (currentWindowObj != null)
        {
            currentWindowObj.SetActive(false);
            currentWindowObj = null;
        }

        //新しく表示するウィンドウを探す
        if(windowObjTable.ContainsKey(openWindowNumber))
        {
            currentWindowObj = windowObjTable[openWindowNumber];
        }
        // No matching window: return with nothing shown.
        if (currentWindowObj == null)
        {
            return;
        }

        //ウィンドウ開く初期処理
        switch (openWindowNumber)
        {
            case MENU_NUMBER_TOP:
                OpenMenuTop();//トップの場合は引き継ぎデータがあるかチェック
                break;
            case MENU_NUMBER_ISSUE_AND_PASSWORD:
                // The first visit asks the server for an ID; the coroutine shows the window itself
                // after success, so the return skips the SetActive below. Later visits reuse the
                // ID already in label_2_id.
                if (isFirstIssue)
                {
                    StartCoroutine( OpenMenuIssueAndPasswordByFirst());
                    return;
                }
                break;
            case MENU_NUMBER_INPUT_MIGRATION_DATA:
                // Rechecks the fields so the confirm button matches text left from an earlier
                // visit.
                OnUpdateInputMigrationData();
                break;
        }

        //新しいメニュー開く
        currentWindowObj.SetActive(true);
    }

    /// <summary>
    /// 毎フレームコール
    /// </summary>
    public override void OnUpdate()
    {
    }

    //------------------------------------------------------------------------
    /// <summary>
    /// 退場処理.
    /// </summary>
    public override void OnLeave()
    {
        // share is cleared before the base class tears down the widget.
        share = null;
        base.OnLeave();
    }

    #region エラー表示
    //エラー表示
    void ShowErrorDefaultMessage(int errorCode)
    {
        // Fixed localized text with the code in parentheses, e.g. code 11 gives "<text>(11)";
        // closing the dialog logs out.
        string msg = MLString.Text00210 + "(" + errorCode + ")";
        MessageBoxMgr.instance.PopError(string.Empty, msg, StateManager.share.ToLogout);
    }

    //発行登録エラー
    void ShowErrorRegistMessage(int errorCode)
    {
        string text = MLString.ui_data_migration_error_regist;
        string message = string.Empty;
        // The localized template gets the code through string.Format; if the text is empty the
        // default message is used.
        if (!string.IsNullOrEmpty(text))
        {
            message = string.Format(text, errorCode);
        }
        else
        {
            //念のための短縮
            message = MLString.Text00210 + "(" + errorCode + ")";
        }
        MessageBoxMgr.instance.PopError(string.Empty, message, StateManager.share.ToLogout);
    }

    //実行エラー
    void ShowErrorExecuteMessage(int errorCode)
    {
        string message = string.Empty;
        // Known input, no-target and expired codes get specific text; any other code gets the
        // default text with the code.
        switch (errorCode)
        {
            case EXECUTE_ERROR_REQUEST_PARAMS_DEFECT:
            case EXECUTE_ERROR_REQUEST_PARAMS_INPUT:
                message = MLString.ui_data_migration_error_execute_input_miss;
                break;
            case EXECUTE_ERROR_NONE_TARGET:
                message = MLString.ui_data_migration_error_execute_target;
                break;
            case EXECUTE_ERROR_EXPIRED:
                message = MLString.ui_data_migration_error_execute_expired;
                break;
            default:
                message = MLString.Text00210 + "(" + errorCode + ")";
                break;
        }
        MessageBoxMgr.instance.PopError(string.Empty, message, StateManager.share.ToLogout);
    }
    #endregion


    #region メニュー遷移
    /// <summary>
    /// メニューTOP開くバナー表示制御
    /// </summary>
    void OpenMenuTop()
    {
        Vector3 newPos;
        // With account info the issue button shows and the migration button sits at Y -80; without
        // it the issue button hides and the migration button moves to -20. Only Y changes.
        if (GameInfoDatabase.ExitsAccountInfo())
        {
            //アカウント情報有れば、赤リスト表示
            ui.btn_1_issue.gameObject.SetActive(true);

            newPos = ui.btn_1_migration.transform.localPosition;
            newPos.y = MIGRATION_BUTTON_POS_Y_DEFAULT;
            ui.btn_1_migration.transform.localPosition = newPos;
        }
        else
        {
            ////アカウント情報無いなら、赤リスト非表示
            ui.btn_1_issue.gameObject.SetActive(false);

            //位置調整
            newPos = ui.btn_1_migration.transform.localPosition;
            newPos.y = MIGRATION_BUTTON_POS_Y_BY_NONE_ACCOUNT;
            ui.btn_1_migration.transform.localPosition = newPos;
        }
    }

    //発行時の入力時に入力チェック
    void OnUpdateIssueAndPassword()
    {
        string pw1 = ui.input_2_pw_1.value;
        string pw2 = ui.input_2_pw_2.value;
        // Over-long input is cut and written back, e.g. a 15-character entry keeps its first 13
        // characters.
        if (!string.IsNullOrEmpty(pw1) && pw1.Length > MIGRATION_PASSWORD_LENGTH_MAX)
        {
            pw1 = pw1.Substring(0, MIGRATION_PASSWORD_LENGTH_MAX);
            ui.input_2_pw_1.value = pw1;
        }
        if (!string.IsNullOrEmpty(pw2) && pw2.Length > MIGRATION_PASSWORD_LENGTH_MAX)
        {
            pw2 = pw2.Substring(0, MIGRATION_PASSWORD_LENGTH_MAX);
            ui.input_2_pw_2.value = pw2;
        }
        // Any edit hides the mismatch error that OnConfirmIssueInput shows.
        ui.label_2_error.gameObject.SetActive(false);
        // Register is enabled only when both fields hold 6 to 13 characters; e.g. 6 and 5
        // characters keeps it off. Whether the two match is checked later in OnConfirmIssueInput.
        if (string.IsNullOrEmpty(pw1) || string.IsNullOrEmpty(pw2) || pw1.Length < MIGRATION_PASSWORD_LENGTH_MIN || pw2.Length < MIGRATION_PASSWORD_LENGTH_MIN)
        {
            ui.btn_2_regist.gameObject.SetActive(false);
            ui.btn_2_regist_off.gameObject.SetActive(true);
        }
        else
        {
            ui.btn_2_regist.gameObject.SetActive(true);
            ui.btn_2_regist_off.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 引継ぎの実行画面にて入力チェック
    /// </summary>
    void OnUpdateInputMigrationData()
    {
        string id = ui.input_5_id.value;
        string pw = ui.input_5_pw.value;
        ui.label_5_error.gameObject.SetActive(false);
        // e.g. a 14-character ID is cut to 13; a 12-character ID keeps confirm disabled.
        if (!string.IsNullOrEmpty(id) && id.Length > MIGRATION_ID_LENGTH)
        {
            id = id.Substring(0, MIGRATION_ID_LENGTH);
            ui.input_5_id.value = id;
        }
        if (!string.IsNullOrEmpty(pw) && pw.Length > MIGRATION_PASSWORD_LENGTH_MAX)
        {
            pw = pw.Substring(0, MIGRATION_PASSWORD_LENGTH_MAX);
            ui.input_5_pw.value = pw;
        }
        if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(pw) || id.Length < MIGRATION_ID_LENGTH || pw.Length < MIGRATION_PASSWORD_LENGTH_MIN)
        {
            ui.btn_5_confirm.gameObject.SetActive(false);
            ui.btn_5_confirm_off.gameObject.SetActive(true);
        }
        else
        {
            ui.btn_5_confirm.gameObject.SetActive(true);
            ui.btn_5_confirm_off.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 戻る共通処理
    /// </summary>
    /// <param name="gameObj"></param>
    void OnBackWindow(GameObject gameObj)
    {
        // Back from top leaves, from the issue or input window returns to top, and from the
        // takeover confirm returns to input.
        switch (openWindowNumber)
        {
            case MENU_NUMBER_TOP:
                OnLeave();
                break;
            case MENU_NUMBER_ISSUE_AND_PASSWORD:
                OpenMenuWindowAt(MENU_NUMBER_TOP);
                break;
            case MENU_NUMBER_CONFIRM_ISSUE_INPUT:
                //発行の確認画面での戻るはなし
                OnToTitle(null);
                break;
            case MENU_NUMBER_INPUT_MIGRATION_DATA:
                OpenMenuWindowAt(MENU_NUMBER_TOP);
                break;
            case MENU_NUMBER_CONFIRM_MIGRATION_DATA:
                OpenMenuWindowAt(MENU_NUMBER_INPUT_MIGRATION_DATA);
                break;
            case MENU_NUMBER_END_MIGRATION_DATA:
                //引き継ぎ後は、強制的にタイトルへ戻る
                OnToTitle(null);
                break;
        }
    }

    /// <summary>
    /// 引継ぎの発行のメニューを開く
    /// </summary>
    /// <param name="gameObj"></param>
    void OnSelectedMenuByIssueData(GameObject gameObj)
    {
        OpenMenuWindowAt(MENU_NUMBER_ISSUE_AND_PASSWORD);
    }

    /// <summary>
    /// 引継ぎの実行のメニューを開く
    /// </summary>
    /// <param name="gameObj"></param>
    void OnSelectedMenuByMigrationData(GameObject gameObj)
    {
        OpenMenuWindowAt(MENU_NUMBER_INPUT_MIGRATION_DATA);
    }

    /// <summary>
    /// 発行時のパスワードを決定
    /// </summary>
    /// <param name="gameObj"></param>
    void OnConfirmIssueInput(GameObject gameObj)
    {
        //入力確認
        if (!ui.input_2_pw_1.value.Equals(ui.input_2_pw_2.value))
        {
            // Mismatch shows the error and stops without sending; the next edit hides it again.
            ui.label_2_error.gameObject.SetActive(true);
            return;
        }

        //発行

        StartCoroutine(ProcessRegistInputData());
    }

    /// <summary>
    /// 完了画面を閉じる
    /// </summary>
    /// <param name="gameObj"></param>
    void OnCloseIssueData(GameObject gameObj)
    {
        // For the issue result window OnBackWindow goes to the title and logs out.
        OnBackWindow(null);
    }

    /// <summary>
    /// 実行前の確認画面へ
    /// </summary>
    /// <param name="gameObj"></param>
    void OnConfirmMigrationData(GameObject gameObj)
    {
        // Only opens the confirm window; no request is sent until Yes is pressed.
        OpenMenuWindowAt(MENU_NUMBER_CONFIRM_MIGRATION_DATA);
    }

    /// <summary>
    /// 引き継ぎの実行
    /// </summary>
    /// <param name="gameObj"></param>
    void OnExecuteMigration(GameObject gameObj)
    {
        //引継ぎ実行
        StartCoroutine(ProcessTakeOverData());
    }
    #endregion


    #region Process
    /// <summary>
    /// 初回のパスワード発行処理
    /// </summary>
    /// <returns></returns>
    IEnumerator OpenMenuIssueAndPasswordByFirst()
    {
        // The callback sets isDone, and the loop below yields one frame at a time until it does.
        bool isDone = false;
        Card2pb.IssueMigrationResponse responce = null;
        Card2pb.IssueMigrationRequest request = new Card2pb.IssueMigrationRequest();
        request.user_id = GameRuntimeData.uid;

        WWWRequestHelper.SendRequest2<Card2pb.IssueMigrationRequest, Card2pb.IssueMigrationResponse>(WWWURL.MigrationIssue, request, (r) =>
         {
             responce = r;
             isDone = true;
             return;
         });
        while (!isDone)
        {
            yield return null;
        }
        // Only the three listed codes are errors. On success the ID goes into label_2_id, the
        // window held back by OpenMenuWindowAt is shown, later opens skip this request, and the
        // fields are rechecked to set the button.
        switch (responce.error_code)
        {
            case ISSUE_ERROR_REQUEST_PARAMS_DEFECT:
            case ISSUE_ERROR_ID_DOUBLE_CHECK:
            case ISSUE_ERROR_UNKOWN:
                ShowErrorDefaultMessage(responce.error_code);
                break;
            default:
                ui.label_2_id.text = responce.migration_id;
                currentWindowObj.SetActive(true);

                //発行済みに
                isFirstIssue = false;

                OnUpdateIssueAndPassword();//ボタン表示の制御目的
                break;
        }
    }

    /// <summary>
    /// パスワード発行
    /// </summary>
    /// <returns></returns>
    IEnumerator ProcessRegistInputData()
    {
        bool isDone = false;
        Card2pb.RegistMigrationResponse responce = null;
        Card2pb.RegistMigrationRequest request = new Card2pb.RegistMigrationRequest();
        request.user_id = GameRuntimeData.uid;
        // Sends the ID shown from the issue step and the first password field, which
        // OnConfirmIssueInput has already matched to the second.
        request.migration_id = ui.label_2_id.text;
        request.migration_pw = ui.input_2_pw_1.value;

        WWWRequestHelper.SendRequest2<Card2pb.RegistMigrationRequest, Card2pb.RegistMigrationResponse>(WWWURL.MigrationRegist, request, (r) =>
            {
                responce = r;
                isDone = true;
                return;
            });
        while (!isDone)
        {
            yield return null;
        }
        switch (responce.error_code)
        {
            case REGIST_ERROR_REQUEST_PARAMS_DEFECT:
            case REGIST_ERROR_REQUEST_PARAMS_INPUT:
            case REGIST_ERROR_ID_DOUBLE_CHECK:
            case REGIST_ERROR_SERVER_DB:
            case REGIST_ERROR_UNKOWN:
                // The error dialog logs out on close; yield break stops before the result window
                // opens.
                ShowErrorRegistMessage(responce.error_code);
                yield break;
            default:
                // On success the ID and password are copied into the result window labels before
                // it opens.
                ui.label_3_id.text = request.migration_id;
                ui.label_3_pass.text = request.migration_pw;
                OpenMenuWindowAt(MENU_NUMBER_CONFIRM_ISSUE_INPUT);
                break;
        }
    }

    /// <summary>
    /// 引継ぎ処理
    /// </summary>
    /// <returns></returns>
    IEnumerator ProcessTakeOverData()
    {
        bool isDone = false;
        Card2pb.ExecuteMigrationResponse responce = null;
        Card2pb.ExecuteMigrationRequest request = new Card2pb.ExecuteMigrationRequest();
        // ID and password come from the takeover input fields, sent with this user's id and
        // platform.
        request.user_id = GameRuntimeData.uid;
        request.migration_id = ui.input_5_id.text;
        request.migration_pw = ui.input_5_pw.text;
        request.platform = Config.Get().Platform.ToString();

        WWWRequestHelper.SendRequest2<Card2pb.ExecuteMigrationRequest, Card2pb.ExecuteMigrationResponse>(WWWURL.MigrationExecute, request, (r) =>
            {
                responce = r;
                isDone = true;
                return;
            });
        while (!isDone)
        {
            yield return null;
        }
        switch (responce.error_code)
        {
            case EXECUTE_ERROR_REQUEST_PARAMS_DEFECT:
            case EXECUTE_ERROR_REQUEST_PARAMS_INPUT:
            case EXECUTE_ERROR_NONE_TARGET:
            case EXECUTE_ERROR_EXPIRED:
            case EXECUEE_ERROR_UNKOWN:
                ShowErrorExecuteMessage(responce.error_code);
                yield break;
            default:
                //引き継ぎデータの削除
                PendingOrders.RemoveOrderAll();
                // The returned name and pw are stored as account info, then the finished window
                // opens; its Yes and back both go to OnToTitle.
                GameInfoDatabase.SetAccountInfo(responce.name, responce.pw);
                OpenMenuWindowAt(MENU_NUMBER_END_MIGRATION_DATA);
                yield break;
        }
    }

    /// <summary>
    /// トップ画面へ
    /// </summary>
    void OnToTitle(GameObject gameObj)
    {
        //ヒーローを表示に戻してからサインアウト
        if (StateMainStage.share != null)
        {
            // The hero is shown again only when the main stage exists, before leaving and logging
            // out.
            StateMainStage.share.ShowHero();
        }

        OnLeave();

        // OnLeave clears share first, then the platform helper logs out.
        PlatformFactory.getPlatformHelper().Logout();
    }
    #endregion


    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // The hardware back key acts like the on-screen back button; leftAction and rightAction
        // are not used.
        OnBackWindow(null);
    }

}
