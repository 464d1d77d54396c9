/*
 * Exposes two button colliders, a panel object and four labels as public Inspector-assigned
 * fields; unlike its sibling widgets, it sets no label text in Awake.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class ui_widget_warning_box2 : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_left;

    public UnityEngine.BoxCollider btn_right;

    public UnityEngine.GameObject pgo_panel;

    public UILabel label_content;

    public UILabel label_left;

    public UILabel label_right;

    public UILabel label_title;

    public void LinkUI()
    {
    }

}
