/*
 * Stores one panel's colliders, containers and labels as public fields and, in Awake, gives its
 * five mltext_ captions text from edStr.Inst.GetStr. The other labels and objects are only held
 * here. If edStr.Inst is null when the object wakes, all five captions keep their prefab text.
 */
using UnityEngine;

public class ui_widget_sweep_choice : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_reset;

    public UnityEngine.BoxCollider btn_sweep1;

    public UnityEngine.BoxCollider btn_sweep10;

    public UnityEngine.GameObject obj_content;

    public UnityEngine.GameObject obj_reset;

    public UILabel label_actionpointcost;

    public UILabel label_leavetime;

    public UILabel label_saodangquan;

    public UILabel label_stagedesc;

    public UILabel label_stagename;

    public UILabel label_sweepticketcount;

    public UILabel mltext_jinrishengyucishu;

    public UILabel mltext_saodang;

    public UILabel mltext_saodang1ci;

    public UILabel mltext_xiaohaotili;

    public UILabel mltext_zhongzhi;

    public ui_widget_sweep_choice()
    {
    }

    private void Awake()
    {
        // Returning here skips every caption; Awake runs once per instance, so they are not filled
        // in later.
        if (edStr.Inst == null)
        {
            return;
        }
        if (this.mltext_jinrishengyucishu)
        {
            // The key suffix is spelled out separately from the field, e.g. mltext_saodang1ci
            // reads ui_widget_sweep_choice_mltext_SaoDang1Ci.
            this.mltext_jinrishengyucishu.text = edStr.Inst.GetStr("ui_widget_sweep_choice_mltext_JinRiShengYuCiShu");
        }
        if (this.mltext_saodang)
        {
            this.mltext_saodang.text = edStr.Inst.GetStr("ui_widget_sweep_choice_mltext_SaoDang");
        }
        if (this.mltext_saodang1ci)
        {
            this.mltext_saodang1ci.text = edStr.Inst.GetStr("ui_widget_sweep_choice_mltext_SaoDang1Ci");
        }
        if (this.mltext_xiaohaotili)
        {
            this.mltext_xiaohaotili.text = edStr.Inst.GetStr("ui_widget_sweep_choice_mltext_XiaoHaoTiLi");
        }
        if (this.mltext_zhongzhi)
        {
            this.mltext_zhongzhi.text = edStr.Inst.GetStr("ui_widget_sweep_choice_mltext_ZhongZhi");
        }
    }

    public void LinkUI()
    {
    }
}
