/*
 * Holds references for a ranking panel with a scrolling week list, a scrolling reward list and
 * five fixed copies of each item widget, and localizes four captions. In Awake, each mltext_ label
 * that is assigned gets its text from the edStr table. Ranks, scores, names and icons are left for
 * outside code to fill.
 */
using UnityEngine;

public class ui_unionwar_boss_rank : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_rank;
	public BoxCollider btn_rankreward;
	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	/// <summary>
	/// Five numbered instances of each item widget are referenced directly. Nothing here fills them
	/// or links them to the wrap lists below.
	/// </summary>
	public GameObject widget_bossrankrewarditem_item_1;
	public GameObject widget_bossrankrewarditem_item_2;
	public GameObject widget_bossrankrewarditem_item_3;
	public GameObject widget_bossrankrewarditem_item_4;
	public GameObject widget_bossrankrewarditem_item_5;
	public GameObject widget_unionwarbossrankitem_1;
	public GameObject widget_unionwarbossrankitem_2;
	public GameObject widget_unionwarbossrankitem_3;
	public GameObject widget_unionwarbossrankitem_4;
	public GameObject widget_unionwarbossrankitem_5;
	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_mymark;
	public UILabel label_name;
	public UILabel label_ranktip;
	public UILabel label_score;
	public UILabel label_title;
	public UILabel label_vip_name;
	public UILabel mltext_paixing;
	public UILabel mltext_paixing1;
	public UILabel mltext_paixingjiangli;
	public UILabel mltext_paixingjiangli1;
	public UISprite sprite_di;
	public UITexture texture_rankicon;
	public UITexture texture_ranknum;
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_weeklist_item;

	/// <summary>
	/// Awake runs once per component, so edStr.Inst must exist before this panel is first
	/// activated.
	/// </summary>
	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_paixing)
		{
			mltext_paixing.text = edStr.Inst.GetStr("ui_unionwar_boss_rank_mltext_paixing");
		}
		// The "1" variants get their own keys, so each pair of captions can show different text.
		if(mltext_paixing1)
		{
			mltext_paixing1.text = edStr.Inst.GetStr("ui_unionwar_boss_rank_mltext_paixing1");
		}
		if(mltext_paixingjiangli)
		{
			mltext_paixingjiangli.text = edStr.Inst.GetStr("ui_unionwar_boss_rank_mltext_paixingjiangli");
		}
		if(mltext_paixingjiangli1)
		{
			mltext_paixingjiangli1.text = edStr.Inst.GetStr("ui_unionwar_boss_rank_mltext_paixingjiangli1");
		}
	}
	/// <summary>
	/// The body is empty, so calling it changes nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
