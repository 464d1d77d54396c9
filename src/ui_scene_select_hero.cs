/*
 * Keeps Inspector references for buttons, effects, labels, a sprite and textures, and in Awake
 * writes text from edStr.Inst into its seven mltext_ labels using fixed keys. The buttons,
 * effects, textures and label_ fields are only stored here.
 */
using UnityEngine;

public class ui_scene_select_hero : MonoBehaviour {

	public BoxCollider but_entergame;
	public BoxCollider but_exit;
	public BoxCollider but_rand;
	public GameObject fx_bg_light;
	public GameObject fx_bg_star;
	public GameObject fx_paritcle;
	public GameObject pgo_input_nickname;
	public UILabel label_desc1;
	public UILabel label_desc2;
	public UILabel label_input_nickname;
	public UILabel label_name;
	public UILabel mltext_chuangjianjiaose;
	public UILabel mltext_fakang;
	public UILabel mltext_fangyu;
	public UILabel mltext_fashu;
	public UILabel mltext_game_start;
	public UILabel mltext_gongji;
	public UILabel mltext_shengming;
	public UISprite sprite_title;
	public UITexture texture_background;
	public UITexture texture_image_normal;

	/// <summary>
	/// Runs once before Start. With no edStr.Inst it returns before touching any label, and the
	/// authored text stays.
	/// </summary>
	void Awake() {
		if (edStr.Inst == null) {
			return;
		}
		// Each label has its own guard, so an unassigned or destroyed one is skipped and the rest
		// are still filled.
		if (mltext_chuangjianjiaose) {
			mltext_chuangjianjiaose.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_ChuangJianJiaoSe");
		}
		if (mltext_fakang) {
			mltext_fakang.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_FaKang");
		}
		if (mltext_fangyu) {
			mltext_fangyu.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_FangYu");
		}
		if (mltext_fashu) {
			mltext_fashu.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_FaShu");
		}
		if (mltext_game_start) {
			// This key keeps the field's lower-case game_start suffix, unlike the capitalised
			// suffixes around it.
			mltext_game_start.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_game_start");
		}
		if (mltext_gongji) {
			mltext_gongji.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_GongJi");
		}
		if (mltext_shengming) {
			mltext_shengming.text = edStr.Inst.GetStr("ui_scene_select_hero_mltext_ShengMing");
		}
	}

	public void LinkUI() {
	}
}
