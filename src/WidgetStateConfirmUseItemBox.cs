/*
 * Confirmation dialog with a third use-item button, filled from a WarningBoxData. The result codes
 * in eventid are Cancel 0, Confirm 1, UseItem 2 and BackKey 3, each set before DestroyMe. The
 * static share points at the most recently created box and is cleared in OnLeave.
 */
using System;
using UnityEngine;

public class WidgetStateConfirmUseItemBox : WidgetState
{
    public static WidgetStateConfirmUseItemBox share;

    public const int BackKey = 3;
    public const int UseItem = 2;
    public const int Confirm = 1;
    public const int Cancel = 0;

    public static int s_depth_once = -1;

    protected ui_widget_buy_stamina_box ui;

    public static WidgetStateConfirmUseItemBox Create(  SceneState state_parent,
                                                        GameObject ui_parent,
                                                        bool mask_exsit = false,
                                                        object data = null,
                                                        Action<int> action_destroy_me = null,
                                                        bool isBackKey = false)
    {
        // Parented to the top NGUI panel; the back-key handler is attached only when isBackKey is
        // true.
        share = CreateWidget<WidgetStateConfirmUseItemBox>(state_parent,
                                                           StateManager.share.ngui_top_panel,
                                                           data,
                                                           action_destroy_me);

        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }

        return share;
    }

    public override void OnEnter()
    {
        CreateUI();

        GenericHelper.NGUIOnClickSound(ui.btn_right.gameObject, OnButConfirm);
        GenericHelper.NGUIOnClickSound(ui.btn_left.gameObject, OnButCancel);


        if (m_data != null)
        {
            WarningBoxData data = (WarningBoxData)m_data;

            string head = data.head;
            if (string.IsNullOrEmpty(head))
            {
                head = MLString.Text00003;
            }

            ui.label_title.text = head;
            ui.label_content.text = data.body;
            ui.label_right.text = data.Button2String;
            ui.label_left.text = data.Button1String;
            // Button3String is shown on the food label and also decides the food button's
            // behaviour below.
            ui.label_food.text = data.Button3String;

            // A value of exactly "0" gives the button another background sprite, and a click then
            // shows a floating no-food tip instead of closing. Any other string, including empty,
            // makes a click return UseItem. When m_data is null, the food button gets no handler
            // at all.
            if (data.Button3String == "0")
            {
                UISprite sprite = GenericHelper
                    .FindChildWidgetByName<UISprite>(ui.btn_food.gameObject, "Background", true);
                // If the Background child is missing, only the restyle is skipped; the no-item
                // handler is still attached.
                if (sprite != null)
                {
                    sprite.spriteName = "new_all_zr_ann2";
                }
                GenericHelper.NGUIOnClickSound(ui.btn_food.gameObject, OnButtonNoItem);
            }
            else
            {
                GenericHelper.NGUIOnClickSound(ui.btn_food.gameObject, OnButUseItem);
            }
        }
    }

    protected virtual void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_buy_stamina_box");

        ui = mUIRoot.GetComponent<ui_widget_buy_stamina_box>();

        SetDepth();
    }

    protected virtual void SetDepth()
    {
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }

        // Clears the static reference, so share no longer points at this closed box.
        share = null;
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

    private void OnButUseItem(GameObject go)
    {
        eventid = UseItem;
        DestroyMe();
    }

    private void OnButtonNoItem(GameObject go)
    {
        // Leaves the box open and eventid unchanged.
        FloatTextBox.Create(MLString.NoFood);
    }

    /// <summary>
    /// Mask clicks do nothing, so only the buttons or the back key close the box.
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
