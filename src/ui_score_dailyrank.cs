/*
 * Holds Inspector-assigned references for the ui_score_dailyrank panel: five rank item widgets,
 * the player's own rank row and the rank textures. On Awake it sets six mltext_ labels through
 * edStr.Inst.GetStr. Lookups are skipped when edStr.Inst is null or a label is unassigned. The
 * label_ fields for name, level and score are not written here.
 */
using UnityEngine;

public class ui_score_dailyrank : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_dan;
	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject widget_scoreweekrankitem_1;
	public GameObject widget_scoreweekrankitem_2;
	public GameObject widget_scoreweekrankitem_3;
	public GameObject widget_scoreweekrankitem_4;
	public GameObject widget_scoreweekrankitem_5;
	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_mymark;
	public UILabel label_name;
	public UILabel label_score;
	public UILabel label_vip_name;
	public UILabel mltext_dch24dtg;
	public UILabel mltext_di1ming;
	public UILabel mltext_di2ming;
	public UILabel mltext_di3ming;
	public UILabel mltext_di4ming;
	public UILabel mltext_meiripaiming;
	public UITexture texture_rankicon;
	public UITexture texture_ranknum;
	public UIWrapContent wrap_weeklist_item;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		if(mltext_dch24dtg != null)
			mltext_dch24dtg.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_DCH24DTG");
		// The four Di…Ming labels each get their own field and key, so adding a fifth needs a new
		// field, a new key and a new lookup line here.
		if(mltext_di1ming != null)
			mltext_di1ming.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_Di1Ming");
		if(mltext_di2ming != null)
			mltext_di2ming.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_Di2Ming");
		if(mltext_di3ming != null)
			mltext_di3ming.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_Di3Ming");
		if(mltext_di4ming != null)
			mltext_di4ming.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_Di4Ming");
		if(mltext_meiripaiming != null)
			mltext_meiripaiming.text = edStr.Inst.GetStr("ui_score_dailyrank_mltext_MeiRiPaiMing");

	}

	public void LinkUI()
	{
	}
}
