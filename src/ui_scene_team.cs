/*
 * Holds Inspector-assigned references for the ui_scene_team screen, including nine position labels
 * and a hero grid with its scroll view. On Awake it fills twelve mltext_ labels with strings from
 * edStr.Inst.GetStr. The lookup is skipped entirely when edStr.Inst is null, and per label when
 * its field is unassigned, leaving the prefab text in place. label_ fields such as label_pos1
 * through label_pos9 and label_shangzhen are not written here, unlike mltext_shangzhen.
 */
using UnityEngine;

public class ui_scene_team : MonoBehaviour
{
	public BoxCollider btn_back;
	public BoxCollider btn_change;
	public BoxCollider btn_help;
	public BoxCollider btn_hero;
	public BoxCollider button_teamupgrade;
	public GameObject fx_hand1;
	public GameObject fx_hand2;
	public GameObject pgo_guidetip;
	public GameObject pgo_helpwindow;
	public GameObject pgo_hero_item;
	public GameObject pgo_main;
	public UIGrid grid_hero;
	public UILabel label_fightpoint;
	public UILabel label_pos1;
	public UILabel label_pos2;
	public UILabel label_pos3;
	public UILabel label_pos4;
	public UILabel label_pos5;
	public UILabel label_pos6;
	public UILabel label_pos7;
	public UILabel label_pos8;
	public UILabel label_pos9;
	public UILabel label_prefix;
	public UILabel label_shangzhen;
	public UILabel label_teamlevel;
	public UILabel label_teamnum;
	public UILabel mltext_change;
	public UILabel mltext_helpcontent;
	public UILabel mltext_hero;
	public UILabel mltext_left;
	public UILabel mltext_maindes;
	public UILabel mltext_on;
	public UILabel mltext_rdxyxfzq;
	public UILabel mltext_right;
	public UILabel mltext_shangzhen;
	public UILabel mltext_team_title;
	public UILabel mltext_tibu;
	public UILabel mltext_zhenrong;
	public UIScrollView scrollview_hero;
	public UISprite sprite_bak;

	/// <summary>
	/// Runs once per component instance, before this component's Start. The early return leaves all
	/// twelve labels untouched.
	/// </summary>
	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		if(mltext_change != null)
			mltext_change.text = edStr.Inst.GetStr("ui_scene_team_mltext_change");
		// Key suffixes keep their own casing (helpContent, mainDes, On, RDXYXFZQ), so each key has
		// to be matched to edStr by hand rather than derived from the field name.
		if(mltext_helpcontent != null)
			mltext_helpcontent.text = edStr.Inst.GetStr("ui_scene_team_mltext_helpContent");
		if(mltext_hero != null)
			mltext_hero.text = edStr.Inst.GetStr("ui_scene_team_mltext_hero");
		if(mltext_left != null)
			mltext_left.text = edStr.Inst.GetStr("ui_scene_team_mltext_left");
		if(mltext_maindes != null)
			mltext_maindes.text = edStr.Inst.GetStr("ui_scene_team_mltext_mainDes");
		if(mltext_on != null)
			mltext_on.text = edStr.Inst.GetStr("ui_scene_team_mltext_On");
		if(mltext_rdxyxfzq != null)
			mltext_rdxyxfzq.text = edStr.Inst.GetStr("ui_scene_team_mltext_RDXYXFZQ");
		if(mltext_right != null)
			mltext_right.text = edStr.Inst.GetStr("ui_scene_team_mltext_right");
		if(mltext_shangzhen != null)
			mltext_shangzhen.text = edStr.Inst.GetStr("ui_scene_team_mltext_ShangZhen");
		if(mltext_team_title != null)
			mltext_team_title.text = edStr.Inst.GetStr("ui_scene_team_mltext_team_title");
		if(mltext_tibu != null)
			mltext_tibu.text = edStr.Inst.GetStr("ui_scene_team_mltext_TiBu");
		if(mltext_zhenrong != null)
			mltext_zhenrong.text = edStr.Inst.GetStr("ui_scene_team_mltext_ZhenRong");

	}

	public void LinkUI()
	{
	}
}
