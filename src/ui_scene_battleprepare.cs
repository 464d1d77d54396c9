/*
 * Keeps the battle preparation screen's buttons, toggles, labels, sprites and textures as public
 * fields, and localizes its eight fixed labels when the component wakes. The other members, such
 * as the power, damage and level labels, are not touched in this class. Awake needs edStr.Inst to
 * exist; if it is null, Awake returns at once and no label text is replaced.
 */
using UnityEngine;

public class ui_scene_battleprepare : MonoBehaviour
{
    //public
    public BoxCollider btn_formation;
    public BoxCollider but_back;
    public BoxCollider button_change;
    public BoxCollider button_fight;
    public BoxCollider button_next;
    public BoxCollider button_pre;
    public Gadget gadget_icon;
    public GameObject fx_label_power;
    public GameObject pgo_guide_formation;
    public UILabel label_damage;
    public UILabel label_fight;
    public UILabel label_number_level;
    public UILabel label_number_normal;
    public UILabel label_power;
    public UILabel label_prefix;
    public UILabel label_prepare_title;
    public UILabel label_teamlevel;
    public UILabel label_titlename;
    public UILabel label_zhujiang;
    public UILabel mltext_fashu;
    public UILabel mltext_fuzhu;
    public UILabel mltext_jingji;
    public UILabel mltext_quanbu;
    public UILabel mltext_roudun;
    public UILabel mltext_tuanduizhanli;
    public UILabel mltext_wuli;
    public UILabel mltext_zhenxingshezhi;
    public UISprite sprite_empty;
    public UISprite sprite_image_normal;
    public UISprite sprite_rim_normal;
    public UISprite sprite_star_normal;
    public UISprite sprite_vocation;
    public UISprite sprite_zhujiang;
    public UITexture texture_image_normal;
    public UIToggle toggle_hero;
    public UIToggle toggle_magic;
    public UIToggle toggle_phsic;
    public UIToggle toggle_roudun;
    public UIToggle toggle_supply;

    /// <summary>
    /// Empty, so calling it neither links nor checks any field.
    /// </summary>
    public void LinkUI()
    {
    }

    //user function
    void Awake()
    {
		// will not be executed if language is not loaded
		if(edStr.Inst == null) return;
		
        // Keys are passed to GetStr exactly as written, including mixed-case suffixes such as
        // FaShu, so they have to match the string table's keys. The null test on each field lets a
        // prefab leave any of these labels unassigned.
        if (this.mltext_fashu) { this.mltext_fashu.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_FaShu"); }
        if (this.mltext_fuzhu) { this.mltext_fuzhu.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_FuZhu"); }
        if (this.mltext_jingji) { this.mltext_jingji.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_JingJi"); }
        if (this.mltext_quanbu) { this.mltext_quanbu.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_QuanBu"); }
        if (this.mltext_roudun) { this.mltext_roudun.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_RouDun"); }
        if (this.mltext_tuanduizhanli) { this.mltext_tuanduizhanli.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_TuanDuiZhanLi"); }
        if (this.mltext_wuli) { this.mltext_wuli.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_WuLi"); }
        if (this.mltext_zhenxingshezhi) { this.mltext_zhenxingshezhi.text = edStr.Inst.GetStr("ui_scene_battleprepare_mltext_ZhenXingSheZhi"); }
    }
}
