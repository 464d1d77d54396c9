/*
 * Two-button confirmation dialog filled from a WarningBoxData. Each close path stores a result
 * code in eventid before DestroyMe: Confirm for the right button, Cancel for the left and BackKey
 * for the back key. Mask clicks do nothing. OnLeave destroys the UI and, if the hero-training
 * state exists, calls its guide.
 */
using System;
using UnityEngine;

public class WidgetStateConfirmBox : WidgetState
{
    public const int BackKey = 2;
    public const int Confirm = 1;
    public const int Cancel = 0;

    public static int s_depth_once = -1;

    protected ui_widget_warning_box2 ui;

    private WidgetStateBackKey widgetStateBackKey;

    public static WidgetStateConfirmBox Create(	SceneState state_parent,
                                                GameObject ui_parent,
                                                bool mask_exsit = false,
                                                object data = null,
                                                Action<int> action_destroy_me = null,
                                                bool _isBackKeyDestroy = false)
    {
        WidgetStateConfirmBox widget = CreateWidget<WidgetStateConfirmBox>(state_parent,
                                                                            StateManager.share.ngui_top_panel,
                                                                            data,
                                                                            action_destroy_me);

        if (_isBackKeyDestroy)
        {
            WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        }

        return widget;
    }

    public override void OnEnter()
    {
        CreateUI();

        GenericHelper.NGUIOnClickSound(ui.btn_right.gameObject, OnButConfirm);
        Guide();
        GenericHelper.NGUIOnClickSound(ui.btn_left.gameObject, OnButCancel);

        // When set, m_data must be a WarningBoxData; any other type throws on the cast. Without
        // data, the labels keep their prefab text.
        if (m_data != null)
        {
            WarningBoxData data = (WarningBoxData)m_data;

            string head = data.head;
            // A null or empty head falls back to the default title string.
            if (string.IsNullOrEmpty(head))
            {
                head = MLString.Text00003;
            }

            ui.label_title.text = head;
            ui.label_content.text = data.body;
            // Button2String goes on the right (confirm) button and Button1String on the left
            // (cancel) button.
            ui.label_right.text = data.Button2String;
            ui.label_left.text = data.Button1String;
        }
    }

    private void Guide()
    {
        //新手训练-快速确认

        if (GuideManager.Share.InitData(ui.btn_right.transform, GuideType.Guide_train_onekeyconfirm))
        {
            return;
        }

        //七天1-快速确认

        if (GuideManager.Share.InitData(ui.btn_right.transform, GuideType.Guide_7Day_OneKeyConfirm))
        {
            return;
        }
    }

    protected virtual void CreateUI()
    {
        // The parent is set to the top panel before the root is created, so the dialog always sits
        // there.
        mUiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("ui_new/ui_widget_warning_box2");

        ui = mUIRoot.GetComponent<ui_widget_warning_box2>();

        SetDepth();
    }

    /// <summary>
    /// Empty hook that subclasses can override to adjust depth once the UI exists.
    /// </summary>
    protected virtual void SetDepth()
    {
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }

        if (StateTrainHero.share != null)
        {
            StateTrainHero.share.guide();
        }
    }

    public override void OnUpdate()
    {
    }

    private void OnButConfirm(GameObject go)
    {
        eventid = Confirm;
        DestroyMe();
    }

    private void OnButCancel(GameObject go)
    {
        eventid = Cancel;
        DestroyMe();
    }

    /// <summary>
    /// Overridden as empty, so tapping the mask neither closes the box nor sets a result.
    /// </summary>
    public override void OnMaskClick(GameObject go)
    {
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        eventid = BackKey;
        DestroyMe();
    }
}
