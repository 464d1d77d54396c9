/*
 * Holds Inspector references to colliders, effect objects, labels and sprites, and in Awake fills
 * all twelve mltext_ labels with strings fetched from edStr.Inst by fixed keys. Each key is the
 * class name, then mltext_, then a suffix whose case does not always match the field name, so
 * renaming a field does not rename its key. If edStr.Inst is still null when Awake runs, every
 * label keeps its authored text, because this class never tries again. The other fields are stored
 * here but never read or written by this class.
 */
using UnityEngine;

public class ui_scene_pray : MonoBehaviour {

	/// <summary>
	/// Twelve numbered star colliders sit beside the other buttons, but this class never reads any
	/// collider.
	/// </summary>
	public BoxCollider btn_friend;
	public BoxCollider btn_get;
	public BoxCollider btn_pray;
	public BoxCollider btn_reward;
	public BoxCollider btn_shutdown;
	public BoxCollider btn_startpray;
	public BoxCollider but_close_star;
	public BoxCollider but_star_01;
	public BoxCollider but_star_02;
	public BoxCollider but_star_03;
	public BoxCollider but_star_04;
	public BoxCollider but_star_05;
	public BoxCollider but_star_06;
	public BoxCollider but_star_07;
	public BoxCollider but_star_08;
	public BoxCollider but_star_09;
	public BoxCollider but_star_10;
	public BoxCollider but_star_11;
	public BoxCollider but_star_12;
	public GameObject fx_gift1;
	public GameObject fx_gift2;
	public GameObject fx_gift3;
	public GameObject fx_glow;
	public GameObject fx_heart_double;
	public GameObject fx_heart_light1;
	public GameObject fx_heart_light101;
	public GameObject fx_heart_light102;
	public GameObject fx_heart_light2;
	public GameObject fx_heart_light201;
	public GameObject fx_heart_light202;
	public GameObject fx_heart_out;
	public GameObject fx_heart_shan0;
	public GameObject fx_heart_shan1;
	public GameObject fx_heart_small;
	public GameObject fx_heart_small1;
	public GameObject fx_heart1;
	public GameObject fx_heart10;
	public GameObject fx_heart11;
	public GameObject fx_heart12;
	public GameObject fx_heart2;
	public GameObject fx_heart3;
	public GameObject fx_heart4;
	public GameObject fx_heart5;
	public GameObject fx_heart6;
	public GameObject fx_heart7;
	public GameObject fx_heart8;
	public GameObject fx_heart9;
	public GameObject fx_icon_01;
	public GameObject fx_icon_02;
	public GameObject fx_icon_03;
	public GameObject fx_icon_04;
	public GameObject fx_icon_05;
	public GameObject fx_icon_06;
	public GameObject fx_icon_07;
	public GameObject fx_icon_08;
	public GameObject fx_icon_09;
	public GameObject fx_icon_10;
	public GameObject fx_icon_11;
	public GameObject fx_icon_12;
	public GameObject fx_pray12_move;
	public GameObject fx_star;
	public GameObject fx_ui;
	/// <summary>
	/// The label_ fields and sprites are not written in Awake; only the mltext_ labels get text
	/// from this class.
	/// </summary>
	public UILabel label_count_down;
	public UILabel label_name;
	public UILabel mltext_kaishiqiyuan;
	public UILabel mltext_lingqu;
	public UILabel mltext_pipeidu;
	public UILabel mltext_pipeilipin;
	public UILabel mltext_queding;
	public UILabel mltext_star_title;
	public UILabel mltext_tianjiahaoyou;
	public UILabel mltext_txt_seek;
	public UILabel mltext_wodexingzuo;
	public UILabel mltext_xingzuoqiyuan;
	public UILabel mltext_youyuanren;
	public UILabel mltext_zhongzhi;
	public UISprite sprite_bg;
	public UISprite sprite_kuang;

	/// <summary>
	/// Unity calls Awake once per instance, before Start, so any later script on the object sees
	/// the labels already filled.
	/// </summary>
	void Awake() {
		// With no string source, the method returns before touching any label, and nothing here
		// fills them later.
		if (edStr.Inst == null) {
			return;
		}
		// A Unity Object tests false both when the field is unassigned and when the label has been
		// destroyed, so a variant of the scene without this label skips it instead of throwing.
		if (mltext_kaishiqiyuan) {
			mltext_kaishiqiyuan.text = edStr.Inst.GetStr("ui_scene_pray_mltext_KaiShiQiYuan");
		}
		if (mltext_lingqu) {
			mltext_lingqu.text = edStr.Inst.GetStr("ui_scene_pray_mltext_LingQu");
		}
		if (mltext_pipeidu) {
			mltext_pipeidu.text = edStr.Inst.GetStr("ui_scene_pray_mltext_PiPeiDu");
		}
		if (mltext_pipeilipin) {
			mltext_pipeilipin.text = edStr.Inst.GetStr("ui_scene_pray_mltext_PiPeiLiPin");
		}
		if (mltext_queding) {
			mltext_queding.text = edStr.Inst.GetStr("ui_scene_pray_mltext_QueDing");
		}
		if (mltext_star_title) {
			// This key and the txt_seek key keep the field's lower-case suffix, while the others
			// use a capitalised form. Each key is passed exactly as written.
			mltext_star_title.text = edStr.Inst.GetStr("ui_scene_pray_mltext_star_title");
		}
		if (mltext_tianjiahaoyou) {
			mltext_tianjiahaoyou.text = edStr.Inst.GetStr("ui_scene_pray_mltext_TianJiaHaoYou");
		}
		if (mltext_txt_seek) {
			mltext_txt_seek.text = edStr.Inst.GetStr("ui_scene_pray_mltext_txt_seek");
		}
		if (mltext_wodexingzuo) {
			mltext_wodexingzuo.text = edStr.Inst.GetStr("ui_scene_pray_mltext_WoDeXingZuo");
		}
		if (mltext_xingzuoqiyuan) {
			mltext_xingzuoqiyuan.text = edStr.Inst.GetStr("ui_scene_pray_mltext_XingZuoQiYuan");
		}
		if (mltext_youyuanren) {
			mltext_youyuanren.text = edStr.Inst.GetStr("ui_scene_pray_mltext_YouYuanRen");
		}
		if (mltext_zhongzhi) {
			mltext_zhongzhi.text = edStr.Inst.GetStr("ui_scene_pray_mltext_ZhongZhi");
		}
	}

	public void LinkUI() {
	}
}
