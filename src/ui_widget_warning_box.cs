/*
 * Only exposes a collider, a GameObject and two labels as public fields; with no Awake, none of
 * its text is localized.
 */
using UnityEngine;

public class ui_widget_warning_box : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_ok;

    public UnityEngine.GameObject pgo_panel;

    public UILabel label_content;

    public UILabel label_ok;

    public ui_widget_warning_box()
    {
    }

    public void LinkUI()
    {
    }
}
