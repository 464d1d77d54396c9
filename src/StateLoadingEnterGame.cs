/*
 * Sets up the login screen once loading is done, choosing one of three setups from the
 * configuration. For the fenvevia third party it reads a confirmation flag from a Java class and
 * shows matching status text. On the tencent platform it hides the auto-enter button and shows qq
 * and wx buttons that each log in with their LoginType. Otherwise it binds the auto-enter button
 * to a plain login and starts a login at once. In every case the login itself is done by the
 * platform helper from PlatformFactory.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections;

using Card2pb;

public class StateLoadingEnterGame : SceneState
{
    /// <summary>
    /// Limits playMovie's movie to the first run on this instance.
    /// </summary>
    private bool isFirst = true;
    private panel_download ui;

    protected static StateLoadingEnterGame mShare;
    public static StateLoadingEnterGame share { get { return mShare; } }
    public override void OnEnter()
    {
        mShare = this;

        ui = uiParent.GetComponent<panel_download>();

        bool isLocalConfirm = false;

        GameObject btn_autoenter = ui.btn_autoenter.gameObject;
        btn_autoenter.SetActive(true);

        // The fenvevia branch only sets the status text; it starts no login and binds no button
        // handler.
        if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
            AndroidJavaClass tempClass = new AndroidJavaClass("com.lorberen.platform.FenveviaHelper");
            isLocalConfirm = tempClass.CallStatic<bool>("getConfirm");

            if (isLocalConfirm)
            {
                ui.label_status.text = MLString.Login_Query;
            }
            else
            {
                ui.label_status.text = MLString.Text00468;
            }
        }
        else if(Config.Get().Platform == PlatformType.tencent)
        {
            Debug.Log("StateLoadingEnterGame::OnEnter:: Tencent Login()");

            ui.btn_qq.gameObject.SetActive(true);
            ui.btn_wx.gameObject.SetActive(true);
            btn_autoenter.SetActive(false);

            ui.label_status.text = MLString.Login_Query;
            GenericHelper.NGUIOnClickSound(ui.btn_qq.gameObject, OnQQLogin);
            GenericHelper.NGUIOnClickSound(ui.btn_wx.gameObject, OnWXLogin);
        }
        else
        {
            ui.label_status.text = MLString.Text00468;

            GenericHelper.NGUIOnClickSound(btn_autoenter, OnClick);

            Debug.Log("StateLoadingEnterGame::OnEnter::Login()");
            PlatformHelper ph = PlatformFactory.getPlatformHelper();
            ph.Login();
        }
    }

    /// <summary>
    /// Plays the full-screen movie on the first run only and waits two end-of-frame yields. It then
    /// binds the auto-enter button and starts a login.
    /// </summary>
    IEnumerator playMovie(string _video)
    {
        if (isFirst)
        {
            Handheld.PlayFullScreenMovie(_video, Color.black, FullScreenMovieControlMode.CancelOnInput);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            isFirst = false;
        }

        GenericHelper.NGUIOnClickSound(ui.btn_autoenter.gameObject, OnClick);

        Debug.Log("StateLoadingEnterGame::playMovie::Login()");
        PlatformHelper ph = PlatformFactory.getPlatformHelper();
        ph.Login();
    }

    /// <summary>
    /// Each click starts a new login request through the platform helper.
    /// </summary>
    public void OnClick(GameObject go)
    {
        Debug.Log("StateLoadingEnterGame::OnClick::Login()");
        PlatformHelper ph = PlatformFactory.getPlatformHelper();
        ph.Login();
    }

    public void OnQQLogin(GameObject go)
    {
        PlatformHelper ph = PlatformFactory.getPlatformHelper();
        ph.Login((int)LoginType.qq);
    }

    public void OnWXLogin(GameObject go)
    {
        PlatformHelper ph = PlatformFactory.getPlatformHelper();
        ph.Login((int)LoginType.wx);
    }

    public override void OnUpdate()
    {
    }

}
