/*
 * Localizes a crusade screen's prefab when Unity wakes it. Awake checks once that the edStr string
 * table exists, writes a looked-up string into every assigned mltext_ label, then finds seven
 * reward-screen textures by hierarchy path and swaps in language-specific images. The only shared
 * dependency is edStr.Inst, so the string table must be created before this object is instantiated
 * or activated; otherwise the prefab keeps its authored text and images. Most other public fields
 * are inspector-assigned references that this class only declares, and LinkUI has an empty body.
 */
using UnityEngine;

/// <summary>
/// Every public field is set by assigning a scene object in the inspector. A label field left empty
/// stays null, and Awake skips it without affecting the others.
/// </summary>
public class uiroot_crusade : MonoBehaviour {
	/// <summary>
	/// The buttons are BoxColliders because NGUI hit-tests clicks against colliders, so each
	/// collider must sit on the object meant to receive the press. Nothing in this class reads
	/// them.
	/// </summary>
	public BoxCollider btn_attack;
	public BoxCollider btn_buff;
	public BoxCollider btn_close;
	public BoxCollider btn_f5;
	public BoxCollider btn_hero;
	public BoxCollider btn_home;
	public BoxCollider btn_leave;
	public BoxCollider btn_lineup;
	public BoxCollider btn_march;
	public BoxCollider btn_ok;
	public BoxCollider btn_pass;
	public BoxCollider btn_restart;
	public BoxCollider btn_rule;
	public BoxCollider btn_treasure;
	public BoxCollider button_back;
	public GameObject obj_2d_root;
	public GameObject obj_3d_root;
	public GameObject obj_buff_tip;
	public GameObject obj_clear;
	public GameObject obj_diff_select;
	public GameObject obj_hint_home;
	public GameObject obj_panel_enemy;
	public GameObject obj_panel_lineup;
	public GameObject obj_panel_main;
	public GameObject obj_panel_march;
	public GameObject obj_panel_treasure;
	public GameObject obj_panel_warning;
	public GameObject obj_panel_yasukuni;
	public GameObject obj_shop;
	public GameObject obj_shop_item_1;
	public GameObject obj_shop_item_2;
	public GameObject obj_shop_item_3;
	public GameObject pgo_diff_pivot;
	public GameObject pgo_map;
	public GameObject pgo_march_pivot;
	public GameObject widget_altar_0;
	public GameObject widget_altar_1;
	public GameObject widget_altar_2;
	public GameObject widget_crusadediff_1;
	/// <summary>
	/// Awake never writes the label_ fields, so they show the text authored in the prefab until
	/// something else assigns it.
	/// </summary>
	public UILabel label_astaroth;
	public UILabel label_buff_tip;
	public UILabel label_challenge_coint;
	public UILabel label_darkl_lyra;
	public UILabel label_f5_time;
	public UILabel label_gem;
	public UILabel label_gold;
	public UILabel label_intro;
	public UILabel label_level;
	public UILabel label_march;
	public UILabel label_name;
	public UILabel label_nandu;
	public UILabel label_nomoney;
	public UILabel label_oblivion;
	public UILabel label_power;
	public UILabel label_power_point;
	public UILabel label_shop_name;
	public UILabel label_sweep;
	public UILabel label_sweep_num;
	public UILabel label_sweep_ticket;
	public UILabel label_wavecount;
	/// <summary>
	/// These mltext_ labels are the ones Awake localizes. Each key is the prefix
	/// uiroot_crusade_mltext_ plus a suffix whose casing does not always match the field:
	/// mltext_luguo reads uiroot_crusade_mltext_LuGuo, while mltext_palace reads
	/// uiroot_crusade_mltext_palace.
	/// </summary>
	public UILabel mltext_altar_found;
	public UILabel mltext_bravely_name;
	public UILabel mltext_challenge_enemy;
	public UILabel mltext_dianjipingmujixu;
	public UILabel mltext_exchange_reward;
	public UILabel mltext_fight_point;
	public UILabel mltext_line_up;
	public UILabel mltext_luguo;
	public UILabel mltext_mrlc3dzd;
	public UILabel mltext_palace;
	public UILabel mltext_pass;
	public UILabel mltext_queren;
	public UILabel mltext_refresh_enemy;
	public UILabel mltext_restart_crusade;
	public UILabel mltext_shop_selif;
	public UILabel mltext_shop_warning;
	public UILabel mltext_treasure_box_found;
	public UILabel mltext_twelvepalace;
	public UILabel mltext_twelvepalace1;
	public UILabel mltext_twenty;
	public UILabel mltext_wave_count;
	public UILabel mltext_wodezhenrong;
	public UILabel mltext_yizhenwang;
	public UILabel mltext_yizhenwang1;
	public UILabel mltext_yizhenwang2;
	public UILabel mltext_yizhenwang3;
	public UILabel mltext_yizhenwang4;
	public UILabel mltext_yizhenwang5;
	public UILabel mltext_yizhenwang6;
	public UILabel mltext_yizhenwang7;
	public UILabel mltext_yizhenwang8;
	public UILabel mltext_yizhenwang9;
	public UILabel mltext_zhucheng;
	public UISprite sprite_arrow;
	public UISprite sprite_arrow_down;
	public UISprite sprite_bg;
	public UISprite sprite_died;
	public UISprite sprite_gem;
	public UISprite sprite_shop;
	public UITexture texture_1;
	public UITexture texture_2;
	public UITexture texture_3;
	public UITexture texture_4;
	public UITexture texture_buff;
	public UITexture texture_nandu;
	public UITexture texture_swap_0;
	public UITexture texture_swap_1;
	public UITexture texture_sweep;
	/// <summary>
	/// Awake reassigns all seven of these fields through transform.Find, so any inspector value is
	/// replaced once the string table exists. When the string table is missing, Awake returns
	/// before that point and the inspector values remain.
	/// </summary>
	public UITexture uistatus_dl_clr_lblnth0;
	public UITexture uistatus_dl_clr_c1;
	public UITexture uistatus_dl_clr_l2;
	public UITexture uistatus_dl_clr_e3;
	public UITexture uistatus_dl_clr_a4;
	public UITexture uistatus_dl_clr_r5;
	public UITexture gongxitongguan6;

	/// <summary>
	/// Unity calls this once per instance, before Start. Labels are filled first and textures
	/// second, and both steps sit behind the single edStr.Inst check at the top.
	/// </summary>
	private void Awake()
	{
		// Returning here also skips the texture swaps further down, even though those swaps never
		// use edStr; without the string table, the reward textures stay as the prefab authored
		// them.
		if (edStr.Inst == null)
		{
			return; // early
		}
		UILabel mltext_altar_found_UILabel = this.mltext_altar_found;
		// Each label is copied to a local and null-checked, so a prefab that leaves any label
		// unassigned still gets the rest of the pass.
		if (mltext_altar_found_UILabel != null)
		{
			mltext_altar_found_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_altar_found");
		}
		UILabel mltext_bravely_name_UILabel = this.mltext_bravely_name;
		if (mltext_bravely_name_UILabel != null)
		{
			mltext_bravely_name_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_bravely_name");
		}
		UILabel mltext_challenge_enemy_UILabel = this.mltext_challenge_enemy;
		if (mltext_challenge_enemy_UILabel != null)
		{
			mltext_challenge_enemy_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_challenge_enemy");
		}
		UILabel mltext_dianjipingmujixu_UILabel = this.mltext_dianjipingmujixu;
		if (mltext_dianjipingmujixu_UILabel != null)
		{
			// The key is spelled DianJiPingMuJiXu in mixed case while the field is lower-case, so
			// keys must be copied exactly from the string table rather than derived from field
			// names.
			mltext_dianjipingmujixu_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_DianJiPingMuJiXu");
		}
		UILabel mltext_exchange_reward_UILabel = this.mltext_exchange_reward;
		if (mltext_exchange_reward_UILabel != null)
		{
			mltext_exchange_reward_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_exchange_reward");
		}
		UILabel mltext_fight_point_UILabel = this.mltext_fight_point;
		if (mltext_fight_point_UILabel != null)
		{
			mltext_fight_point_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_fight_point");
		}
		UILabel mltext_line_up_UILabel = this.mltext_line_up;
		if (mltext_line_up_UILabel != null)
		{
			mltext_line_up_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_line_up");
		}
		UILabel mltext_luguo_UILabel = this.mltext_luguo;
		if (mltext_luguo_UILabel != null)
		{
			mltext_luguo_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_LuGuo");
		}
		UILabel mltext_mrlc3dzd_UILabel = this.mltext_mrlc3dzd;
		if (mltext_mrlc3dzd_UILabel != null)
		{
			mltext_mrlc3dzd_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_MRLC3DZD");
		}
		UILabel mltext_palace_UILabel = this.mltext_palace;
		if (mltext_palace_UILabel != null)
		{
			mltext_palace_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_palace");
		}
		UILabel mltext_pass_UILabel = this.mltext_pass;
		if (mltext_pass_UILabel != null)
		{
			mltext_pass_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_pass");
		}
		UILabel mltext_queren_UILabel = this.mltext_queren;
		if (mltext_queren_UILabel != null)
		{
			mltext_queren_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_QueRen");
		}
		UILabel mltext_refresh_enemy_UILabel = this.mltext_refresh_enemy;
		if (mltext_refresh_enemy_UILabel != null)
		{
			mltext_refresh_enemy_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_refresh_enemy");
		}
		UILabel mltext_restart_crusade_UILabel = this.mltext_restart_crusade;
		if (mltext_restart_crusade_UILabel != null)
		{
			mltext_restart_crusade_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_restart_crusade");
		}
		UILabel mltext_shop_selif_UILabel = this.mltext_shop_selif;
		if (mltext_shop_selif_UILabel != null)
		{
			mltext_shop_selif_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_shop_selif");
		}
		UILabel mltext_shop_warning_UILabel = this.mltext_shop_warning;
		if (mltext_shop_warning_UILabel != null)
		{
			mltext_shop_warning_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_shop_warning");
		}
		UILabel mltext_treasure_box_found_UILabel = this.mltext_treasure_box_found;
		if (mltext_treasure_box_found_UILabel != null)
		{
			mltext_treasure_box_found_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_treasure_box_found");
		}
		UILabel mltext_twelvepalace_UILabel = this.mltext_twelvepalace;
		if (mltext_twelvepalace_UILabel != null)
		{
			mltext_twelvepalace_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_twelvepalace");
		}
		UILabel mltext_twelvepalace1_UILabel = this.mltext_twelvepalace1;
		if (mltext_twelvepalace1_UILabel != null)
		{
			mltext_twelvepalace1_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_twelvepalace1");
		}
		UILabel mltext_twenty_UILabel = this.mltext_twenty;
		if (mltext_twenty_UILabel != null)
		{
			mltext_twenty_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_twenty");
		}
		UILabel mltext_wave_count_UILabel = this.mltext_wave_count;
		if (mltext_wave_count_UILabel != null)
		{
			mltext_wave_count_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_wave_count");
		}
		UILabel mltext_wodezhenrong_UILabel = this.mltext_wodezhenrong;
		if (mltext_wodezhenrong_UILabel != null)
		{
			mltext_wodezhenrong_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_WoDeZhenRong");
		}
		// The unsuffixed key and the keys ending 1 through 9 are ten separate string-table
		// entries, one per label; renumbering a field does not change which key it reads.
		UILabel mltext_yizhenwang_UILabel = this.mltext_yizhenwang;
		if (mltext_yizhenwang_UILabel != null)
		{
			mltext_yizhenwang_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang");
		}
		UILabel mltext_yizhenwang1_UILabel = this.mltext_yizhenwang1;
		if (mltext_yizhenwang1_UILabel != null)
		{
			mltext_yizhenwang1_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang1");
		}
		UILabel mltext_yizhenwang2_UILabel = this.mltext_yizhenwang2;
		if (mltext_yizhenwang2_UILabel != null)
		{
			mltext_yizhenwang2_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang2");
		}
		UILabel mltext_yizhenwang3_UILabel = this.mltext_yizhenwang3;
		if (mltext_yizhenwang3_UILabel != null)
		{
			mltext_yizhenwang3_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang3");
		}
		UILabel mltext_yizhenwang4_UILabel = this.mltext_yizhenwang4;
		if (mltext_yizhenwang4_UILabel != null)
		{
			mltext_yizhenwang4_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang4");
		}
		UILabel mltext_yizhenwang5_UILabel = this.mltext_yizhenwang5;
		if (mltext_yizhenwang5_UILabel != null)
		{
			mltext_yizhenwang5_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang5");
		}
		UILabel mltext_yizhenwang6_UILabel = this.mltext_yizhenwang6;
		if (mltext_yizhenwang6_UILabel != null)
		{
			mltext_yizhenwang6_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang6");
		}
		UILabel mltext_yizhenwang7_UILabel = this.mltext_yizhenwang7;
		if (mltext_yizhenwang7_UILabel != null)
		{
			mltext_yizhenwang7_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang7");
		}
		UILabel mltext_yizhenwang8_UILabel = this.mltext_yizhenwang8;
		if (mltext_yizhenwang8_UILabel != null)
		{
			mltext_yizhenwang8_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang8");
		}
		UILabel mltext_yizhenwang9_UILabel = this.mltext_yizhenwang9;
		if (mltext_yizhenwang9_UILabel != null)
		{
			mltext_yizhenwang9_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_YiZhenWang9");
		}
		UILabel mltext_zhucheng_UILabel = this.mltext_zhucheng;
		if (mltext_zhucheng_UILabel != null)
		{
			mltext_zhucheng_UILabel.text = edStr.Inst.GetStr("uiroot_crusade_mltext_ZhuCheng");
		}
		// Find walks the slash-separated path down from this object's transform, and every step
		// must match the child names exactly; renaming obj_clear, ui_rewardShow or win breaks the
		// lookup. The found UITexture overwrites this field.
		this.uistatus_dl_clr_lblnth0 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_all").GetComponent<UITexture>();
		// For ja and sc the condition is false and the texture authored in the prefab is kept. For
		// en the inner test is false, so the _en asset is loaded. For any other language the
		// unsuffixed asset is loaded.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		// Resources.Load resolves the path, without an extension, under a Resources folder. A path
		// with no asset returns null, which would leave the texture empty.
		this.uistatus_dl_clr_lblnth0.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_lblnth")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_lblnth_en");
		}
		// This and the next four blocks repeat the same find-then-swap pattern for the children
		// lbrnth_c, lbrnth_l, lbrnth_e, lbrnth_a and lbrnth_r. Each block loads the asset whose
		// last letter matches its child's, with _en added for English.
		this.uistatus_dl_clr_c1 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_c").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.uistatus_dl_clr_c1.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_c")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_c_en");
		}
		this.uistatus_dl_clr_l2 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_l").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.uistatus_dl_clr_l2.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_l")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_l_en");
		}
		// Config.Get() is called again in each condition, so the language is read fresh for every
		// texture rather than cached once for the whole pass.
		this.uistatus_dl_clr_e3 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_e").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.uistatus_dl_clr_e3.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_e")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_e_en");
		}
		this.uistatus_dl_clr_a4 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_a").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.uistatus_dl_clr_a4.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_a")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_a_en");
		}
		// Adding another letter texture means a new field, a new child under win, and both the
		// base and _en assets in main_language.
		this.uistatus_dl_clr_r5 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_r").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.uistatus_dl_clr_r5.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/uistatus_dl_clr_r")
		    : Resources.Load<Texture>("main_language/uistatus_dl_clr_r_en");
		}
		// Unlike the six textures above, this child sits directly under panel_item rather than
		// under win, so its path is one level shorter; moving it into win would require changing
		// this path.
		this.gongxitongguan6 = this.transform.Find("obj_3d_root/Camera/obj_clear/ui_rewardShow/MainObj/panel_item/Texture_2").GetComponent<UITexture>();
        // The same language rule applies here: ja and sc keep the prefab texture, en gets
        // gongxitongguan_en, and every other language gets the unsuffixed asset.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		this.gongxitongguan6.mainTexture = Config.Get().Language != LanguageType.en
		    ? Resources.Load<Texture>("main_language/gongxitongguan")
		    : Resources.Load<Texture>("main_language/gongxitongguan_en");
        }
    }

    /// <summary>
    /// Empty body, so calling it changes nothing; in this class, fields are linked only through
    /// inspector assignment and the Find calls in Awake.
    /// </summary>
    public void LinkUI()
    {

    }
}
