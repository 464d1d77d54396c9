/*
 * Holds references for a PVP arena scene: sixteen button colliders, a target list with three item
 * widgets, many labels, five sprites and two textures. Awake fills all twenty-two mltext_ labels
 * with strings from edStr.Inst.GetStr, each key being ui_scene_arena_pvp_mltext_ plus a suffix;
 * when edStr.Inst is null, nothing is set. Other labels, sprites and textures are untouched here,
 * and LinkUI has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_scene_arena_pvp : MonoBehaviour
{
	/// <summary>
	/// Three prefixes are in use: btn_ for most, but_ for back and button_ for the three close
	/// buttons; match the existing name when wiring references.
	/// </summary>
	public BoxCollider btn_fight;
	public BoxCollider btn_guard;
	public BoxCollider btn_normal_arena;
	public BoxCollider btn_peak_arena;
	public BoxCollider btn_rank;
	public BoxCollider btn_record;
	public BoxCollider btn_refresh;
	public BoxCollider btn_reset_cd;
	public BoxCollider btn_rule;
	public BoxCollider btn_setup;
	public BoxCollider btn_shop;
	public BoxCollider btn_sprite_revenge;
	public BoxCollider but_back;
	public BoxCollider button_close_playerinfo;
	public BoxCollider button_close_record;
	public BoxCollider button_close_rule;

	public GameObject pgo_pvplist;
	/// <summary>
	/// Three target item widgets, numbered 1 to 3, act as fixed slots.
	/// </summary>
	public GameObject widget_list_pvptargetitem_1;
	public GameObject widget_list_pvptargetitem_2;
	public GameObject widget_list_pvptargetitem_3;

	/// <summary>
	/// Labels from here to label_vip have no mltext_ prefix and are never assigned in Awake.
	/// </summary>
	public UILabel label_challenge_cd;
	public UILabel label_challenge_cd_title;
	public UILabel label_fightpoint;
	public UILabel label_fp;
	public UILabel label_level;
	public UILabel label_max_rank;
	public UILabel label_mini_prefix;
	public UILabel label_my_rank;
	public UILabel label_name;
	public UILabel label_name2;
	public UILabel label_nickname;
	public UILabel label_number_1;
	public UILabel label_number_2;
	public UILabel label_number_3;
	public UILabel label_number_4;
	public UILabel label_prefix;
	public UILabel label_rank;
	public UILabel label_rank_up;
	public UILabel label_reset;
	public UILabel label_reset_cost;
	public UILabel label_rule_desc;
	public UILabel label_time;
	public UILabel label_union;
	public UILabel label_vip;
	public UILabel mltext_duizhanjilu;
	public UILabel mltext_fail;
	public UILabel mltext_fuchou;
	public UILabel mltext_gonghui;
	public UILabel mltext_jiudata;
	public UILabel mltext_max_rank;
	public UILabel mltext_mobai;
	public UILabel mltext_paiming1;
	public UILabel mltext_paimingsai;
	public UILabel mltext_paimingzhanguize;
	public UILabel mltext_paixing;
	public UILabel mltext_reward_title;
	public UILabel mltext_rule_title;
	public UILabel mltext_shangdian;
	public UILabel mltext_shuaxinduishou;
	public UILabel mltext_title;
	public UILabel mltext_toprank;
	public UILabel mltext_toprank1;
	public UILabel mltext_win;
	public UILabel mltext_zhanli;
	public UILabel mltext_zhenrong;
	public UILabel mltext_zhenxing;

	public UISprite sprite_bak;
	public UISprite sprite_di;
	public UISprite sprite_hint_worship;
	public UISprite sprite_lock;
	public UISprite sprite_recorder;

	public UITexture texture_icon;
	public UITexture texture_pvp_dan;

	/// <summary>
	/// Runs once, when the object is first activated; the assignments are independent of each
	/// other, so their order does not matter.
	/// </summary>
	void Awake()
	{
		if(edStr.Inst==null)
		{
			// Returning early leaves every mltext_ label with its prefab text.
			return;
		}
		// Each check uses Unity's object truth test to skip a label that is unassigned or
		// destroyed, so a partly wired prefab still loads.
		if(mltext_duizhanjilu)
		{
			// Most suffixes use capitalised parts such as DuiZhanJiLu, while fail, max_rank,
			// reward_title, rule_title, title, toprank, toprank1 and win are lowercase; the key,
			// not the field name, decides the casing.
			mltext_duizhanjilu.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_DuiZhanJiLu");
		}
		if(mltext_fail)
		{
			mltext_fail.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_fail");
		}
		if(mltext_fuchou)
		{
			mltext_fuchou.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_FuChou");
		}
		if(mltext_gonghui)
		{
			mltext_gonghui.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_GongHui");
		}
		if(mltext_jiudata)
		{
			// The field is jiudata but the key suffix is JiuDaTa, the same letters split
			// differently.
			mltext_jiudata.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_JiuDaTa");
		}
		if(mltext_max_rank)
		{
			mltext_max_rank.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_max_rank");
		}
		if(mltext_mobai)
		{
			mltext_mobai.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_MoBai");
		}
		if(mltext_paiming1)
		{
			mltext_paiming1.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_PaiMing1");
		}
		if(mltext_paimingsai)
		{
			mltext_paimingsai.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_PaiMingSai");
		}
		if(mltext_paimingzhanguize)
		{
			mltext_paimingzhanguize.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_PaiMingZhanGuiZe");
		}
		if(mltext_paixing)
		{
			mltext_paixing.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_PaiXing");
		}
		if(mltext_reward_title)
		{
			mltext_reward_title.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_reward_title");
		}
		if(mltext_rule_title)
		{
			mltext_rule_title.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_rule_title");
		}
		if(mltext_shangdian)
		{
			mltext_shangdian.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_ShangDian");
		}
		if(mltext_shuaxinduishou)
		{
			mltext_shuaxinduishou.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_ShuaXinDuiShou");
		}
		if(mltext_title)
		{
			mltext_title.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_title");
		}
		if(mltext_toprank)
		{
			// toprank and toprank1 are distinct labels with distinct keys.
			mltext_toprank.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_toprank");
		}
		if(mltext_toprank1)
		{
			mltext_toprank1.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_toprank1");
		}
		if(mltext_win)
		{
			mltext_win.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_win");
		}
		if(mltext_zhanli)
		{
			mltext_zhanli.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_ZhanLi");
		}
		if(mltext_zhenrong)
		{
			mltext_zhenrong.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_ZhenRong");
		}
		if(mltext_zhenxing)
		{
			mltext_zhenxing.text = edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_ZhenXing");
		}
	}

	public void LinkUI()
	{
	}
}
