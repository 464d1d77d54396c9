/*
 * Holds references for an equipment relation panel with five toggles and five hint sprites. Awake
 * only localizes its eleven mltext_ labels from edStr, and skips all of them when no instance
 * exists.
 */
using UnityEngine;

public class equip_relation : MonoBehaviour {
	public BoxCollider btn_rule;
	public BoxCollider button_close;
	public GameObject pgo_left;
	public GameObject pgo_right;
	/// <summary>
	/// These are the score and left/right relation widgets; this class does not use them.
	/// </summary>
	public GameObject pgo_score;
	public GameObject widget_relation_score;
	public GameObject widget_relationinfo_left;
	public GameObject widget_relationinfo_right;
	public UILabel label_tip;
	public UILabel mltext_all;
	public UILabel mltext_all1;
	public UILabel mltext_equiprelation;
	public UILabel mltext_jewel;
	public UILabel mltext_jewel1;
	public UILabel mltext_quality;
	public UILabel mltext_quality1;
	public UILabel mltext_star;
	public UILabel mltext_star1;
	public UILabel mltext_strength;
	public UILabel mltext_strength1;
	public UISprite sprite_hint1;
	public UISprite sprite_hint2;
	public UISprite sprite_hint3;
	public UISprite sprite_hint4;
	public UISprite sprite_hint5;
	/// <summary>
	/// The toggles and hint sprites are numbered 1 to 5; this class neither sets their state nor
	/// groups them.
	/// </summary>
	public UIToggle toggle_1;
	public UIToggle toggle_2;
	public UIToggle toggle_3;
	public UIToggle toggle_4;
	public UIToggle toggle_5;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

        // Unassigned labels test false and are skipped. Key suffixes mostly match the lowercase
        // field names but not always: mltext_equiprelation reads EquipRelation, and
        // mltext_strength and mltext_strength1 read Strength and Strength1. A renamed table key
        // must keep that casing.
        if (mltext_all)
            mltext_all.text = edStr.Inst.GetStr("equip_relation_mltext_all");

        if (mltext_all1)
            mltext_all1.text = edStr.Inst.GetStr("equip_relation_mltext_all1");

        if (mltext_equiprelation)
            mltext_equiprelation.text = edStr.Inst.GetStr("equip_relation_mltext_EquipRelation");

        if (mltext_jewel)
            mltext_jewel.text = edStr.Inst.GetStr("equip_relation_mltext_jewel");

        if (mltext_jewel1)
            mltext_jewel1.text = edStr.Inst.GetStr("equip_relation_mltext_jewel1");

        if (mltext_quality)
            mltext_quality.text = edStr.Inst.GetStr("equip_relation_mltext_quality");

        if (mltext_quality1)
            mltext_quality1.text = edStr.Inst.GetStr("equip_relation_mltext_quality1");

        if (mltext_star)
            mltext_star.text = edStr.Inst.GetStr("equip_relation_mltext_star");

        if (mltext_star1)
            mltext_star1.text = edStr.Inst.GetStr("equip_relation_mltext_star1");

        if (mltext_strength)
            mltext_strength.text = edStr.Inst.GetStr("equip_relation_mltext_Strength");

        if (mltext_strength1)
            mltext_strength1.text = edStr.Inst.GetStr("equip_relation_mltext_Strength1");
	}

	/// <summary>
	/// Empty; no links are made at runtime.
	/// </summary>
	public void LinkUI() {}
}
