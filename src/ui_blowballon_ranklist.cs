/*
 * Only holds Inspector-assigned references for a ranking screen: buttons, panels, two sets of five
 * numbered row objects, labels, textures and two UIWrapContent lists. It sets no values itself.
 */
using UnityEngine;

public class ui_blowballon_ranklist : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_rank;
	public BoxCollider btn_rankreward;
	public GameObject pgo_ballon_myrank;
	public GameObject pgo_ranklist;
	public GameObject pgo_rewardranklist;
	public GameObject widget_ballonrankrewarditem_item_1;
	public GameObject widget_ballonrankrewarditem_item_2;
	public GameObject widget_ballonrankrewarditem_item_3;
	public GameObject widget_ballonrankrewarditem_item_4;
	public GameObject widget_ballonrankrewarditem_item_5;
	public GameObject widget_ballonweekrankitem_1;
	public GameObject widget_ballonweekrankitem_2;
	public GameObject widget_ballonweekrankitem_3;
	public GameObject widget_ballonweekrankitem_4;
	public GameObject widget_ballonweekrankitem_5;
	public UILabel label_jj_paimin;
	public UILabel label_level;
	public UILabel label_mymark;
	public UILabel label_name;
	public UILabel label_rank;
	public UILabel label_rank1;
	public UILabel label_reward;
	public UILabel label_reward1;
	public UILabel label_score;
	public UILabel label_title;
	public UILabel label_type;
	public UILabel label_vip_name;
	public UISprite sprite_di;
	public UITexture texture_rankicon;
	public UITexture texture_ranknum;
	/// <summary>
	/// UIWrapContent is NGUI's component that repositions a fixed set of child items as a scroll
	/// view moves, so long lists reuse rows.
	/// </summary>
	public UIWrapContent wrap_rewardlist_item;
	public UIWrapContent wrap_weeklist_item;

	public void LinkUI ()
	{
	}
}
