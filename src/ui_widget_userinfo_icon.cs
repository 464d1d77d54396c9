/*
 * Stores two colliders and three labels and, in Awake, sets only mltext_genghuantouxiang from
 * edStr.Inst.GetStr when edStr.Inst exists; label_tip and label_title keep their prefab text.
 */
using UnityEngine;

public class ui_widget_userinfo_icon : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_back;

    public UnityEngine.BoxCollider btn_mask;

    public UILabel label_tip;

    public UILabel label_title;

    public UILabel mltext_genghuantouxiang;

    public ui_widget_userinfo_icon()
    {
    }

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (this.mltext_genghuantouxiang)
        {
            this.mltext_genghuantouxiang.text = edStr.Inst.GetStr("ui_widget_userinfo_icon_mltext_GengHuanTouXiang");
        }
    }

    public void LinkUI()
    {
    }
}
