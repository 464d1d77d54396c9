/*
 * Stores a panel's four colliders, an input field and four caption labels, and in Awake fills all
 * four captions from edStr.Inst.GetStr by literal key. If edStr.Inst is null at wake-up, the
 * captions keep their prefab text.
 */
using UnityEngine;

public class ui_widget_userinfo_name : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_cancel;

    public UnityEngine.BoxCollider btn_confirm;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_random;

    /// <summary>
    /// Only stored; Awake neither reads nor sets the input's value.
    /// </summary>
    public UIInput input_nickname;

    public UILabel mltext_genghuanzuocheng;

    public UILabel mltext_price;

    public UILabel mltext_queding;

    public UILabel mltext_quxiao;

    public ui_widget_userinfo_name()
    {
    }

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (this.mltext_genghuanzuocheng)
        {
            this.mltext_genghuanzuocheng.text = edStr.Inst.GetStr("ui_widget_userinfo_name_mltext_GengHuanZuoCheng");
        }
        if (this.mltext_price)
        {
            // mltext_price gets a fixed string from its key, not an amount computed here.
            this.mltext_price.text = edStr.Inst.GetStr("ui_widget_userinfo_name_mltext_price");
        }
        if (this.mltext_queding)
        {
            this.mltext_queding.text = edStr.Inst.GetStr("ui_widget_userinfo_name_mltext_QueDing");
        }
        if (this.mltext_quxiao)
        {
            this.mltext_quxiao.text = edStr.Inst.GetStr("ui_widget_userinfo_name_mltext_QuXiao");
        }
    }

    public void LinkUI()
    {
    }
}
