/*
 * On Awake, sets fifteen mltext labels, each from edStr.Inst.GetStr with its own fixed key. Each
 * label is guarded by Unity's null check, and the method returns before any assignment when
 * edStr.Inst is null. The many label_ fields, grid, scroll views, sprites, table, colliders and
 * panel objects are serialized references that this class stores but never reads or writes, so any
 * change to their content happens outside Awake.
 */
using UnityEngine;

public class ui_widget_recharge : MonoBehaviour {

	/// <summary>
	/// None of the label_ fields are written in Awake; their text comes from the prefab or from
	/// other code.
	/// </summary>
	public UILabel label_buy;
	public UILabel label_buytimes;
	public UILabel label_currank;
	public UILabel label_desc;
	public UILabel label_details;
	public UILabel label_diamond_charged;
	public UILabel label_diamond_total;
	public UILabel label_free_dia_title;
	public UILabel label_get;
	public UILabel label_name;
	public UILabel label_num;
	public UILabel label_rechargetip;
	public UILabel label_rule_jinbi;
	public UILabel label_rule_jinbi_number;
	public UILabel label_rule_moshi;
	public UILabel label_rule_moshi_number;
	public UILabel label_rule_rank_coin;
	public UILabel label_rule_rank_money;
	public UILabel label_rule_rankitem;
	public UILabel label_rule_title;
	/// <summary>
	/// label_rule_txt1 is not filled in Awake, while mltext_rule_txt3 below is, so only the latter
	/// gets GetStr text on wake.
	/// </summary>
	public UILabel label_rule_txt1;
	public UILabel label_set_dia;
	public UILabel label_title;
	public UILabel label_tokutei;
	public UILabel label_vip;
	public UILabel label_vip_current;
	public UILabel label_vip_title;
	/// <summary>
	/// label_vip_title and label_viptitle are separate fields; each binds its own serialized
	/// reference.
	/// </summary>
	public UILabel label_viptitle;
	public UILabel mltext_alreadbuy;
	public UILabel mltext_alreadget;
	public UILabel mltext_chakan1;
	public UILabel mltext_chakan2;
	public UILabel mltext_chongzhi;
	public UILabel mltext_dayget;
	public UILabel mltext_rule_txt3;
	public UILabel mltext_tequan;
	public UILabel mltext_tequan2;
	public UILabel mltext_tequan3;
	public UILabel mltext_tequan4;
	public UILabel mltext_unit;
	public UILabel mltext_vip_shop;
	public UILabel mltext_vipmax;
	public UILabel mltext_viptequan;
	public UIGrid grid_vipinfo;
	public UIScrollView scrollview_recharge;
	public UIScrollView scrollview_vipinfo;
	public UISprite sprite_bg;
	public UISprite sprite_rule_jinbin;
	public UISprite sprite_vip;
	/// <summary>
	/// NGUI's UITable lays out child widgets in rows and columns; this class only stores the
	/// reference.
	/// </summary>
	public UITable table_recharge;
	public UnityEngine.BoxCollider btn_buy;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_close_rule;
	public UnityEngine.BoxCollider btn_get;
	public UnityEngine.BoxCollider btn_getreward;
	public UnityEngine.BoxCollider btn_help;
	public UnityEngine.BoxCollider btn_leftarrow;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_rightarrow;
	public UnityEngine.BoxCollider btn_tab;
	public UnityEngine.BoxCollider btn_tab2;
	public UnityEngine.BoxCollider btn_tokutei;
	public UnityEngine.BoxCollider btn_vip_shop;
	public UnityEngine.GameObject pgo_left;
	public UnityEngine.GameObject pgo_recharge;
	public UnityEngine.GameObject pgo_rechargetip;
	public UnityEngine.GameObject pgo_rule;
	public UnityEngine.GameObject pgo_vip;

	/// <summary>
	/// Unity calls Awake once, on load, so these texts are set a single time. Every block reads
	/// only edStr.Inst and its own key, so the blocks are independent of one another.
	/// </summary>
	void Awake() {
	    // When this returns, every mltext label keeps its serialized prefab text.
	    if (edStr.Inst == null) return;

	    // UnityEngine.Object's bool conversion is false for unassigned or destroyed labels, so
	    // each missing reference is skipped without an exception.
	    if (mltext_alreadbuy) {
	        mltext_alreadbuy.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_alreadbuy");
	    }
	    if (mltext_alreadget) {
	        mltext_alreadget.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_alreadget");
	    }
	    if (mltext_chakan1) {
	        mltext_chakan1.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_ChaKan1");
	    }
	    if (mltext_chakan2) {
	        mltext_chakan2.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_ChaKan2");
	    }
	    if (mltext_chongzhi) {
	        mltext_chongzhi.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_ChongZhi");
	    }
	    if (mltext_dayget) {
	        mltext_dayget.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_dayget");
	    }
	    if (mltext_rule_txt3) {
	        mltext_rule_txt3.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_rule_txt3");
	    }
	    if (mltext_tequan) {
	        mltext_tequan.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_Tequan");
	    }
	    if (mltext_tequan2) {
	        mltext_tequan2.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_Tequan2");
	    }
	    if (mltext_tequan3) {
	        mltext_tequan3.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_Tequan3");
	    }
	    if (mltext_tequan4) {
	        mltext_tequan4.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_Tequan4");
	    }
	    if (mltext_unit) {
	        mltext_unit.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_unit");
	    }
	    if (mltext_vip_shop) {
	        mltext_vip_shop.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_vip_shop");
	    }
	    if (mltext_vipmax) {
	        mltext_vipmax.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_vipmax");
	    }
	    // Keys are passed exactly as written, in mixed case such as VIPTeQuan next to Tequan. A
	    // renamed key needs the same spelling wherever GetStr looks it up.
	    if (mltext_viptequan) {
	        mltext_viptequan.text = edStr.Inst.GetStr("ui_widget_recharge_mltext_VIPTeQuan");
	    }
	}
	public void LinkUI() {
	}

}
