/*
 * Holds references for a lucky event screen: icon, title and time labels, many button colliders, a
 * rule panel, effects, three wrap contents, and fixed sets of five reward and six score item
 * widgets. Awake fills seven captions from edStr, each only if its label is assigned; the class
 * never reads or fills the lists or buttons itself.
 */
using UnityEngine;

public class huodong_lucky_event : MonoBehaviour
{
	public Gadget gadget_icon;

	public UILabel label_title;

	public UILabel label_lefttime;

	public UnityEngine.BoxCollider btn_reward;

	public UnityEngine.BoxCollider btn_close;

	public UnityEngine.BoxCollider btn_help;

	public UILabel label_myrank;

	public UnityEngine.BoxCollider btn_markreward;

	public UnityEngine.BoxCollider btn_ranklist;

	public UnityEngine.BoxCollider btn_rank;

	public UnityEngine.BoxCollider btn_free;

	public UnityEngine.BoxCollider btn_getreward;

	public UILabel label_lefttimes;

	public UnityEngine.BoxCollider btn_10times;

	public UnityEngine.BoxCollider btn_close_rule;

	public UILabel label_wodepaiming;

	public UILabel label_btnfree;

	public UILabel label_once;

	public UILabel label_btnfreestone;

	public UILabel label_10timesstone;

	public UILabel label_rule_txt3;

	public GameObject fx_glow;

	public GameObject fx_huodong_square1;

	public GameObject pgo_rule;

	public UILabel label_multi;

	public UISprite sprite_bg;

	/// <summary>
	/// Three separate UIWrapContent references named for score and score reward lists; none is
	/// touched in this class.
	/// </summary>
	public UIWrapContent wrap_list_item_score;

	public UIWrapContent wrap_list_item_scorereward;

	public UIWrapContent wrap_list_item_newscorereward;

	public UILabel mltext_phb;

	/// <summary>
	/// Reward item widgets are five separate fields, not an array, so code reaching them must name
	/// each one.
	/// </summary>
	public GameObject widget_lucky_rewarditem_1;

	public GameObject widget_lucky_rewarditem_2;

	public GameObject widget_lucky_rewarditem_3;

	public GameObject widget_lucky_rewarditem_4;

	public GameObject widget_lucky_rewarditem_5;

	/// <summary>
	/// Six score item widgets follow the same one-field-per-item pattern.
	/// </summary>
	public GameObject widget_scoreitem_1;

	public GameObject widget_scoreitem_2;

	public GameObject widget_scoreitem_3;

	public GameObject widget_scoreitem_4;

	public GameObject widget_scoreitem_5;

	public GameObject widget_scoreitem_6;

	public UILabel mltext_paimingjiangli;

	public UILabel mltext_paixingjiangli;

	public UILabel mltext_label_rule_title;

	public UILabel mltext_jifenjiangli;

	public UILabel mltext_jifenpaixing;

	public UILabel mltext_queding;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			// A null edStr.Inst leaves all seven captions with their existing text.
			return;
		}
		// Captions are assigned in alphabetical key order rather than field order; each assignment
		// is independent, so the order has no effect.
		if (mltext_jifenjiangli)
		{
			mltext_jifenjiangli.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_JiFenJiangLi");
		}
		if (mltext_jifenpaixing)
		{
			mltext_jifenpaixing.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_JiFenPaiXing");
		}
		if (mltext_label_rule_title)
		{
			mltext_label_rule_title.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_label_rule_title");
		}
		if (mltext_paimingjiangli)
		{
			mltext_paimingjiangli.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_PaiMingJiangLi");
		}
		if (mltext_paixingjiangli)
		{
			mltext_paixingjiangli.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_PaiXingJiangLi");
		}
		if (mltext_phb)
		{
			mltext_phb.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_phb");
		}
		if (mltext_queding)
		{
			mltext_queding.text = edStr.Inst.GetStr("huodong_lucky_event_mltext_QueDing");
		}
	}

	
	public void LinkUI()
	{
	}
}
