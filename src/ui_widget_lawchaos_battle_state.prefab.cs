/*
 * On Awake, fills nine mltext labels, each from edStr.Inst.GetStr with its own fixed key.
 * Unassigned labels are skipped, and nothing is set when edStr.Inst is null. The label_ fields,
 * slider, sprites, colliders and GameObjects are stored references that this class never reads or
 * writes.
 */
using UnityEngine;

public class ui_widget_lawchaos_battle_state : MonoBehaviour {

	/// <summary>
	/// None of the label_ fields are written in Awake, so their text comes from the prefab or from
	/// other code that sets them.
	/// </summary>
	public UILabel label_allserverscore;
	public UILabel label_chaosnum;
	public UILabel label_chaosscore;
	public UILabel label_getreward;
	public UILabel label_lawnum;
	public UILabel label_lawscore;
	public UILabel label_rewardlevel;
	public UILabel mltext_allserver;
	public UILabel mltext_chaosnum;
	public UILabel mltext_chaosscore;
	public UILabel mltext_chaostip;
	public UILabel mltext_everydayreward;
	public UILabel mltext_lawnum;
	public UILabel mltext_lawscore;
	public UILabel mltext_lawtip;
	public UILabel mltext_title;
	/// <summary>
	/// Only the reference is kept; the slider's value is never set here.
	/// </summary>
	public UISlider slider_lawchaos;
	public UISprite sprite_chaos_win;
	public UISprite sprite_law_win;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_getreward;
	public UnityEngine.GameObject pgo_giftitem_1;
	public UnityEngine.GameObject pgo_giftitem_2;
	public UnityEngine.GameObject pgo_main;

	/// <summary>
	/// Each assignment reads only edStr.Inst and its own key, so the nine blocks are independent
	/// and can be reordered, added or removed one at a time.
	/// </summary>
	void Awake() {
	    // When this returns, every mltext label keeps its serialized prefab text.
	    if (edStr.Inst == null) return;

	    // The bool conversion of UnityEngine.Object is false for an unassigned or destroyed label,
	    // so that label is skipped without an exception.
	    if (mltext_allserver) {
	        mltext_allserver.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_allserver");
	    }
	    if (mltext_chaosnum) {
	        mltext_chaosnum.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_chaosnum");
	    }
	    if (mltext_chaosscore) {
	        mltext_chaosscore.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_chaosscore");
	    }
	    if (mltext_chaostip) {
	        mltext_chaostip.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_chaostip");
	    }
	    if (mltext_everydayreward) {
	        mltext_everydayreward.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_everydayreward");
	    }
	    if (mltext_lawnum) {
	        mltext_lawnum.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_lawnum");
	    }
	    if (mltext_lawscore) {
	        mltext_lawscore.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_lawscore");
	    }
	    if (mltext_lawtip) {
	        mltext_lawtip.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_lawtip");
	    }
	    if (mltext_title) {
	        mltext_title.text = edStr.Inst.GetStr("ui_widget_lawchaos_battle_state_mltext_title");
	    }
	}
	public void LinkUI() {
	}

}
