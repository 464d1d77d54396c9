/*
 * Stores references to a large lobby panel's buttons, effect objects, sub-panels, labels, hint
 * sprites and emblem textures, and localizes its fixed captions. Only the mltext_ labels are
 * written here. Awake fills each of them from the edStr string table under a key made from this
 * class's name. Every other field, including label_ ones with similar names such as
 * label_union_name, keeps its prefab content until outside code sets it. Clicks, effects and panel
 * visibility are not handled in this class.
 */
using UnityEngine;

public class ui_unionlobby : MonoBehaviour
{
	/// <summary>
	/// NGUI delivers touches to objects that carry colliders, so these BoxColliders are hit areas.
	/// This class stores them but reacts to no click itself.
	/// </summary>
	public BoxCollider btn_back;
	public BoxCollider btn_chat;
	public BoxCollider btn_con;
	public BoxCollider btn_confirm_upgradeinfo;
	public BoxCollider btn_forbidmagic;
	public BoxCollider btn_fp;
	public BoxCollider btn_giftclick;
	public BoxCollider btn_lobby;
	public BoxCollider btn_lobbyupgrade;
	public BoxCollider btn_lucky;
	public BoxCollider btn_luckyupgrade;
	public BoxCollider btn_magicupgrade;
	public BoxCollider btn_member;
	public BoxCollider btn_mineloader;
	public BoxCollider btn_mineupgrade;
	public BoxCollider btn_newunionwar;
	public BoxCollider btn_newunionwarup;
	public BoxCollider btn_research;
	public BoxCollider btn_researchupgrade;
	public BoxCollider btn_robstar;
	public BoxCollider btn_robstar_upgrade;
	public BoxCollider btn_shop;
	public BoxCollider btn_shopupgrade;
	public BoxCollider btn_tree;
	public BoxCollider btn_tree_upgrade;
	public BoxCollider btn_upgradecancel;
	public BoxCollider btn_upgradeok;
	public BoxCollider btn_war;
	public BoxCollider btn_warupgrade;
	/// <summary>
	/// These GameObject references, both fx_ and pgo_, are stored for outside code to show, hide or
	/// move. This class never toggles them.
	/// </summary>
	public GameObject fx_level_up;
	public GameObject fx_smoke;
	public GameObject pgo_on_battle;
	public GameObject pgo_uniondeclarepanel;
	public GameObject pgo_uniongiftpanel;
	public GameObject pgo_upgrade_info;
	public UILabel label_bravely;
	public UILabel label_click;
	public UILabel label_con_value;
	public UILabel label_forbidmagiclevel;
	public UILabel label_fp_value;
	public UILabel label_gifttype;
	public UILabel label_guild_info_level;
	public UILabel label_guild_info_master;
	public UILabel label_guild_info_rank;
	public UILabel label_halllevel;
	/// <summary>
	/// Four before/after label pairs, item1 to item4, plus the level pair further down. None of
	/// them is written here, so their values come from other code.
	/// </summary>
	public UILabel label_item1_value_after;
	public UILabel label_item1_value_before;
	public UILabel label_item2_value_after;
	public UILabel label_item2_value_before;
	public UILabel label_item3_value_after;
	public UILabel label_item3_value_before;
	public UILabel label_item4_value_after;
	public UILabel label_item4_value_before;
	public UILabel label_level_after;
	public UILabel label_level_before;
	public UILabel label_luckylevel;
	public UILabel label_mem_value;
	public UILabel label_minelevel;
	public UILabel label_minewar_timer;
	public UILabel label_oblivion;
	public UILabel label_researchlevel;
	public UILabel label_robstar;
	public UILabel label_shoplevel;
	public UILabel label_treelevel;
	public UILabel label_union_boss_limit;
	public UILabel label_union_boss_lock;
	public UILabel label_union_declare;
	public UILabel label_union_name;
	public UILabel label_union_war_limit;
	public UILabel label_unionlevel;
	public UILabel label_unionwar_timer;
	public UILabel label_upgrade_item1;
	public UILabel label_upgrade_item2;
	public UILabel label_upgrade_item3;
	public UILabel label_upgrade_item4;
	public UILabel label_upgradecon;
	public UILabel label_upgradestr;
	public UILabel label_upgredeinfotitle;
	public UILabel label_warlevel;
	public UILabel mltext_dating;
	public UILabel mltext_fanhui;
	public UILabel mltext_fengmozhen;
	public UILabel mltext_ghcysghx;
	public UILabel mltext_ghjsdkyy;
	public UILabel mltext_ghzzlsyg;
	public UILabel mltext_gonggao;
	public UILabel mltext_gonghuishangdian;
	public UILabel mltext_gonghuizhan;
	public UILabel mltext_gonghuizhantitle;
	public UILabel mltext_kuangjing;
	public UILabel mltext_queding;
	public UILabel mltext_queding1;
	public UILabel mltext_quxiao;
	public UILabel mltext_shenyuan;
	public UILabel mltext_shifouhuafei;
	public UILabel mltext_union_name;
	public UILabel mltext_xingyunlun;
	public UILabel mltext_zhanzhengdiaoxiang;
	/// <summary>
	/// Five numbered hint sprites plus a separate hint sprite further down. This class never shows,
	/// hides or changes any of them.
	/// </summary>
	public UISprite sprite_hint1;
	public UISprite sprite_hint2;
	public UISprite sprite_hint3;
	public UISprite sprite_hint4;
	public UISprite sprite_hint5;
	public UISprite sprite_mask;
	public UISprite sprite_newunionwar_hint2;
	/// <summary>
	/// Three numbered emblem textures. Their images are not assigned anywhere in this class.
	/// </summary>
	public UITexture texture_unioninfo_emblem0;
	public UITexture texture_unioninfo_emblem1;
	public UITexture texture_unioninfo_emblem2;

	/// <summary>
	/// Runs once when the lobby object is first activated. A string table that appears afterwards
	/// is never applied to these captions by this class.
	/// </summary>
	void Awake()
	{
		// Returning early leaves every caption with its prefab text, since Awake does not run
		// again for this component.
		if(edStr.Inst==null)
		{
			return;
		}
		// Each label is checked through Unity's object-to-bool conversion, which is false for
		// unassigned or destroyed references. A prefab can therefore omit any caption without
		// causing an error.
		if(mltext_dating)
		{
			mltext_dating.text = edStr.Inst.GetStr("ui_unionlobby_mltext_DaTing");
		}
		if(mltext_fanhui)
		{
			mltext_fanhui.text = edStr.Inst.GetStr("ui_unionlobby_mltext_FanHui");
		}
		if(mltext_fengmozhen)
		{
			mltext_fengmozhen.text = edStr.Inst.GetStr("ui_unionlobby_mltext_FengMoZhen");
		}
		if(mltext_ghcysghx)
		{
			mltext_ghcysghx.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GHCYSGHX");
		}
		if(mltext_ghjsdkyy)
		{
			mltext_ghjsdkyy.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GHJSDKYY");
		}
		if(mltext_ghzzlsyg)
		{
			mltext_ghzzlsyg.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GHZZLSYG");
		}
		if(mltext_gonggao)
		{
			mltext_gonggao.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GongGao");
		}
		if(mltext_gonghuishangdian)
		{
			mltext_gonghuishangdian.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GongHuiShangDian");
		}
		if(mltext_gonghuizhan)
		{
			mltext_gonghuizhan.text = edStr.Inst.GetStr("ui_unionlobby_mltext_GongHuiZhan");
		}
		if(mltext_gonghuizhantitle)
		{
			// The suffix casing differs from its neighbours ("gonghuizhantitle" vs "GongHuiZhan").
			// Keys are spelled out literally rather than built from field names, so each must
			// match the table's entry exactly as written.
			mltext_gonghuizhantitle.text = edStr.Inst.GetStr("ui_unionlobby_mltext_gonghuizhantitle");
		}
		if(mltext_kuangjing)
		{
			mltext_kuangjing.text = edStr.Inst.GetStr("ui_unionlobby_mltext_KuangJing");
		}
		if(mltext_queding)
		{
			mltext_queding.text = edStr.Inst.GetStr("ui_unionlobby_mltext_QueDing");
		}
		// mltext_queding and mltext_queding1 use two separate keys, so the two labels can carry
		// different text even though their names differ only by the digit.
		if(mltext_queding1)
		{
			mltext_queding1.text = edStr.Inst.GetStr("ui_unionlobby_mltext_QueDing1");
		}
		if(mltext_quxiao)
		{
			mltext_quxiao.text = edStr.Inst.GetStr("ui_unionlobby_mltext_QuXiao");
		}
		if(mltext_shenyuan)
		{
			mltext_shenyuan.text = edStr.Inst.GetStr("ui_unionlobby_mltext_ShenYuan");
		}
		if(mltext_shifouhuafei)
		{
			mltext_shifouhuafei.text = edStr.Inst.GetStr("ui_unionlobby_mltext_ShiFouHuaFei");
		}
		if(mltext_union_name)
		{
			// This key's lowercase suffix follows the field name, unlike most others in this
			// method.
			mltext_union_name.text = edStr.Inst.GetStr("ui_unionlobby_mltext_union_name");
		}
		if(mltext_xingyunlun)
		{
			mltext_xingyunlun.text = edStr.Inst.GetStr("ui_unionlobby_mltext_XingYunLun");
		}
		if(mltext_zhanzhengdiaoxiang)
		{
			mltext_zhanzhengdiaoxiang.text = edStr.Inst.GetStr("ui_unionlobby_mltext_ZhanZhengDiaoXiang");
		}
	}
	/// <summary>
	/// The body is empty, so calling this has no effect.
	/// </summary>
	public void LinkUI()
	{
	}
}
