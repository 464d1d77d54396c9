/*
 * Holds player name, level, exp and money labels, an exp slider, a player texture, leave, replay,
 * next and main city colliders, six anchors, five level-up hero widgets, six drop item widgets and
 * three start-word effects. Awake fills the leave, next and replay captions from edStr.
 */
using UnityEngine;

public class lawchaosbattle : MonoBehaviour
{
	public UILabel label_playername;

	public UILabel label_level;

	public UILabel label_exp;

	public UISlider slider_exp;

	public UILabel label_money;

	public UnityEngine.BoxCollider btn_leave;

	public UnityEngine.BoxCollider btn_replay;

	public UnityEngine.BoxCollider btn_next;

	public UITexture texture_player;

	/// <summary>
	/// The six anchors are individual fields numbered 1 to 6; nothing here positions anything with
	/// them.
	/// </summary>
	public GameObject pgo_anchor_1;

	public GameObject pgo_anchor_2;

	public GameObject pgo_anchor_3;

	public GameObject pgo_anchor_4;

	public GameObject pgo_anchor_5;

	public GameObject pgo_anchor_6;

	public UnityEngine.BoxCollider btn_maincity;

	public GameObject pgo_hero;

	public GameObject pgo_dropitem;

	public GameObject widget_lvuphero_1;

	public GameObject widget_lvuphero_2;

	public GameObject widget_lvuphero_3;

	public GameObject widget_lvuphero_4;

	public GameObject widget_lvuphero_5;

	/// <summary>
	/// Drop item widgets are numbered 01 to 06 with a leading zero, unlike the other numbered
	/// fields.
	/// </summary>
	public GameObject widget_dropitem_01;

	public GameObject widget_dropitem_02;

	public GameObject widget_dropitem_03;

	public GameObject widget_dropitem_04;

	public GameObject widget_dropitem_05;

	public GameObject widget_dropitem_06;

	public GameObject fx_start_word01;

	public GameObject fx_start_word02;

	public GameObject fx_start_word03;

	public UILabel mltext_next;

	public UILabel mltext_replay;

	public UILabel mltext_likai;

	private void Awake()
	{
		// A null edStr.Inst leaves all three captions unchanged.
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_likai)
		{
			mltext_likai.text = edStr.Inst.GetStr("widget_lawchaosbattle_mltext_LiKai");
		}
		if (mltext_next)
		{
			mltext_next.text = edStr.Inst.GetStr("widget_lawchaosbattle_mltext_next");
		}
		if (mltext_replay)
		{
			mltext_replay.text = edStr.Inst.GetStr("widget_lawchaosbattle_mltext_replay");
		}
	}

	
	public void LinkUI()
	{
	}
}
