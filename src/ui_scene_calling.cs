/*
 * Gathers the summon screen's buttons, help and lineup windows, currency labels and frames as
 * public fields, and on Awake writes localized text into its ten fixed labels. Awake returns early
 * when edStr.Inst is null, leaving those labels unchanged, and skips any label field that is not
 * assigned. The currency, rate and name labels are not set anywhere in this class.
 */
using UnityEngine;

public class ui_scene_calling : MonoBehaviour
{
    //public
    public BoxCollider btn_add_diamond;
    public BoxCollider btn_add_money;
    public BoxCollider btn_arms;
    public BoxCollider btn_back;
    public BoxCollider btn_cheer;
    public BoxCollider btn_close_help;
    public BoxCollider btn_collabo;
    public BoxCollider btn_free;
    public BoxCollider btn_open_help;
    public BoxCollider btn_special;
    public BoxCollider btn_stone_exchange;
    public BoxCollider btn_tab_base;
    public BoxCollider button_close_lineup;
    public Gadget gadget_icon;
    public GameObject pgo_helpwindow;
    public GameObject pgo_lineupwindow;
    public GameObject pgo_linupinfo;
    public UILabel label_crystal;
    public UILabel label_gold;
    public UILabel label_name_lineup;
    public UILabel label_parcent;
    public UILabel label_rate;
    public UILabel label_soul;
    public UILabel label_stone_num;
    public UILabel mltext_exchange;
    public UILabel mltext_gachahelp;
    public UILabel mltext_gachatitle;
    public UILabel mltext_guidelinehelp;
    public UILabel mltext_guidelinetitle;
    public UILabel mltext_herotitle;
    public UILabel mltext_lineuptitle;
    public UILabel mltext_nametitle;
    public UILabel mltext_ratetitle;
    public UILabel mltext_summon;
    public UISprite sprite_bak;
    public UISprite sprite_frame;
    public UISprite sprite_frame_r;

    /// <summary>
    /// Empty body, so it does nothing when called.
    /// </summary>
    public void LinkUI()
    {
    }

    //user function
    void Awake()
    {
		// will not be executed if language is not loaded
		if(edStr.Inst == null) return;
		
        // Each lookup runs once per component instance, when Unity first wakes it. Nothing in this
        // class updates these texts afterwards, so they stay as fetched here.
        if (this.mltext_exchange) { this.mltext_exchange.text = edStr.Inst.GetStr("ui_scene_calling_mltext_exchange"); }
        // Keys keep camel-case suffixes such as gachaHelp and are passed to GetStr exactly as
        // written, so they must match the string table's entries.
        if (this.mltext_gachahelp) { this.mltext_gachahelp.text = edStr.Inst.GetStr("ui_scene_calling_mltext_gachaHelp"); }
        if (this.mltext_gachatitle) { this.mltext_gachatitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_gachaTitle"); }
        if (this.mltext_guidelinehelp) { this.mltext_guidelinehelp.text = edStr.Inst.GetStr("ui_scene_calling_mltext_guidelineHelp"); }
        if (this.mltext_guidelinetitle) { this.mltext_guidelinetitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_guidelineTitle"); }
        if (this.mltext_herotitle) { this.mltext_herotitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_heroTitle"); }
        if (this.mltext_lineuptitle) { this.mltext_lineuptitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_lineupTitle"); }
        if (this.mltext_nametitle) { this.mltext_nametitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_nameTitle"); }
        if (this.mltext_ratetitle) { this.mltext_ratetitle.text = edStr.Inst.GetStr("ui_scene_calling_mltext_rateTitle"); }
        if (this.mltext_summon) { this.mltext_summon.text = edStr.Inst.GetStr("ui_scene_calling_mltext_summon"); }
    }
}
