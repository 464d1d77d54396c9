/*
 * Localizes a prefab's fixed labels on wake. When edStr.Inst exists, Awake writes a looked-up
 * string into each assigned mltext_ label, using keys prefixed uiroot_jinbi_2d_. Buttons, effect
 * objects, panels, sprites, textures and the label_ fields are declared for inspector assignment
 * and are never touched here. Unlike the crusade screen, this class swaps no textures by language,
 * and LinkUI is empty.
 */
using UnityEngine;

public class uiroot_jinbi_2d : MonoBehaviour {
	/// <summary>
	/// These are BoxColliders so that NGUI can hit-test clicks on them; this class only declares
	/// them.
	/// </summary>
	public BoxCollider btn_close;
	public BoxCollider btn_close_rule;
	public BoxCollider btn_damagerank;
	public BoxCollider btn_icon_1;
	public BoxCollider btn_icon_2;
	public BoxCollider btn_icon_3;
	public BoxCollider btn_icon_4;
	public BoxCollider btn_match;
	public BoxCollider btn_modify;
	public BoxCollider btn_quick_match;
	public BoxCollider btn_rule;
	public BoxCollider btn_sdconfirm;
	public BoxCollider but_back;
	public GameObject fx_kuang;
	public GameObject fx_kuang_round1;
	public GameObject fx_kuang01;
	public GameObject fx_shan;
	public GameObject fx_skill_kuang1;
	public GameObject fx_star_1;
	public GameObject obj_icon_1;
	public GameObject obj_icon_2;
	public GameObject pgo_reward_panel;
	public GameObject pgo_rule;
	/// <summary>
	/// Awake writes none of these label_ fields, so their text comes from the prefab unless
	/// something else sets it.
	/// </summary>
	public UILabel label_hint_desc_num;
	public UILabel label_hint_desc2;
	public UILabel label_hint_desc2_num;
	public UILabel label_match_times;
	public UILabel label_mocoming;
	public UILabel label_mocoming1;
	public UILabel label_mocoming2;
	public UILabel label_number_level;
	public UILabel label_number_normal;
	public UILabel label_number_sdexp;
	public UILabel label_number_sdgold;
	public UILabel label_rule_jinbi;
	public UILabel label_rule_jinbi_number;
	public UILabel label_rule_moshi;
	public UILabel label_rule_moshi_number;
	public UILabel label_rule_rank_coin;
	public UILabel label_rule_rank_money;
	public UILabel label_rule_rankitem;
	public UILabel label_rule_title;
	public UILabel label_rule_txt1;
	public UILabel label_sdwave;
	public UILabel label_tip_coinybonus;
	public UILabel label_tip_moneybonus;
	/// <summary>
	/// Only these mltext_ labels are changed by Awake, and each one maps to exactly one key below.
	/// </summary>
	public UILabel mltext_di501mingjiyishang;
	public UILabel mltext_lijisaodang;
	public UILabel mltext_lszgjsbs;
	public UILabel mltext_paixingbang;
	public UILabel mltext_rule_txt3;
	public UILabel mltext_saodang;
	public UILabel mltext_saodang1;
	public UILabel mltext_tiaozhan;
	public UILabel mltext_tiaozhancishu;
	public UILabel mltext_wodeduiwu;
	public UILabel mltext_wodezhanji;
	public UILabel mltext_zhenrong;
	public UISprite sprite_bg;
	public UISprite sprite_bottom;
	public UISprite sprite_image_normal;
	public UISprite sprite_modify;
	public UISprite sprite_rim_normal;
	public UISprite sprite_rule_jinbin;
	public UISprite sprite_star_normal;
	public UISprite sprite_top;
	public UITexture texture_image_normal;
	public UITexture texture_mainbak;

	/// <summary>
	/// Unity calls this once per instance, before Start. If the string table does not exist yet,
	/// every label keeps its authored text, because no other method in this class retries the
	/// lookup.
	/// </summary>
	private void Awake()
	{
		// The check is done once rather than per label because every lookup below goes through
		// edStr.Inst.
		if (edStr.Inst == null)
		{
			return; // early
		}
		// Keys use the uiroot_jinbi_2d_ prefix. For example, mltext_saodang reads
		// uiroot_jinbi_2d_mltext_SaoDang here but uiroot_jinbi_entry_mltext_SaoDang in
		// uiroot_jinbi_entry, so the two classes look up separate string-table entries.
		UILabel mltext_di501mingjiyishang_UILabel = this.mltext_di501mingjiyishang;
		if (mltext_di501mingjiyishang_UILabel != null)
		{
			// The key spells Di501MingJiYiShang with capitals while the field is lower-case, so
			// the key must match the table's spelling exactly.
			mltext_di501mingjiyishang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_Di501MingJiYiShang");
		}
		UILabel mltext_lijisaodang_UILabel = this.mltext_lijisaodang;
		if (mltext_lijisaodang_UILabel != null)
		{
			mltext_lijisaodang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_LiJiSaoDang");
		}
		UILabel mltext_lszgjsbs_UILabel = this.mltext_lszgjsbs;
		if (mltext_lszgjsbs_UILabel != null)
		{
			mltext_lszgjsbs_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_LSZGJSBS");
		}
		UILabel mltext_paixingbang_UILabel = this.mltext_paixingbang;
		if (mltext_paixingbang_UILabel != null)
		{
			mltext_paixingbang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_PaiXingBang");
		}
		UILabel mltext_rule_txt3_UILabel = this.mltext_rule_txt3;
		if (mltext_rule_txt3_UILabel != null)
		{
			mltext_rule_txt3_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_rule_txt3");
		}
		UILabel mltext_saodang_UILabel = this.mltext_saodang;
		if (mltext_saodang_UILabel != null)
		{
			mltext_saodang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_SaoDang");
		}
		// SaoDang and SaoDang1 are distinct keys, one per label; swapping the two fields in the
		// inspector swaps their texts.
		UILabel mltext_saodang1_UILabel = this.mltext_saodang1;
		if (mltext_saodang1_UILabel != null)
		{
			mltext_saodang1_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_SaoDang1");
		}
		UILabel mltext_tiaozhan_UILabel = this.mltext_tiaozhan;
		if (mltext_tiaozhan_UILabel != null)
		{
			mltext_tiaozhan_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_TiaoZhan");
		}
		UILabel mltext_tiaozhancishu_UILabel = this.mltext_tiaozhancishu;
		if (mltext_tiaozhancishu_UILabel != null)
		{
			mltext_tiaozhancishu_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_TiaoZhanCiShu");
		}
		UILabel mltext_wodeduiwu_UILabel = this.mltext_wodeduiwu;
		if (mltext_wodeduiwu_UILabel != null)
		{
			mltext_wodeduiwu_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_WoDeDuiWu");
		}
		UILabel mltext_wodezhanji_UILabel = this.mltext_wodezhanji;
		if (mltext_wodezhanji_UILabel != null)
		{
			mltext_wodezhanji_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_WoDeZhanJi");
		}
		UILabel mltext_zhenrong_UILabel = this.mltext_zhenrong;
		if (mltext_zhenrong_UILabel != null)
		{
			mltext_zhenrong_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_2d_mltext_ZhenRong");
		}
	}

	/// <summary>
	/// Empty body, so calling it has no effect; it matches the LinkUI signature declared by the
	/// other uiroot_ classes in this set.
	/// </summary>
	public void LinkUI()
	{

	}
}
