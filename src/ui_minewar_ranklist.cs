/*
 * Holds serialized references for a screen's numbered buttons, labels, item widgets, textures and
 * four scrolling lists, with no logic of its own. It has no Awake, so unlike the screens that fill
 * mltext_ labels, every label here shows whatever the prefab or other code sets. LinkUI has an
 * empty body.
 */
using UnityEngine;


public class ui_minewar_ranklist : MonoBehaviour
{
	/// <summary>
	/// The four numbered colliders share their numbering with label_rank1 to label_rank4, but
	/// nothing here links a button to its label.
	/// </summary>
	public BoxCollider btn_close;
	public BoxCollider btn_rank1;
	public BoxCollider btn_rank2;
	public BoxCollider btn_rank3;
	public BoxCollider btn_rank4;
	public GameObject pgo_markrewards;
	public GameObject pgo_panel_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	public GameObject pgo_unionranklist;
	public GameObject widget_minewarrankitem_1;
	public GameObject widget_minewarrankitem_2;
	public GameObject widget_minewarrankitem_3;
	public GameObject widget_minewarrankitem_4;
	public GameObject widget_minewarrankitem_5;
	public GameObject widget_minewarrankrewarditem_item_1;
	public GameObject widget_minewarrankrewarditem_item_2;
	public GameObject widget_minewarrankrewarditem_item_3;
	public GameObject widget_minewarrankrewarditem_item_4;
	public GameObject widget_minewarrankrewarditem_item_5;
	public GameObject widget_minewarunionrankitem_1;
	public GameObject widget_minewarunionrankitem_2;
	public GameObject widget_minewarunionrankitem_3;
	public GameObject widget_minewarunionrankitem_4;
	public GameObject widget_minewarunionrankitem_5;
	public GameObject widget_singlerankreward_item_1;
	public GameObject widget_singlerankreward_item_2;
	public GameObject widget_singlerankreward_item_3;
	public GameObject widget_singlerankreward_item_4;
	public GameObject widget_singlerankreward_item_5;
	public GameObject widget_singlerankreward_item_6;
	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_leveltitle;
	public UILabel label_name;
	public UILabel label_notice;
	public UILabel label_rank1;
	public UILabel label_rank2;
	public UILabel label_rank3;
	public UILabel label_rank4;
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
	/// The four UIWrapContent lists each recycle their child rows while scrolling, so any list
	/// filled through them needs per-row updates whenever a row wraps.
	/// </summary>
	public UIWrapContent wrap_list_item;
	public UIWrapContent wrap_ranklist_item;
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_unionranklist_item;


	/// <summary>
	/// Empty body; calling it has no effect.
	/// </summary>
	public void LinkUI(){

	}
}
