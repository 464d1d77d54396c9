/*
 * Holds references for a ranking panel with three scrolling lists, fixed reward and rank item
 * widgets, a my-rank panel and a consecutive-win object. It localizes seven captions. Awake writes
 * each assigned mltext_ label from the edStr table. The rank data, scores and textures are set by
 * other code.
 */
using UnityEngine;

public class ui_unionwar_ranklist : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_markreward;
	public BoxCollider btn_rank;
	public BoxCollider btn_rankreward;
	public GameObject pgo_consecutive_win;
	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	/// <summary>
	/// Six numbered score-reward widgets, then two groups of five further down, are held as
	/// separate fields. The counts are fixed by these declarations and are not read from data.
	/// </summary>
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
	public UILabel label_title;
	public UILabel label_vip_name;
	public UILabel mltext_ghzjstgy;
	public UILabel mltext_lianshengjiang;
	public UILabel mltext_lianshengjiang1;
	public UILabel mltext_paixing;
	public UILabel mltext_paixing1;
	public UILabel mltext_paixingjiangli;
	public UILabel mltext_paixingjiangli1;
	public UISprite sprite_di;
	public UITexture texture_ranknum;
	public UIWrapContent wrap_list_item;
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_weeklist_item;

	/// <summary>
	/// Called once per component by Unity, so edStr.Inst has to be ready before the panel first
	/// wakes.
	/// </summary>
	void Awake()
	{
		// Without the table, all captions keep their prefab text, and the method does not run
		// again.
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_ghzjstgy)
		{
			mltext_ghzjstgy.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_GHZJSTGY");
		}
		if(mltext_lianshengjiang)
		{
			mltext_lianshengjiang.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_LianShengJiang");
		}
		if(mltext_lianshengjiang1)
		{
			mltext_lianshengjiang1.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_LianShengJiang1");
		}
		// Keys here use a capitalised suffix ("PaiXing") while ui_unionwar_boss_rank uses
		// lowercase for its same-named fields. Each key must match its table entry as written, not
		// as the field is named.
		if(mltext_paixing)
		{
			mltext_paixing.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_PaiXing");
		}
		if(mltext_paixing1)
		{
			mltext_paixing1.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_PaiXing1");
		}
		if(mltext_paixingjiangli)
		{
			mltext_paixingjiangli.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_PaiXingJiangLi");
		}
		if(mltext_paixingjiangli1)
		{
			mltext_paixingjiangli1.text = edStr.Inst.GetStr("ui_unionwar_ranklist_mltext_PaiXingJiangLi1");
		}
	}
	/// <summary>
	/// The body is empty, so calling it does nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
