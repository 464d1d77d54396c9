/*
 * Declares references to a panel's colliders, toggles, a GameObject and labels, and in Awake gives
 * each of its fourteen mltext_ captions a string from edStr.Inst.GetStr by literal key. Only those
 * captions are written; the colliders, toggles and label_current_time are stored and never used in
 * this class. If edStr.Inst is null when the object wakes, the whole panel keeps its prefab text.
 */
using UnityEngine;

public class ui_widget_system : MonoBehaviour
{
    /// <summary>
    /// Every collider is only a reference; this class attaches no handlers to any of them.
    /// </summary>
    public UnityEngine.BoxCollider btn_change_language;

    public UnityEngine.BoxCollider btn_chinese;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_english;

    public UnityEngine.BoxCollider btn_french;

    public UnityEngine.BoxCollider btn_german;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider but_close;

    public UnityEngine.GameObject pro_bug_wsz;

    /// <summary>
    /// Not set by Awake, which writes only the mltext_ labels.
    /// </summary>
    public UILabel label_current_time;

    public UILabel mltext_hd;

    public UILabel mltext_language_setting;

    public UILabel mltext_lingqutili;

    public UILabel mltext_shangdianshuaxin;

    public UILabel mltext_shishipk;

    public UILabel mltext_tilihuifuman;

    public UILabel mltext_tuisongshezhi;

    public UILabel mltext_voice;

    public UILabel mltext_xinneng;

    public UILabel mltext_xitongshezhi;

    public UILabel mltext_xitongshijian;

    public UILabel mltext_yinle;

    public UILabel mltext_yinpinshezhi;

    public UILabel mltext_yinxiao;

    /// <summary>
    /// The UIToggle fields are only stored; no toggle state is read, set or saved here.
    /// </summary>
    public UIToggle toggle_action_full;

    public UIToggle toggle_action_get;

    public UIToggle toggle_hd;

    public UIToggle toggle_music;

    public UIToggle toggle_pk;

    public UIToggle toggle_push;

    public UIToggle toggle_shoprefresh;

    public UIToggle toggle_sound;

    public UIToggle toggle_voice;

    public ui_widget_system()
    {
    }

    /// <summary>
    /// Runs once per instance at load; the captions are not refreshed afterwards by this class.
    /// </summary>
    private void Awake()
    {
        // With no edStr.Inst none of the fourteen captions is assigned.
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's bool conversion treats an unassigned or destroyed label as false, so that
        // caption is skipped and the rest still run.
        if (this.mltext_hd)
        {
            // The key casing differs from the field name (mltext_hd reads ..._mltext_HD), so keys
            // cannot be derived from field names.
            this.mltext_hd.text = edStr.Inst.GetStr("ui_widget_system_mltext_HD");
        }
        if (this.mltext_language_setting)
        {
            this.mltext_language_setting.text = edStr.Inst.GetStr("ui_widget_system_mltext_language_setting");
        }
        if (this.mltext_lingqutili)
        {
            this.mltext_lingqutili.text = edStr.Inst.GetStr("ui_widget_system_mltext_LingQuTiLi");
        }
        if (this.mltext_shangdianshuaxin)
        {
            this.mltext_shangdianshuaxin.text = edStr.Inst.GetStr("ui_widget_system_mltext_ShangDianShuaXin");
        }
        if (this.mltext_shishipk)
        {
            this.mltext_shishipk.text = edStr.Inst.GetStr("ui_widget_system_mltext_ShiShiPK");
        }
        if (this.mltext_tilihuifuman)
        {
            this.mltext_tilihuifuman.text = edStr.Inst.GetStr("ui_widget_system_mltext_TiLiHuiFuMan");
        }
        if (this.mltext_tuisongshezhi)
        {
            this.mltext_tuisongshezhi.text = edStr.Inst.GetStr("ui_widget_system_mltext_TuiSongSheZhi");
        }
        if (this.mltext_voice)
        {
            this.mltext_voice.text = edStr.Inst.GetStr("ui_widget_system_mltext_voice");
        }
        if (this.mltext_xinneng)
        {
            this.mltext_xinneng.text = edStr.Inst.GetStr("ui_widget_system_mltext_XinNeng");
        }
        if (this.mltext_xitongshezhi)
        {
            this.mltext_xitongshezhi.text = edStr.Inst.GetStr("ui_widget_system_mltext_XiTongSheZhi");
        }
        if (this.mltext_xitongshijian)
        {
            this.mltext_xitongshijian.text = edStr.Inst.GetStr("ui_widget_system_mltext_XiTongShiJian");
        }
        if (this.mltext_yinle)
        {
            this.mltext_yinle.text = edStr.Inst.GetStr("ui_widget_system_mltext_YinLe");
        }
        if (this.mltext_yinpinshezhi)
        {
            this.mltext_yinpinshezhi.text = edStr.Inst.GetStr("ui_widget_system_mltext_YinPinSheZhi");
        }
        if (this.mltext_yinxiao)
        {
            this.mltext_yinxiao.text = edStr.Inst.GetStr("ui_widget_system_mltext_YinXiao");
        }
    }

    public void LinkUI()
    {
    }
}
