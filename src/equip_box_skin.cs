/*
 * Holds the inspector references for an equipment panel and, on Awake, fills its fixed-text labels
 * from edStr string lookups. Only the eleven mltext_ labels are written here. Every other field
 * stays as assigned in the inspector, and LinkUI is empty.
 */
using UnityEngine;

public class equip_box_skin : MonoBehaviour {
	public BoxCollider btn_attr_detal;
	public BoxCollider btn_cancel;
	public BoxCollider btn_growth;
	public BoxCollider btn_prop;
	public BoxCollider btn_skin;
	public BoxCollider btn_upgrade;
	public BoxCollider button_add_exp;
	public BoxCollider button_one_key_dress;
	public BoxCollider button_one_key_upgrade;
	/// <summary>
	/// These are effect objects; this class never activates or moves them.
	/// </summary>
	public GameObject fx_effect;
	public GameObject fx_equip;
	public GameObject fx_icon_shua_yellow;
	public GameObject fx_icon_wash_orange;
	public GameObject fx_level_shan0;
	public GameObject fx_level_star1;
	public GameObject fx_level_star2;
	public GameObject fx_level_star3;
	public GameObject fx_upgradehammer;
	public GameObject pgo_growth_tip;
	public GameObject pgo_hero_item;
	public GameObject pgo_item_icon;
	/// <summary>
	/// The six slot objects and sixteen widget_prop_item objects are separate fields; nothing in
	/// this class indexes them.
	/// </summary>
	public GameObject pgo_slot_1;
	public GameObject pgo_slot_2;
	public GameObject pgo_slot_3;
	public GameObject pgo_slot_4;
	public GameObject pgo_slot_5;
	public GameObject pgo_slot_6;
	public GameObject pgo_slots_label_end_pos;
	public GameObject widget_prop_item_01;
	public GameObject widget_prop_item_02;
	public GameObject widget_prop_item_03;
	public GameObject widget_prop_item_04;
	public GameObject widget_prop_item_05;
	public GameObject widget_prop_item_06;
	public GameObject widget_prop_item_07;
	public GameObject widget_prop_item_08;
	public GameObject widget_prop_item_09;
	public GameObject widget_prop_item_10;
	public GameObject widget_prop_item_11;
	public GameObject widget_prop_item_12;
	public GameObject widget_prop_item_13;
	public GameObject widget_prop_item_14;
	public GameObject widget_prop_item_15;
	public GameObject widget_prop_item_16;
	/// <summary>
	/// The plain label_ fields are not localized by Awake, unlike the mltext_ group.
	/// </summary>
	public UILabel label_card_intro;
	public UILabel label_exp;
	public UILabel label_fightpoint_down;
	public UILabel label_fightpoint_up;
	public UILabel label_fuzhong;
	public UILabel label_fuzhong_intro;
	public UILabel label_growth;
	public UILabel label_growth_tip;
	public UILabel label_hero_name;
	public UILabel label_level_info;
	public UILabel label_num;
	public UILabel label_one_key;
	public UILabel label_prefix;
	public UILabel label_skin;
	public UILabel label_vocation_des;
	public UILabel label_vocation_name;
	public UILabel mltext_chengchangshuxing;
	public UILabel mltext_cijishuxing;
	public UILabel mltext_label_level_intro;
	public UILabel mltext_label_white_bold;
	public UILabel mltext_label_yellow_bold;
	public UILabel mltext_queding;
	public UILabel mltext_quxiao;
	public UILabel mltext_xydygyxs;
	public UILabel mltext_yijianqianghua;
	public UILabel mltext_yingxiongyuanfen;
	public UILabel mltext_yjqhxh;
	public UISlider slider_bar_exp;
	public UISprite sprite_hint_addexp;
	public UISprite sprite_skin_hint;
	public UITexture texture_skin_icon;

	/// <summary>
	/// Unity calls this once when the object is created, before any Start method runs, so the
	/// labels are localized before that point.
	/// </summary>
	void Awake()
	{
		// Without an edStr instance every label keeps the text saved in the prefab.
		if (null == edStr.Inst)
			return;

        // Each assignment is guarded because an unassigned or destroyed UnityEngine.Object tests
        // false, so a label removed from the prefab is skipped rather than throwing. Keys are the
        // class name, then _mltext_, then a suffix whose casing can differ from the field name,
        // e.g. ChengChangShuXing for mltext_chengchangshuxing. Look keys up exactly as written.
        if (mltext_chengchangshuxing)
            mltext_chengchangshuxing.text = edStr.Inst.GetStr("equip_box_skin_mltext_ChengChangShuXing");

        if (mltext_cijishuxing)
            mltext_cijishuxing.text = edStr.Inst.GetStr("equip_box_skin_mltext_CiJiShuXing");

        if (mltext_label_level_intro)
            mltext_label_level_intro.text = edStr.Inst.GetStr("equip_box_skin_mltext_label_level_intro");

        if (mltext_label_white_bold)
            mltext_label_white_bold.text = edStr.Inst.GetStr("equip_box_skin_mltext_label_white_bold");

        if (mltext_label_yellow_bold)
            mltext_label_yellow_bold.text = edStr.Inst.GetStr("equip_box_skin_mltext_label_yellow_bold");

        if (mltext_queding)
            mltext_queding.text = edStr.Inst.GetStr("equip_box_skin_mltext_QueDing");

        if (mltext_quxiao)
            mltext_quxiao.text = edStr.Inst.GetStr("equip_box_skin_mltext_QuXiao");

        if (mltext_xydygyxs)
            mltext_xydygyxs.text = edStr.Inst.GetStr("equip_box_skin_mltext_XYDYGYXS");

        if (mltext_yijianqianghua)
            mltext_yijianqianghua.text = edStr.Inst.GetStr("equip_box_skin_mltext_YiJianQiangHua");

        if (mltext_yingxiongyuanfen)
            mltext_yingxiongyuanfen.text = edStr.Inst.GetStr("equip_box_skin_mltext_YingXiongYuanFen");

        if (mltext_yjqhxh)
            mltext_yjqhxh.text = edStr.Inst.GetStr("equip_box_skin_mltext_YJQHXH");
	}

	/// <summary>
	/// Empty; field references come from the inspector, not from this method.
	/// </summary>
	public void LinkUI() {}
}
