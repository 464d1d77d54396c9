/*
 * Shows a one-button message box on the top panel. It takes its text from a WarningBoxData and
 * reports how it was closed through eventid before DestroyMe.
 */
using System;
using UnityEngine;

/// <summary>
/// One-button message box (prefab ui_new/ui_widget_warning_box) on the top panel. The destroy
/// callback gets 1 for the button and 2 for the back key.
/// </summary>
public class TStateWarningBox : TempState
{
    public const int Ok = 1;
    public const int BackKey = 2;

    protected ui_widget_warning_box ui;

    public static TStateWarningBox Create(WarningBoxData data, Action<int> callback = null)
    {
        return CreateTempState<TStateWarningBox>(null, data, callback);
    }

    public override void OnEnter()
    {
        // uiParent is set before CreateUIRoot, so the box is built under the top panel.
        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("ui_new/ui_widget_warning_box");
        ui = mUIRoot.GetComponent<ui_widget_warning_box>();
        // SetDepth runs after ui is assigned, so subclasses can use ui in it.
        SetDepth();

        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnClickOk, string.Empty);
        WarningBoxData box = data as WarningBoxData;
        if (box != null)
        {
            ui.label_content.text = box.body;
            // An empty or missing Button1Named falls back to the default confirm text.
            ui.label_ok.text = string.IsNullOrEmpty(box.Button1Named) ? MLString.Text_QueDing : box.Button1Named;
        }
        else
        {
            ui.label_ok.text = MLString.Text_QueDing;
        }
        WidgetStateBackKey.Attach(gameObject, OnBackKey);
    }

    public override void OnLeave()
    {
        // The box destroys its own root here instead of calling base.OnLeave.
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
            mUIRoot = null;
        }
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Subclasses raise the box's widgets above other pop-ups.
    /// </summary>
    protected virtual void SetDepth()
    {
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        // eventid is set before DestroyMe so that the destroy callback receives 2 and not 1.
        eventid = BackKey;
        DestroyMe();
    }

    private void OnClickOk(GameObject go)
    {
        eventid = Ok;
        DestroyMe();
    }
}
