/*
 * Exposes a panel's colliders, a GameObject, labels, a sprite and a texture as public fields, and
 * in Awake fills twelve mltext_ captions from edStr.Inst.GetStr using literal keys. The remaining
 * labels, label_lv, label_nickname, label_vip and the others, are not written here, and no
 * collider gets a handler. If edStr.Inst is null when the object wakes, all captions keep their
 * prefab text.
 */
using UnityEngine;

public class ui_widget_userinfo_base : MonoBehaviour
{
    /// <summary>
    /// Collider references only; this class connects none of them to any action.
    /// </summary>
    public UnityEngine.BoxCollider btn_achieve;

    public UnityEngine.BoxCollider btn_change_icon;

    public UnityEngine.BoxCollider btn_change_language;

    public UnityEngine.BoxCollider btn_change_nickname;

    public UnityEngine.BoxCollider btn_chinese;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_english;

    public UnityEngine.BoxCollider btn_help;

    public UnityEngine.BoxCollider btn_lobi;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_takeover;

    public UnityEngine.BoxCollider but_binding;

    public UnityEngine.BoxCollider but_center;

    public UnityEngine.BoxCollider but_close;

    public UnityEngine.BoxCollider but_contact;

    public UnityEngine.BoxCollider but_logout;

    public UnityEngine.BoxCollider but_system;

    public UnityEngine.BoxCollider but_title;

    public UnityEngine.GameObject pro_bug_wsz;

    /// <summary>
    /// These labels are outside Awake's loop of captions and keep their prefab text unless assigned
    /// elsewhere.
    /// </summary>
    public UILabel label_help;

    public UILabel label_lv;

    public UILabel label_nickname;

    public UILabel label_power_recover;

    public UILabel label_vip;

    public UILabel mltext_genghuantouxiang;

    public UILabel mltext_genghuanzuocheng;

    public UILabel mltext_jingyanzhi;

    public UILabel mltext_lianxikefu;

    public UILabel mltext_title;

    public UILabel mltext_tuichuyouxi;

    public UILabel mltext_wanjiaxinxi;

    public UILabel mltext_xitongshezhi;

    public UILabel mltext_yonghuzhongxin;

    public UILabel mltext_yuyanshezhi;

    public UILabel mltext_zhanghaobangding;

    public UILabel mltext_zhanli;

    public UISprite sprite_vip;

    public UITexture texture_title;

    public ui_widget_userinfo_base()
    {
    }

    /// <summary>
    /// Runs once per instance at load, so the twelve captions are set a single time by this class.
    /// </summary>
    private void Awake()
    {
        // No edStr.Inst means no caption is touched, and nothing here retries once it appears.
        if (edStr.Inst == null)
        {
            return;
        }
        // A null or destroyed label is false under Unity's bool conversion, so it is skipped
        // rather than dereferenced.
        if (this.mltext_genghuantouxiang)
        {
            this.mltext_genghuantouxiang.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_GengHuanTouXiang");
        }
        if (this.mltext_genghuanzuocheng)
        {
            this.mltext_genghuanzuocheng.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_GengHuanZuoCheng");
        }
        if (this.mltext_jingyanzhi)
        {
            this.mltext_jingyanzhi.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_JingYanZhi");
        }
        if (this.mltext_lianxikefu)
        {
            this.mltext_lianxikefu.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_LianXiKeFu");
        }
        if (this.mltext_title)
        {
            this.mltext_title.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_title");
        }
        if (this.mltext_tuichuyouxi)
        {
            this.mltext_tuichuyouxi.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_TuiChuYouXi");
        }
        if (this.mltext_wanjiaxinxi)
        {
            this.mltext_wanjiaxinxi.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_WanJiaXinXi");
        }
        if (this.mltext_xitongshezhi)
        {
            this.mltext_xitongshezhi.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_XiTongSheZhi");
        }
        if (this.mltext_yonghuzhongxin)
        {
            this.mltext_yonghuzhongxin.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_YongHuZhongXin");
        }
        if (this.mltext_yuyanshezhi)
        {
            // Key casing is not uniform: this one ends in _yuyanshezhi while most end in CamelCase
            // such as _ZhanLi, so each key must be copied exactly.
            this.mltext_yuyanshezhi.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_yuyanshezhi");
        }
        if (this.mltext_zhanghaobangding)
        {
            this.mltext_zhanghaobangding.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_ZhangHaoBangDing");
        }
        if (this.mltext_zhanli)
        {
            this.mltext_zhanli.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_ZhanLi");
        }
    }

    public void LinkUI()
    {
    }
}
