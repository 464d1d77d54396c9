/*
 * Holds references for a rank list panel: three list objects (ranklist, rewardranklist,
 * unionranklist), each matched by name to a UIWrapContent field, a my-rank panel, and five widgets
 * of each item type. No text is set here, and LinkUI has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_robstar_ranklist : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_rank1;
	public BoxCollider btn_rank2;

	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	public GameObject pgo_unionranklist;
	/// <summary>
	/// Five widgets per item type, numbered 1 to 5.
	/// </summary>
	public GameObject widget_perrankitem_1;
	public GameObject widget_perrankitem_2;
	public GameObject widget_perrankitem_3;
	public GameObject widget_perrankitem_4;
	public GameObject widget_perrankitem_5;
	public GameObject widget_robstarrankitem_1;
	public GameObject widget_robstarrankitem_2;
	public GameObject widget_robstarrankitem_3;
	public GameObject widget_robstarrankitem_4;
	public GameObject widget_robstarrankitem_5;
	public GameObject widget_robstarrankrewarditem_1;
	public GameObject widget_robstarrankrewarditem_2;
	public GameObject widget_robstarrankrewarditem_3;
	public GameObject widget_robstarrankrewarditem_4;
	public GameObject widget_robstarrankrewarditem_5;

	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_leveltitle;
	public UILabel label_name;
	public UILabel label_notice;
	public UILabel label_rank1;
	public UILabel label_rank2;
	public UILabel label_ranktitle;
	public UILabel label_score;
	public UILabel label_scoretitle;
	public UILabel label_title;
	public UILabel label_uniontitle;
	public UILabel label_vip_name;
	public UISprite sprite_noticebg;
	public UITexture texture_rankicon;
	public UITexture texture_ranknum;

	/// <summary>
	/// In NGUI, UIWrapContent reuses a fixed set of child items while its list scrolls,
	/// repositioning them instead of creating one per row.
	/// </summary>
	public UIWrapContent wrap_ranklist_item;
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_unionranklist_item;

	public void LinkUI()
	{
	}
}
