/*
 * Holds Inspector-assigned references for the ui_score_ranklist panel: six buttons, four panel
 * objects and three wrap lists. It also holds three groups of item widgets (six reward items, five
 * rank-reward items, five week-rank items) and the player's own rank labels. On Awake it fills
 * nine mltext_ labels from edStr.Inst.GetStr, doing nothing if edStr.Inst is null and skipping
 * each label left unassigned. The label_ fields, such as label_title and label_goto, are not
 * written here.
 */
using UnityEngine;

public class ui_score_ranklist : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_goto;
	public BoxCollider btn_markreward;
	public BoxCollider btn_rank;
	public BoxCollider btn_rankreward;
	public BoxCollider btn_victoryreward;
	public GameObject pgo_markrewards;
	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	public GameObject widget_score_reward_item_1;
	public GameObject widget_score_reward_item_2;
	public GameObject widget_score_reward_item_3;
	public GameObject widget_score_reward_item_4;
	public GameObject widget_score_reward_item_5;
	public GameObject widget_score_reward_item_6;
	public GameObject widget_scorerankrewarditem_item_1;
	public GameObject widget_scorerankrewarditem_item_2;
	public GameObject widget_scorerankrewarditem_item_3;
	public GameObject widget_scorerankrewarditem_item_4;
	public GameObject widget_scorerankrewarditem_item_5;
	/// <summary>
	/// These five widget_scoreweekrankitem names match those on ui_score_dailyrank. They are still
	/// separate fields on a separate component and are assigned independently.
	/// </summary>
	public GameObject widget_scoreweekrankitem_1;
	public GameObject widget_scoreweekrankitem_2;
	public GameObject widget_scoreweekrankitem_3;
	public GameObject widget_scoreweekrankitem_4;
	public GameObject widget_scoreweekrankitem_5;
	public UILabel label_goto;
	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_mymark;
	public UILabel label_name;
	public UILabel label_score;
	public UILabel label_title;
	public UILabel label_vip_name;
	public UILabel mltext_jfdctgyj;
	public UILabel mltext_jifenjiangli;
	public UILabel mltext_jifenjiangli1;
	public UILabel mltext_lianshengjiangli;
	public UILabel mltext_lianshengjiangli1;
	public UILabel mltext_paixing;
	public UILabel mltext_paixing1;
	public UILabel mltext_paixingjiangli;
	public UILabel mltext_paixingjiangli1;
	public UITexture texture_rankicon;
	public UITexture texture_ranknum;
	public UIWrapContent wrap_list_item;
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_weeklist_item;

	/// <summary>
	/// Awake runs once, so the nine labels keep the strings edStr returned at load. A later change
	/// in edStr does not reach them.
	/// </summary>
	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		// Keys come in pairs such as JiFenJiangLi and JiFenJiangLi1, each with its own field. The
		// two labels of a pair can therefore be given different text in edStr.
		if(mltext_jfdctgyj != null)
			mltext_jfdctgyj.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_JFDCTGYJ");
		if(mltext_jifenjiangli != null)
			mltext_jifenjiangli.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_JiFenJiangLi");
		if(mltext_jifenjiangli1 != null)
			mltext_jifenjiangli1.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_JiFenJiangLi1");
		if(mltext_lianshengjiangli != null)
			mltext_lianshengjiangli.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_LianShengJiangLi");
		if(mltext_lianshengjiangli1 != null)
			mltext_lianshengjiangli1.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_LianShengJiangLi1");
		if(mltext_paixing != null)
			mltext_paixing.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_PaiXing");
		if(mltext_paixing1 != null)
			mltext_paixing1.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_PaiXing1");
		if(mltext_paixingjiangli != null)
			mltext_paixingjiangli.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_PaiXingJiangLi");
		if(mltext_paixingjiangli1 != null)
			mltext_paixingjiangli1.text = edStr.Inst.GetStr("ui_score_ranklist_mltext_PaiXingJiangLi1");

	}

	public void LinkUI()
	{
	}
}
