/*
 * Shows a one-button maintenance dialog on the top NGUI panel. Create packs the text and callbacks
 * into an Info object passed as the state's data. OnEnter builds the widget, raises its depths by
 * 200 and shows the content. The OK button runs OnClickClose, which calls closeCallback with 0 and
 * then destroys the state.
 */
using UnityEngine;
using System;

public class TStateMaintenanceBox : TStateWarningBox
{
    private class  Info
	{
        public string contentString = string.Empty;
        public string buttonOkText = string.Empty;
        public Action<int> okCallback;
        public Action<int> closeCallback;
	}

    private Info info;

    public static TStateMaintenanceBox Create(
        string contentString, 
        string buttonOkText = null,
        Action<int> okCallback = null,
        Action<int> closeCallback = null)
    {
        Info info = new Info();
        info.contentString = contentString;
        info.buttonOkText = buttonOkText;
        info.okCallback = okCallback;
        info.closeCallback = closeCallback;
        // No destroy callback is given to the state, so callers learn of the close through
        // closeCallback.
        TStateMaintenanceBox s = CreateTempState<TStateMaintenanceBox>(null, info, null);
        return s;
    }

    public override void OnEnter()
    {
        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("ui_new/ui_widget_maintenance_box");
        ui_widget_maintenance_box ui = mUIRoot.GetComponent<ui_widget_maintenance_box>();
        // SetDepth must follow CreateUIRoot because it walks mUIRoot's widgets.
        SetDepth();

        //设置按钮
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnClickClose, string.Empty);
        ui.btn_close.gameObject.SetActive(false);
        ui.label_offical.text = MLString.Text_QueDing;
        // If data is not an Info, the prefab's own content text stays.
        info = data as Info;
        if (info != null)
            ui.label_content.text = info.contentString;
        WidgetStateBackKey.Attach(gameObject, OnBackKey);
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }
    }

    protected override void SetDepth()
    {
        UIWidget[] objs = mUIRoot.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget obj in objs)
        {
            obj.depth += 200;
        }
    }

    private void OnClickOk(GameObject obj)
    {
        if(info != null && info.okCallback != null)
        {
            info.okCallback.Invoke(0);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        // The callback runs before DestroyMe, while the dialog still exists.
        if (info != null && info.closeCallback != null)
        {
            info.closeCallback.Invoke(0);
        }
        DestroyMe();
    }
}
