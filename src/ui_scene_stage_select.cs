/*
 * Holds Inspector-assigned references to the colliders, objects, labels, sprites, slider and
 * textures of the ui_scene_stage_select screen. On Awake it fills each assigned mltext_ label with
 * text looked up through edStr.Inst.GetStr. Awake does nothing when edStr.Inst is null and skips
 * any label field left unassigned, so those labels keep the text stored in the prefab or scene.
 * The label_ fields, the slider, the sprites and the other references are only exposed here, and
 * nothing in this class reads or writes them.
 */
using UnityEngine;

public class ui_scene_stage_select : MonoBehaviour
{
	/// <summary>
	/// Unity serializes public fields of these types, so each one is filled by dragging an object
	/// onto it in the Inspector. A field left empty stays null, which is why Awake checks every
	/// label before writing to it.
	/// </summary>
	public BoxCollider btn_back;
	public BoxCollider btn_chat;
	public BoxCollider btn_gotoworldboss;
	public BoxCollider btn_hard;
	public BoxCollider btn_hero;
	public BoxCollider btn_home;
	public BoxCollider btn_maoxianyuwakuangpvpentrance;
	public BoxCollider btn_map;
	public BoxCollider btn_normal;
	public BoxCollider btn_starrewardhead;
	public BoxCollider btn_task;
	public BoxCollider btn_very_hard;
	public BoxCollider button_add;
	public BoxCollider button_cancel;
	public BoxCollider button_icon;
	public BoxCollider button_ok;
	public GameObject fx_shua;
	public GameObject obj_hint_chattip;
	public GameObject obj_hint_hero;
	public GameObject obj_hint_home;
	public GameObject obj_hint_maoxianyuwakuang;
	public GameObject obj_hint_map;
	public GameObject obj_hint_task;
	public GameObject obj_rewarditem;
	public GameObject obj_starprocess;
	public GameObject obj_starreward;
	public GameObject pgo_mask;
	public GameObject pgo_unlock_fx;
	public GameObject pgo_worldboss;
	public GameObject widget_starrewarditem_1;
	public GameObject widget_starrewarditem_2;
	public GameObject widget_starrewarditem_3;
	public UILabel label_fightpoint;
	public UILabel label_msg;
	public UILabel label_num;
	public UILabel label_starnum;
	public UILabel label_storehouse_refreshtime;
	public UILabel label_tip;
	public UILabel label_title;
	public UILabel label_worldbossnum;
	public UILabel mltext_cangbaoyiji;
	public UILabel mltext_dakaikenenghuode;
	public UILabel mltext_jingying;
	public UILabel mltext_kunnan;
	public UILabel mltext_mohe;
	public UILabel mltext_mohe1;
	public UILabel mltext_putong;
	public UILabel mltext_renwu;
	public UILabel mltext_shijiebosslaixi;
	public UILabel mltext_shijieditu;
	public UILabel mltext_yingxiong;
	public UILabel mltext_zanshibukai;
	public UILabel mltext_zhaomuzhushou;
	public UILabel mltext_zhucheng;
	public UISlider slider_star;
	public UISprite sprite_hard_lock;
	public UISprite sprite_veryhard_lock;
	public UITexture texture_bg;
	public UITexture texture_currentboss_icon;

	/// <summary>
	/// Unity calls Awake once, when the component is loaded, so the fourteen lookups below run a
	/// single time. If edStr.Inst only becomes available later, these labels are not refreshed.
	/// </summary>
	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		// Each key is the screen prefix plus _mltext_ plus a mixed-case suffix, such as
		// CangBaoYiJi against the lowercase field name. Renaming a field therefore leaves its key
		// unchanged, and the key has to be kept in step with edStr's entries on its own.
		if(mltext_cangbaoyiji != null)
			mltext_cangbaoyiji.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_CangBaoYiJi");
		if(mltext_dakaikenenghuode != null)
			mltext_dakaikenenghuode.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_DaKaiKeNengHuoDe");
		if(mltext_jingying != null)
			mltext_jingying.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_Jingying");
		if(mltext_kunnan != null)
			mltext_kunnan.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_KunNan");
		if(mltext_mohe != null)
			mltext_mohe.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_MoHe");
		// mltext_mohe1 is looked up separately from mltext_mohe, under its own key MoHe1.
		if(mltext_mohe1 != null)
			mltext_mohe1.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_MoHe1");
		if(mltext_putong != null)
			mltext_putong.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_PuTong");
		if(mltext_renwu != null)
			mltext_renwu.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_RenWu");
		if(mltext_shijiebosslaixi != null)
			mltext_shijiebosslaixi.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_ShiJiebossLaiXi");
		if(mltext_shijieditu != null)
			mltext_shijieditu.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_ShiJieDiTu");
		if(mltext_yingxiong != null)
			mltext_yingxiong.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_YingXiong");
		if(mltext_zanshibukai != null)
			mltext_zanshibukai.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_ZanShiBuKai");
		if(mltext_zhaomuzhushou != null)
			mltext_zhaomuzhushou.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_ZhaoMuZhuShou");
		if(mltext_zhucheng != null)
			mltext_zhucheng.text = edStr.Inst.GetStr("ui_scene_stage_select_mltext_ZhuCheng");

	}

	public void LinkUI()
	{
	}
}
