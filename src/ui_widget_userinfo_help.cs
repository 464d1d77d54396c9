/*
 * Stores a panel's two colliders and two labels and, in Awake, sets mltext_help from
 * edStr.Inst.GetStr when edStr.Inst exists; label_content is left as in the prefab.
 */
using UnityEngine;

public class ui_widget_userinfo_help : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_mask;

    public UILabel label_content;

    public UILabel mltext_help;

    public ui_widget_userinfo_help()
    {
    }

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (this.mltext_help)
        {
            this.mltext_help.text = edStr.Inst.GetStr("ui_widget_userinfo_help_mltext_help");
        }
    }

    public void LinkUI()
    {
    }
}
