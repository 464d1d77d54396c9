/*
 * Holds serialized references to the colliders, objects, labels, sprites and list containers of
 * one screen. On Awake it fills each assigned mltext_ label with a string that edStr.Inst returns
 * for a fixed key. It wires no clicks and keeps no state of its own after Awake, so anything shown
 * beyond those labels is set through the public fields. LinkUI has an empty body, so calling it
 * does nothing.
 */
using UnityEngine;


/// <summary>
/// As a MonoBehaviour, its public fields are serialized, so each reference is set on the component
/// in the scene or prefab rather than in code. A reference left unset counts as missing in the
/// checks in Awake.
/// </summary>
public class ui_mine_battle : MonoBehaviour
{
	/// <summary>
	/// Buttons are held as BoxCollider rather than as a button component, because in NGUI the
	/// collider is what receives touches; turning a collider off stops that button from reacting.
	/// </summary>
	public BoxCollider btn_back;
	public BoxCollider btn_close_history;
	public BoxCollider btn_close_info;
	public BoxCollider btn_close_revenge;
	public BoxCollider btn_extend;
	public BoxCollider btn_extend_cancel;
	public BoxCollider btn_extend_ok;
	public BoxCollider btn_help;
	public BoxCollider btn_history;
	public BoxCollider btn_info_left;
	public BoxCollider btn_info_right;
	public BoxCollider btn_mine_level_1;
	public BoxCollider btn_mine_level_2;
	public BoxCollider btn_mine_level_3;
	public BoxCollider btn_protect;
	public BoxCollider btn_speedup;
	public BoxCollider btn_summon;
	public BoxCollider btn_turn_left;
	public BoxCollider btn_turn_right;
	public Gadget gadget_income;
	public Gadget gadget_income_now;
	public GameObject fx_ui_shua;
	public GameObject pgo_activity;
	public GameObject pgo_centeranchor;
	public GameObject pgo_extend;
	public GameObject pgo_heroes;
	public GameObject pgo_history;
	public GameObject pgo_income;
	public GameObject pgo_income_now;
	public GameObject pgo_leftanchor;
	public GameObject pgo_map;
	public GameObject pgo_mine_activity;
	public GameObject pgo_mine_info;
	public GameObject pgo_my_mine;
	public GameObject pgo_page_change;
	public GameObject pgo_revenge;
	public GameObject pgo_union_buff;
	/// <summary>
	/// Numbered widgets (enemymine 1 to 3, heroicon 0 to 4, minehistory 1 to 5, mymine 1 to 3) are
	/// separate fields rather than arrays, so any loop over them must name each field.
	/// </summary>
	public GameObject widget_enemymine_1;
	public GameObject widget_enemymine_2;
	public GameObject widget_enemymine_3;
	public GameObject widget_heroicon_0;
	public GameObject widget_heroicon_1;
	public GameObject widget_heroicon_2;
	public GameObject widget_heroicon_3;
	public GameObject widget_heroicon_4;
	public GameObject widget_mine_extend_time_prefab;
	public GameObject widget_minehistory_1;
	public GameObject widget_minehistory_2;
	public GameObject widget_minehistory_3;
	public GameObject widget_minehistory_4;
	public GameObject widget_minehistory_5;
	public GameObject widget_mineicon_q1a;
	public GameObject widget_mineicon_q2a;
	public GameObject widget_mineicon_q2b;
	public GameObject widget_mineicon_q3a;
	public GameObject widget_mineicon_q3b;
	public GameObject widget_mineicon_q3c;
	public GameObject widget_mineicon_q3d;
	public GameObject widget_mineicon_q3e;
	public GameObject widget_mineicon_q3f;
	public GameObject widget_mineicon_q3g;
	public GameObject widget_mymine_1;
	public GameObject widget_mymine_2;
	public GameObject widget_mymine_3;
	/// <summary>
	/// NGUI's UIGrid lays out its children only when it is told to reposition, so adding items
	/// under it does not arrange them by itself.
	/// </summary>
	public UIGrid grid_time_item;
	public UILabel label_activity_desc;
	public UILabel label_bp;
	public UILabel label_countdown;
	public UILabel label_extend;
	public UILabel label_income_now;
	public UILabel label_info_center;
	public UILabel label_info_left;
	public UILabel label_info_right;
	public UILabel label_info_title;
	public UILabel label_level;
	public UILabel label_mine_activity_desc;
	public UILabel label_occupy_cost;
	public UILabel label_owner_level;
	public UILabel label_owner_name;
	public UILabel label_owner_union;
	public UILabel label_page;
	public UILabel label_period;
	public UILabel label_player_name;
	public UILabel label_player_union;
	public UILabel label_protect;
	public UILabel label_protect_center;
	public UILabel label_protect_cost;
	public UILabel label_speedup;
	public UILabel label_speedup_center;
	public UILabel label_speedup_cost;
	public UILabel label_union_buff_value;
	/// <summary>
	/// Every field from here through mltext_zhushouzhenrong gets its text in Awake, 20 in all, and
	/// Awake sets no label outside this group.
	/// </summary>
	public UILabel mltext_dangqianshouyi;
	public UILabel mltext_duiwuzhanli;
	public UILabel mltext_extend_cancel;
	public UILabel mltext_extend_ok;
	public UILabel mltext_fuchou;
	public UILabel mltext_gaojikuang;
	public UILabel mltext_kaicaizhouqi;
	public UILabel mltext_kuangjingchanchu;
	public UILabel mltext_kuangjingchoujiang;
	public UILabel mltext_not_occupied;
	public UILabel mltext_putongkuang;
	public UILabel mltext_union_buff;
	public UILabel mltext_word_kuangzhan;
	public UILabel mltext_xiyoukuang;
	public UILabel mltext_yanchang_title;
	public UILabel mltext_zhanbao;
	public UILabel mltext_zhanbao_title;
	public UILabel mltext_zhanlingdaoqi;
	public UILabel mltext_zhanlingzhe;
	public UILabel mltext_zhushouzhenrong;
	public UISprite sprite_history_hint;
	public UISprite sprite_speedup;
	/// <summary>
	/// UIWrapContent reuses a fixed set of child rows as its scroll view moves, so each row's
	/// content has to be rewritten whenever it is recycled.
	/// </summary>
	public UIWrapContent wrap_history_item;
	/// <summary>
	/// Unity calls Awake once, when the object is first activated, so these texts are in place
	/// before Start and the first frame. If edStr.Inst is still null at that point, the method
	/// returns and every label keeps its prefab text, and nothing here tries again later.
	/// </summary>
	void Awake() {
		if (edStr.Inst == null) {
			return;
		}
		// Each label is tested with UnityEngine.Object's bool conversion, which is false for an
		// unassigned or destroyed reference, so a missing label is skipped rather than throwing.
		if (mltext_dangqianshouyi) {
			// A key is the class name, then _mltext_, then a suffix whose casing does not follow
			// the field (DangQianShouYi for mltext_dangqianshouyi). A key therefore cannot be
			// rebuilt from a field name, and renaming a field leaves its key unchanged.
			mltext_dangqianshouyi.text = edStr.Inst.GetStr("ui_mine_battle_mltext_DangQianShouYi");
		}
		if (mltext_duiwuzhanli) {
			mltext_duiwuzhanli.text = edStr.Inst.GetStr("ui_mine_battle_mltext_DuiWuZhanLi");
		}
		if (mltext_extend_cancel) {
			mltext_extend_cancel.text = edStr.Inst.GetStr("ui_mine_battle_mltext_extend_cancel");
		}
		if (mltext_extend_ok) {
			mltext_extend_ok.text = edStr.Inst.GetStr("ui_mine_battle_mltext_extend_ok");
		}
		if (mltext_fuchou) {
			mltext_fuchou.text = edStr.Inst.GetStr("ui_mine_battle_mltext_Fuchou");
		}
		if (mltext_gaojikuang) {
			mltext_gaojikuang.text = edStr.Inst.GetStr("ui_mine_battle_mltext_GaoJiKuang");
		}
		if (mltext_kaicaizhouqi) {
			mltext_kaicaizhouqi.text = edStr.Inst.GetStr("ui_mine_battle_mltext_KaiCaiZhouQi");
		}
		if (mltext_kuangjingchanchu) {
			mltext_kuangjingchanchu.text = edStr.Inst.GetStr("ui_mine_battle_mltext_KuangJingChanChu");
		}
		if (mltext_kuangjingchoujiang) {
			mltext_kuangjingchoujiang.text = edStr.Inst.GetStr("ui_mine_battle_mltext_KuangJingChouJiang");
		}
		if (mltext_not_occupied) {
			mltext_not_occupied.text = edStr.Inst.GetStr("ui_mine_battle_mltext_not_occupied");
		}
		if (mltext_putongkuang) {
			mltext_putongkuang.text = edStr.Inst.GetStr("ui_mine_battle_mltext_PuTongKuang");
		}
		if (mltext_union_buff) {
			mltext_union_buff.text = edStr.Inst.GetStr("ui_mine_battle_mltext_union_buff");
		}
		if (mltext_word_kuangzhan) {
			mltext_word_kuangzhan.text = edStr.Inst.GetStr("ui_mine_battle_mltext_word_kuangzhan");
		}
		if (mltext_xiyoukuang) {
			mltext_xiyoukuang.text = edStr.Inst.GetStr("ui_mine_battle_mltext_XiYouKuang");
		}
		if (mltext_yanchang_title) {
			mltext_yanchang_title.text = edStr.Inst.GetStr("ui_mine_battle_mltext_YanChang_Title");
		}
		if (mltext_zhanbao) {
			mltext_zhanbao.text = edStr.Inst.GetStr("ui_mine_battle_mltext_ZhanBao");
		}
		if (mltext_zhanbao_title) {
			mltext_zhanbao_title.text = edStr.Inst.GetStr("ui_mine_battle_mltext_ZhanBao_Title");
		}
		if (mltext_zhanlingdaoqi) {
			mltext_zhanlingdaoqi.text = edStr.Inst.GetStr("ui_mine_battle_mltext_ZhanLingDaoQi");
		}
		if (mltext_zhanlingzhe) {
			mltext_zhanlingzhe.text = edStr.Inst.GetStr("ui_mine_battle_mltext_ZhanLingZhe");
		}
		if (mltext_zhushouzhenrong) {
			mltext_zhushouzhenrong.text = edStr.Inst.GetStr("ui_mine_battle_mltext_ZhuShouZhenRong");
		}
	}


	/// <summary>
	/// Empty body; calling it has no effect.
	/// </summary>
	public void LinkUI(){

	}
}
