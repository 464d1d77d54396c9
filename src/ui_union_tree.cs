/*
 * Sets the text of ten mltext_ labels from the edStr.Inst string source in Awake. Apart from that,
 * it only holds inspector-assigned references to fourteen button colliders, effect and container
 * objects, labels, two sliders, sprites and four tree textures. Only those ten labels are written
 * here. The sliders, textures and label_ labels keep whatever the serialized scene gives them, as
 * far as this class is concerned.
 */
using UnityEngine;

public class ui_union_tree : MonoBehaviour
{
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_charge;
	public UnityEngine.BoxCollider btn_chargeclose;
	public UnityEngine.BoxCollider btn_fruit;
	public UnityEngine.BoxCollider btn_fruit2;
	public UnityEngine.BoxCollider btn_fruit3;
	public UnityEngine.BoxCollider btn_normal_donate;
	public UnityEngine.BoxCollider btn_noteclose;
	public UnityEngine.BoxCollider btn_rule;
	public UnityEngine.BoxCollider btn_showevents;
	public UnityEngine.BoxCollider btn_stone_donate;
	public UnityEngine.BoxCollider btn_super;
	public UnityEngine.BoxCollider btn_super_donate_cancel;
	public UnityEngine.BoxCollider btn_super_donate_ok;
	/// <summary>
	/// The fx_ and pgo_ entries are plain GameObject references; this class neither activates nor
	/// instantiates any of them.
	/// </summary>
	public UnityEngine.GameObject fx_01;
	public UnityEngine.GameObject fx_02;
	public UnityEngine.GameObject fx_03;
	public UnityEngine.GameObject fx_bg_star;
	public UnityEngine.GameObject fx_jiaoguan_tree;
	public UnityEngine.GameObject pgo_bgmask;
	public UnityEngine.GameObject pgo_charge;
	public UnityEngine.GameObject pgo_chargenote_panel;
	public UnityEngine.GameObject pgo_notesgrid;
	public UnityEngine.GameObject pgo_notesscrollview;
	public UILabel label_bravely;
	public UILabel label_chargein;
	public UILabel label_chargeout;
	public UILabel label_chargetip;
	public UILabel label_complete;
	public UILabel label_complete2;
	public UILabel label_complete3;
	public UILabel label_event;
	public UILabel label_exp;
	public UILabel label_gonghuibi;
	public UILabel label_jianshedu;
	public UILabel label_name;
	public UILabel label_normaldonate;
	public UILabel label_notestip;
	public UILabel label_oblivion;
	public UILabel label_stonedonate;
	public UILabel label_super;
	public UILabel label_text;
	public UILabel label_treeexp;
	public UILabel label_treelevel;
	public UILabel mltext_ghqtcygh;
	public UILabel mltext_haoqichongtian;
	public UILabel mltext_haoqichongtian2;
	public UILabel mltext_haoqichongtianreward;
	public UILabel mltext_jgddsj;
	public UILabel mltext_jiaoguan;
	public UILabel mltext_quxiao;
	public UILabel mltext_shifei;
	public UILabel mltext_shifeidengdaishijian;
	public UILabel mltext_treelevel;
	/// <summary>
	/// This class never sets a value on either UISlider.
	/// </summary>
	public UISlider slider_bar_charge;
	public UISlider slider_bar_exp;
	public UISprite sprite_2;
	public UISprite sprite_3;
	public UISprite sprite_chargehint;
	public UITexture texture_tree;
	public UITexture texture_tree_1;
	public UITexture texture_tree_2;
	public UITexture texture_tree_3;
	
	void Awake()
	{
		// Returning early leaves all ten labels at their serialized text. Unity does not call
		// Awake again for this instance, so the lookup is not repeated even if the source becomes
		// available later.
		if (edStr.Inst == null) {
			return;
		}
		// The bool cast skips an unassigned or destroyed label, so a missing one affects only its
		// own assignment.
		if ((bool)mltext_ghqtcygh) {
			mltext_ghqtcygh.text = edStr.Inst.GetStr("ui_union_tree_mltext_GHQTCYGH");
		}
		if ((bool)mltext_haoqichongtian) {
			mltext_haoqichongtian.text = edStr.Inst.GetStr("ui_union_tree_mltext_HaoQiChongTian");
		}
		if ((bool)mltext_haoqichongtian2) {
			mltext_haoqichongtian2.text = edStr.Inst.GetStr("ui_union_tree_mltext_HaoQiChongTian2");
		}
		if ((bool)mltext_haoqichongtianreward) {
			// The key suffix keeps its mixed case, haoqichongtianReward, exactly as written,
			// because keys are literal strings rather than being built from field names.
			mltext_haoqichongtianreward.text = edStr.Inst.GetStr("ui_union_tree_mltext_haoqichongtianReward");
		}
		if ((bool)mltext_jgddsj) {
			mltext_jgddsj.text = edStr.Inst.GetStr("ui_union_tree_mltext_JGDDSJ");
		}
		if ((bool)mltext_jiaoguan) {
			mltext_jiaoguan.text = edStr.Inst.GetStr("ui_union_tree_mltext_JiaoGuan");
		}
		// This label uses ui_union_tree_mltext_QuXiao, a different key from the hall panel's
		// ui_union_hall_mltext_QuXiao, so the two labels can be given different text.
		if ((bool)mltext_quxiao) {
			mltext_quxiao.text = edStr.Inst.GetStr("ui_union_tree_mltext_QuXiao");
		}
		if ((bool)mltext_shifei) {
			mltext_shifei.text = edStr.Inst.GetStr("ui_union_tree_mltext_ShiFei");
		}
		if ((bool)mltext_shifeidengdaishijian) {
			mltext_shifeidengdaishijian.text = edStr.Inst.GetStr("ui_union_tree_mltext_ShiFeiDengDaiShiJian");
		}
		// This is the last of the ten guarded assignments, one for each mltext_ field. A new
		// mltext_ field needs its own block here, or it keeps its serialized text.
		if ((bool)mltext_treelevel) {
			mltext_treelevel.text = edStr.Inst.GetStr("ui_union_tree_mltext_treelevel");
		}
	}
	
	public void LinkUI()
	{
	}
}
