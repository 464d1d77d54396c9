/*
 * Holds Inspector-assigned references to a two-button box with a toggle, and in Awake fills four
 * of its labels from edStr.Inst using fixed string keys. Labels left unassigned are skipped. When
 * edStr.Inst is null at that moment, every label keeps the text stored in the prefab or scene.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class ui_widget_warning_box_checked : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_cancel;

    public UnityEngine.BoxCollider btn_ok;

    public UnityEngine.GameObject pgo_panel;

    public UILabel mltext_cancel;

    public UILabel mltext_content;

    public UILabel mltext_nomore;

    public UILabel mltext_queding;

    public UIToggle toggle_sohu;

    private void Awake()
    {
        // Checked once for all four labels; they are written only if the string source already
        // exists when Unity calls Awake, which happens once per instance.
        if (edStr.Inst != null)
        {
            // The check uses Unity's object truth test, so a reference that was never assigned or
            // has been destroyed is skipped rather than throwing.
            if (this.mltext_cancel)
            {
                this.mltext_cancel.text = edStr.Inst.GetStr("ui_widget_warning_box_checked_mltext_Cancel");
            }
            if (this.mltext_content)
            {
                this.mltext_content.text = edStr.Inst.GetStr("ui_widget_warning_box_checked_mltext_content");
            }
            if (this.mltext_nomore)
            {
                this.mltext_nomore.text = edStr.Inst.GetStr("ui_widget_warning_box_checked_mltext_nomore");
            }
            if (this.mltext_queding)
            {
                this.mltext_queding.text = edStr.Inst.GetStr("ui_widget_warning_box_checked_mltext_QueDing");
            }
        }
    }

    public void LinkUI()
    {
    }

}
