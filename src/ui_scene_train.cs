/*
 * Holds Inspector-assigned references for the ui_scene_train screen's buttons, hero list, panels
 * and labels. On Awake it fills nine mltext_ labels with strings from edStr.Inst.GetStr. Nothing
 * happens when edStr.Inst is null, and each unassigned label is skipped. The label_ fields for
 * level, exp and property values are not written here.
 */
using UnityEngine;

public class ui_scene_train : MonoBehaviour
{
	public BoxCollider btn_back;
	public BoxCollider btn_one_key_upgrade;
	public BoxCollider btn_use;
	public BoxCollider button_chat;
	public GameObject pgo_hero_item;
	public GameObject pgo_hero_scroll_view;
	public GameObject pgo_panel_exp;
	public GameObject pgo_panel_main;
	public UIGrid grid_hero;
	public UILabel label_effect;
	public UILabel label_exp;
	public UILabel label_level;
	public UILabel label_name;
	public UILabel label_prefix;
	public UILabel label_prop_add;
	public UILabel label_prop_name;
	public UILabel label_prop_value;
	public UILabel label_shangzhen;
	public UILabel mltext_chengchangshuxing;
	public UILabel mltext_cijishuxing;
	public UILabel mltext_jingyanguocangku;
	public UILabel mltext_on;
	public UILabel mltext_peiyang;
	public UILabel mltext_shangzhen;
	public UILabel mltext_shiyong;
	public UILabel mltext_tibu;
	public UILabel mltext_yijianshengji;

	/// <summary>
	/// Awake runs once per instance, so the strings reflect what GetStr returned at load time. A
	/// later change in what GetStr returns does not reach these labels.
	/// </summary>
	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		if(mltext_chengchangshuxing != null)
			mltext_chengchangshuxing.text = edStr.Inst.GetStr("ui_scene_train_mltext_ChengChangShuXing");
		if(mltext_cijishuxing != null)
			mltext_cijishuxing.text = edStr.Inst.GetStr("ui_scene_train_mltext_CiJiShuXing");
		if(mltext_jingyanguocangku != null)
			mltext_jingyanguocangku.text = edStr.Inst.GetStr("ui_scene_train_mltext_JingYanGuoCangKu");
		// mltext_on and mltext_shangzhen use keys under the ui_scene_train prefix, distinct from
		// the same-named labels on ui_scene_team. The two screens' strings are therefore looked up
		// independently.
		if(mltext_on != null)
			mltext_on.text = edStr.Inst.GetStr("ui_scene_train_mltext_On");
		if(mltext_peiyang != null)
			mltext_peiyang.text = edStr.Inst.GetStr("ui_scene_train_mltext_PeiYang");
		if(mltext_shangzhen != null)
			mltext_shangzhen.text = edStr.Inst.GetStr("ui_scene_train_mltext_ShangZhen");
		if(mltext_shiyong != null)
			mltext_shiyong.text = edStr.Inst.GetStr("ui_scene_train_mltext_ShiYong");
		if(mltext_tibu != null)
			mltext_tibu.text = edStr.Inst.GetStr("ui_scene_train_mltext_TiBu");
		if(mltext_yijianshengji != null)
			mltext_yijianshengji.text = edStr.Inst.GetStr("ui_scene_train_mltext_YiJianShengJi");

	}

	public void LinkUI()
	{
	}
}
