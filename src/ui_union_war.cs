/*
 * Holds the scene references for one union war screen and fills its fixed-text labels once at
 * load. Every button collider, game object, label and the wrap content for the weekly list is a
 * public field set in the Unity Inspector, not found by code. Awake reads each fixed-text label's
 * string from edStr.Inst by a key literal and writes it into that label's text. No method here
 * reads the other fields. If edStr.Inst is not set when Awake runs, no label is filled, because
 * Unity calls Awake only once per instance.
 */
using UnityEngine;

// DO NOT MODIFY THIS FILE.

public class ui_union_war : MonoBehaviour
{
    // btn (button)
    public BoxCollider btn_addtimes;
    public BoxCollider btn_bossrank;
    public BoxCollider btn_chat;
    public BoxCollider btn_close_ranklist;
    public BoxCollider btn_closeenemylist_panel;
    public BoxCollider btn_event;
    public BoxCollider btn_guard;
    public BoxCollider btn_last_battle;
    public BoxCollider btn_newrank;
    public BoxCollider btn_rank;
    public BoxCollider btn_rule;
    public BoxCollider btn_shop;
    public BoxCollider btn_this_week;
    public BoxCollider but_back;

    // pgo (gameobject)
    public GameObject pgo_bottom;
    public GameObject pgo_buttom;
    public GameObject pgo_ct;
    public GameObject pgo_last_battle_title;
    public GameObject pgo_ranklist;
    public GameObject pgo_reward_scroll_view_lastweek;
    public GameObject pgo_scrollview_thisweek;
    public GameObject pgo_topleft;
    public GameObject pgo_topright;
    /// <summary>
    /// The six numbered rank item objects and the self item are separate fields. Adding a seventh
    /// row needs a new field and its own Inspector assignment.
    /// </summary>
    public GameObject widget_scoreweekrankitem_1;
    public GameObject widget_scoreweekrankitem_2;
    public GameObject widget_scoreweekrankitem_3;
    public GameObject widget_scoreweekrankitem_4;
    public GameObject widget_scoreweekrankitem_5;
    public GameObject widget_scoreweekrankitem_6;
    public GameObject widget_scoreweekrankselfitem;

    // label
    public UILabel label_challangetimes;
    public UILabel label_mark_thisweek;
    public UILabel label_myfightpoint;
    public UILabel label_plusnotice;
    public UILabel label_recover;
    public UILabel label_time_count;

    // mltext
    public UILabel mltext_benzhoupaiming;
    public UILabel mltext_bosspaixing;
    public UILabel mltext_dengji;
    public UILabel mltext_gonghui;
    public UILabel mltext_gonghuizhanpaixing;
    public UILabel mltext_gongjicishu;
    public UILabel mltext_houhuifu1dian;
    public UILabel mltext_jishabang;
    public UILabel mltext_paiming;
    public UILabel mltext_paixing;
    public UILabel mltext_paixingbang;
    public UILabel mltext_shangcipaiming;
    public UILabel mltext_shangdian;
    public UILabel mltext_shengyushijian;
    public UILabel mltext_shijian;
    public UILabel mltext_zhanli;
    public UILabel mltext_zhenrong;

    // res

    // txt

    // img

    // scroll_view
    public UIWrapContent wrap_weeklist_item;

    // model

    // -- mltext 変数 --

    void Awake()
    {
        // Without the string source, every label keeps the text it was given in the prefab, and
        // none of the checks below run.
        if (edStr.Inst == null) {
            // Returning here is the only early exit. Past this point each label is handled on its
            // own.
            return;
        }

        // mltext
        if (mltext_benzhoupaiming) {
			// The implicit bool test of a Unity object is false both for an unassigned field and
			// for a destroyed component. So a label missing from this prefab is skipped. For
			// example, an unassigned mltext_dengji costs no lookup, while the labels after it are
			// still filled.
			mltext_benzhoupaiming.text = edStr.Inst.GetStr("ui_union_war_mltext_BenZhouPaiMing");
        }
        // mltext
        if (mltext_bosspaixing) {
			mltext_bosspaixing.text = edStr.Inst.GetStr("ui_union_war_mltext_BOSSPaiXing");
        }
        // mltext
        if (mltext_dengji) {
			mltext_dengji.text = edStr.Inst.GetStr("ui_union_war_mltext_DengJi");
        }
        // mltext
        if (mltext_gonghui) {
			mltext_gonghui.text = edStr.Inst.GetStr("ui_union_war_mltext_GongHui");
        }
        // mltext
        if (mltext_gonghuizhanpaixing) {
			mltext_gonghuizhanpaixing.text = edStr.Inst.GetStr("ui_union_war_mltext_GongHuiZhanPaiXing");
        }
        // mltext
        if (mltext_gongjicishu) {
			mltext_gongjicishu.text = edStr.Inst.GetStr("ui_union_war_mltext_GongJiCiShu");
        }
        // mltext
        if (mltext_houhuifu1dian) {
			mltext_houhuifu1dian.text = edStr.Inst.GetStr("ui_union_war_mltext_HouHuiFu1Dian");
        }
        // mltext
        if (mltext_jishabang) {
			mltext_jishabang.text = edStr.Inst.GetStr("ui_union_war_mltext_JiShaBang");
        }
        // mltext
        if (mltext_paiming) {
			mltext_paiming.text = edStr.Inst.GetStr("ui_union_war_mltext_PaiMing");
        }
        // mltext
        if (mltext_paixing) {
			mltext_paixing.text = edStr.Inst.GetStr("ui_union_war_mltext_PaiXing");
        }
        // mltext
        if (mltext_paixingbang) {
			mltext_paixingbang.text = edStr.Inst.GetStr("ui_union_war_mltext_PaiXingBang");
        }
        // mltext
        if (mltext_shangcipaiming) {
			mltext_shangcipaiming.text = edStr.Inst.GetStr("ui_union_war_mltext_ShangCiPaiMing");
        }
        // mltext
        if (mltext_shangdian) {
			mltext_shangdian.text = edStr.Inst.GetStr("ui_union_war_mltext_ShangDian");
        }
        // mltext
        if (mltext_shengyushijian) {
			mltext_shengyushijian.text = edStr.Inst.GetStr("ui_union_war_mltext_ShengYuShiJian");
        }
        // mltext
        if (mltext_shijian) {
			// Each key suffix is written by hand and does not always follow the field's casing, as
			// with Shijian here. A key cannot be rebuilt from the field name, so edit the literal
			// and the string entry together.
			mltext_shijian.text = edStr.Inst.GetStr("ui_union_war_mltext_Shijian");
        }
        // mltext
        if (mltext_zhanli) {
			mltext_zhanli.text = edStr.Inst.GetStr("ui_union_war_mltext_ZhanLi");
        }
        // mltext
        if (mltext_zhenrong) {
			mltext_zhenrong.text = edStr.Inst.GetStr("ui_union_war_mltext_ZhenRong");
        }
    }

    /// <summary>
    /// Takes no arguments and changes no state, and Awake does not call it.
    /// </summary>
    public void LinkUI()
    {
    }
}
