/*
 * Drives the enter-game screen. Entering builds the panel_entergame UI and then fills it: it shows
 * the server whose id matches GameRuntimeData.AreaInfoId and records its area, wires the enter,
 * logout and server-select buttons, and shows the server notice once. Leaving drops the UI
 * reference. The constructor stores itself in a static field, so share returns the most recently
 * constructed instance.
 */
using UnityEngine;

public class StateEnterGame : SceneState
{
   protected static StateEnterGame mShare;
    protected panel_entergame ui;
    public StateEnterGame()
    {
        mShare = this;
    }

    //保证新公告显示一次
    public static bool servernoticeshowed = false;

    /// <summary>
    /// Needs CreateUI to have run first, since every step dereferences ui.
    /// </summary>
    void UpdateUI()
   {
       PlatformFactory.getPlatformHelper().SystemNotice(string.Empty);

        var aaa = GameRuntimeData.serverList.Find(x => x.id == GameRuntimeData.AreaInfoId);
        // With no matching server, the name is blanked and the area is reset to 0, 0.
        if (aaa!=null)
        {
            ui.label_servername.text = aaa.name();
            GameRuntimeData.SetArea(aaa.id, aaa.area_id);
        }
        else
        {
            ui.label_servername.text = string.Empty;
            GameRuntimeData.SetArea(0, 0);
        }
        GenericHelper.NGUIOnClickSound(ui.button_enter.gameObject, OnButtonEnter, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.button_logout.gameObject, OnButtonLogout, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.button_server.gameObject, OnButtonSelectServer, string.Empty);

        //公告
        ui.pgo_servernotice.SetActive(false);
        // The flag is static, so it lasts across re-entries; a null notice or null content leaves
        // it unset, so a later notice can still show.
        if (!servernoticeshowed && GameRuntimeData.servernotice != null && GameRuntimeData.servernotice.content != null)
        {
            servernoticeshowed = true;
            ui.pgo_servernotice.SetActive(true);
            ui.label_title.text = GameRuntimeData.servernotice.title;
            ui.label_desc.text = GameRuntimeData.servernotice.content;
            GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnServerNoticeClose, string.Empty);
            //让文字默认显示在最上方，比较美观
            int height = ui.label_desc.height / 2;
            Vector3 pos = ui.scrollview_desc.gameObject.transform.localPosition;
            ui.scrollview_desc.gameObject.transform.localPosition = new Vector3(pos.x, -1*height, pos.z);
            UIPanel uip = ui.scrollview_desc.GetComponent<UIPanel>();
            Vector2 coffset = uip.clipOffset;
            uip.clipOffset = new Vector2(coffset.x, height);
        }
    }

    public override void OnUpdate()
    {
    }

    void OnButtonEnter(GameObject go)
    {
        StateStartup.share.SelectArea();
    }
    void OnButtonLogout(GameObject go)
    {
        StateManager.share.goTitle();
    }
    void OnButtonSelectServer(GameObject go)
    {
        StateStartup.share.ToServerAll();
    }
    void OnServerNoticeClose(GameObject go)
    {
        ui.pgo_servernotice.SetActive(false);
    }
    public override void OnEnter()
    {
        // Must precede UpdateUI, which reads the ui field this sets.
        CreateUI();
        UpdateUI();
    }
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }
    public static StateEnterGame share { get { return mShare; } }
    protected void CreateUI()
    {
        CreateUIRoot("panel_entergame");
        ui = uiroot.GetComponent<panel_entergame>();
    }
}
