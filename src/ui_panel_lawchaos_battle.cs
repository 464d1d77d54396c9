/*
 * Holds inspector-assigned references for a lawchaos battle screen: eight button colliders, panel
 * and slot objects, labels, one sprite and three textures. Its only work is in Awake, which fills
 * the nine mltext_ labels with strings looked up through edStr.Inst.GetStr, each key being the
 * panel name plus a suffix. Labels without that prefix are not set here, and LinkUI has an empty
 * body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_lawchaos_battle : MonoBehaviour
{
	public BoxCollider btn_bulletscreen;
	public BoxCollider btn_home;
	public BoxCollider btn_lineup;
	public BoxCollider btn_mask;
	public BoxCollider btn_rank;
	public BoxCollider btn_rule;
	public BoxCollider btn_serverstate;
	public BoxCollider button_back;

	public GameObject obj_hint_home;
	public GameObject obj_panel_boss;
	public GameObject obj_panel_main;
	public GameObject obj_panel_match;
	public GameObject obj_panel_result;
	public GameObject pgo_diff_pivot;
	/// <summary>
	/// Left and right slots are numbered 0 to 4, and each side has its own pivot object.
	/// </summary>
	public GameObject pgo_left_0;
	public GameObject pgo_left_1;
	public GameObject pgo_left_2;
	public GameObject pgo_left_3;
	public GameObject pgo_left_4;
	public GameObject pgo_left_pivot;
	public GameObject pgo_right_0;
	public GameObject pgo_right_1;
	public GameObject pgo_right_2;
	public GameObject pgo_right_3;
	public GameObject pgo_right_4;
	public GameObject pgo_right_pivot;
	public GameObject widget_lawchaosboss_1;
	public GameObject widget_lawchaosboss_2;
	public GameObject widget_lawchaosboss_3;
	//UIlabel
	public UILabel label_leftname;
	public UILabel label_matchnum;
	public UILabel label_number;
	public UILabel label_rewardnum;
	public UILabel label_righttname;
	public UILabel label_waitfight;
	public UILabel label_yourlaworchaos;
	public UILabel mltext_bulletscreen;
	public UILabel mltext_desc;
	public UILabel mltext_lawchaos_battle;
	public UILabel mltext_line_up;
	public UILabel mltext_match;
	public UILabel mltext_rank;
	public UILabel mltext_serverstate;
	public UILabel mltext_waitfight;
	public UILabel mltext_zhucheng;
	//UISprite
	public UISprite sprite_hint;
	//UITexture
	public UITexture texture_bg;
	public UITexture texture_lefticon;
	public UITexture texture_righticon;


	/// <summary>
	/// Unity calls Awake once, when the object is first activated and before Start, so the texts
	/// are in place before this object's later startup code runs.
	/// </summary>
	void Awake()
	{
		// Without an edStr.Inst instance, every label keeps the text authored in the scene or
		// prefab.
		if(edStr.Inst==null)
		{
			return;
		}
		// Unity's object truth test is false for unassigned or destroyed labels, so those are
		// skipped instead of throwing.
		if(mltext_bulletscreen)
		{
			mltext_bulletscreen.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_bulletscreen");
		}
		if(mltext_desc)
		{
			mltext_desc.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_desc");
		}
		if(mltext_lawchaos_battle)
		{
			mltext_lawchaos_battle.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_lawchaos_battle");
		}
		if(mltext_line_up)
		{
			mltext_line_up.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_line_up");
		}
		if(mltext_match)
		{
			mltext_match.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_match");
		}
		if(mltext_rank)
		{
			mltext_rank.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_rank");
		}
		if(mltext_serverstate)
		{
			mltext_serverstate.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_serverstate");
		}
		if(mltext_waitfight)
		{
			mltext_waitfight.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_waitfight");
		}
		if(mltext_zhucheng)
		{
			// This key ends in ZhuCheng although the field is lowercase, so keys are written out
			// literally rather than built from field names.
			mltext_zhucheng.text = edStr.Inst.GetStr("ui_panel_lawchaos_battle_mltext_ZhuCheng");
		}
	}

	public void LinkUI()
	{
	}
}
