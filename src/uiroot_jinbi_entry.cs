/*
 * Localizes a prefab's fixed labels on wake, using keys prefixed uiroot_jinbi_entry_. Awake
 * returns at once when edStr.Inst is null; otherwise each assigned mltext_ label receives the
 * string for its key, and unassigned labels are skipped. Many field names match uiroot_jinbi_2d,
 * but the prefixes differ, so the same label name looks up a separate entry in each class. The
 * remaining fields, including the *_double labels and sprites, btn_icon_5 and pgo_pivot that
 * uiroot_jinbi_2d lacks, are only declared for inspector assignment, and LinkUI is empty.
 */
using UnityEngine;

public class uiroot_jinbi_entry : MonoBehaviour {
	/// <summary>
	/// NGUI hit-tests clicks against these BoxColliders, so each must sit on the object that should
	/// receive the press; this class never reads them.
	/// </summary>
	public BoxCollider btn_close;
	public BoxCollider btn_close_rule;
	public BoxCollider btn_damagerank;
	public BoxCollider btn_icon_1;
	public BoxCollider btn_icon_2;
	public BoxCollider btn_icon_3;
	public BoxCollider btn_icon_4;
	public BoxCollider btn_icon_5;
	public BoxCollider btn_match;
	public BoxCollider btn_modify;
	public BoxCollider btn_quick_match;
	public BoxCollider btn_rule;
	public BoxCollider btn_sdconfirm;
	public BoxCollider but_back;
	public GameObject obj_icon_1;
	public GameObject obj_icon_2;
	public GameObject pgo_pivot;
	public GameObject pgo_reward_panel;
	public GameObject pgo_rule;
	/// <summary>
	/// Awake writes none of the label_ fields, including the *_double ones, so their text comes
	/// from the prefab unless something else assigns it.
	/// </summary>
	public UILabel label_bravely;
	public UILabel label_coiny_double;
	public UILabel label_currank;
	public UILabel label_hero_message;
	public UILabel label_hint_desc_num;
	public UILabel label_hint_desc2;
	public UILabel label_hint_desc2_num;
	public UILabel label_kai;
	public UILabel label_match_times;
	public UILabel label_mocoming1;
	public UILabel label_money_double;
	public UILabel label_number_sdexp;
	public UILabel label_number_sdgold;
	public UILabel label_oblivion;
	public UILabel label_panel_rank;
	public UILabel label_ranking_i;
	public UILabel label_rule_jinbi;
	public UILabel label_rule_jinbi_number;
	public UILabel label_rule_moshi;
	public UILabel label_rule_moshi_number;
	public UILabel label_rule_rank_coin;
	public UILabel label_rule_rank_money;
	public UILabel label_rule_rankitem;
	public UILabel label_rule_title;
	public UILabel label_rule_txt1;
	public UILabel label_sdexp_double;
	public UILabel label_sdgold_double;
	public UILabel label_sdwave;
	public UILabel label_tip_coinybonus;
	public UILabel label_tip_moneybonus;
	public UILabel label_tips;
	/// <summary>
	/// These mltext_ labels are the only fields Awake changes.
	/// </summary>
	public UILabel mltext_bohuodejiangli;
	public UILabel mltext_jinbibattle;
	public UILabel mltext_jinbibattle1;
	public UILabel mltext_lijisaodang;
	public UILabel mltext_lszgjsbs;
	public UILabel mltext_paixingbang;
	public UILabel mltext_rank;
	public UILabel mltext_rule_txt3;
	public UILabel mltext_saodang;
	public UILabel mltext_saodang1;
	public UILabel mltext_shaguaidao;
	public UILabel mltext_tiaozhan;
	public UILabel mltext_tiaozhancishu;
	public UILabel mltext_wodeduiwu;
	public UILabel mltext_wodezhanji;
	public UILabel mltext_zhenrong;
	public UISprite sprite_bg;
	public UISprite sprite_bottom;
	public UISprite sprite_coiny_double;
	public UISprite sprite_image_normal;
	public UISprite sprite_modify;
	public UISprite sprite_money_double;
	public UISprite sprite_rim_normal;
	public UISprite sprite_rule_jinbin;
	public UISprite sprite_sdexp_double;
	public UISprite sprite_sdgold_double;
	public UISprite sprite_top;
	public UITexture texture_image_normal;
	public UITexture texture_mainbak;

	/// <summary>
	/// Unity calls this once per instance, before Start. A missing string table leaves every label
	/// as authored, and no other method here retries the lookup.
	/// </summary>
	private void Awake()
	{
		// The check is made once up front because every GetStr call below goes through edStr.Inst.
		if (edStr.Inst == null)
		{
			return; // early
		}
		UILabel mltext_bohuodejiangli_UILabel = this.mltext_bohuodejiangli;
		if (mltext_bohuodejiangli_UILabel != null)
		{
			// Field mltext_bohuodejiangli reads uiroot_jinbi_entry_mltext_BoHuoDeJiangLi. Because
			// key casing differs from the field name, keys must be copied from the string table.
			mltext_bohuodejiangli_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_BoHuoDeJiangLi");
		}
		UILabel mltext_jinbibattle_UILabel = this.mltext_jinbibattle;
		if (mltext_jinbibattle_UILabel != null)
		{
			// jinbibattle and jinbibattle1 are separate keys, one per label, and they stay
			// lower-case unlike most keys in this method.
			mltext_jinbibattle_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_jinbibattle");
		}
		UILabel mltext_jinbibattle1_UILabel = this.mltext_jinbibattle1;
		if (mltext_jinbibattle1_UILabel != null)
		{
			mltext_jinbibattle1_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_jinbibattle1");
		}
		UILabel mltext_lijisaodang_UILabel = this.mltext_lijisaodang;
		if (mltext_lijisaodang_UILabel != null)
		{
			mltext_lijisaodang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_LiJiSaoDang");
		}
		UILabel mltext_lszgjsbs_UILabel = this.mltext_lszgjsbs;
		if (mltext_lszgjsbs_UILabel != null)
		{
			mltext_lszgjsbs_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_LSZGJSBS");
		}
		UILabel mltext_paixingbang_UILabel = this.mltext_paixingbang;
		if (mltext_paixingbang_UILabel != null)
		{
			mltext_paixingbang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_PaiXingBang");
		}
		UILabel mltext_rank_UILabel = this.mltext_rank;
		if (mltext_rank_UILabel != null)
		{
			mltext_rank_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_rank");
		}
		UILabel mltext_rule_txt3_UILabel = this.mltext_rule_txt3;
		if (mltext_rule_txt3_UILabel != null)
		{
			mltext_rule_txt3_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_rule_txt3");
		}
		UILabel mltext_saodang_UILabel = this.mltext_saodang;
		if (mltext_saodang_UILabel != null)
		{
			mltext_saodang_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_SaoDang");
		}
		UILabel mltext_saodang1_UILabel = this.mltext_saodang1;
		if (mltext_saodang1_UILabel != null)
		{
			mltext_saodang1_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_SaoDang1");
		}
		UILabel mltext_shaguaidao_UILabel = this.mltext_shaguaidao;
		if (mltext_shaguaidao_UILabel != null)
		{
			// Only this class declares mltext_shaguaidao; uiroot_jinbi_2d has no matching label or
			// key.
			mltext_shaguaidao_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_ShaGuaiDao");
		}
		UILabel mltext_tiaozhan_UILabel = this.mltext_tiaozhan;
		if (mltext_tiaozhan_UILabel != null)
		{
			mltext_tiaozhan_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_TiaoZhan");
		}
		UILabel mltext_tiaozhancishu_UILabel = this.mltext_tiaozhancishu;
		if (mltext_tiaozhancishu_UILabel != null)
		{
			mltext_tiaozhancishu_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_TiaoZhanCiShu");
		}
		UILabel mltext_wodeduiwu_UILabel = this.mltext_wodeduiwu;
		if (mltext_wodeduiwu_UILabel != null)
		{
			mltext_wodeduiwu_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_WoDeDuiWu");
		}
		UILabel mltext_wodezhanji_UILabel = this.mltext_wodezhanji;
		if (mltext_wodezhanji_UILabel != null)
		{
			mltext_wodezhanji_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_WoDeZhanJi");
		}
		UILabel mltext_zhenrong_UILabel = this.mltext_zhenrong;
		if (mltext_zhenrong_UILabel != null)
		{
			mltext_zhenrong_UILabel.text = edStr.Inst.GetStr("uiroot_jinbi_entry_mltext_ZhenRong");
		}
	}

	/// <summary>
	/// Empty body, so calling it has no effect.
	/// </summary>
	public void LinkUI()
	{

	}
}
