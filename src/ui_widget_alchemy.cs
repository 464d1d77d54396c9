/*
 * Keeps inspector-set references to the alchemy panel's colliders, objects and labels. On Awake it
 * fills the four mltext_ labels with strings it looks up by key from edStr.Inst. Its other public
 * fields are not read or written anywhere in this class.
 */
using UnityEngine;

public class ui_widget_alchemy : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_1times;
	public UnityEngine.BoxCollider btn_5times;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject pgo_gain;
	public UnityEngine.GameObject pro_bug_wsz;
	public UILabel label_1_times_price;
	public UILabel label_5_times;
	public UILabel label_5_times_price;
	public UILabel label_coin_number;
	public UILabel label_gain_coin;
	public UILabel label_remain_times;
	public UILabel label_result_gem;
	public UILabel label_result_gold;
	public UILabel mltext_dianjin;
	public UILabel mltext_dianshichengjin;
	public UILabel mltext_hfslzsjx;
	public UILabel mltext_jinrikeyongcishu;

	private void Awake()
	{
		// If edStr.Inst does not exist yet when Awake runs, every label keeps the text it was
		// authored with, and this class never tries again later.
		if (edStr.Inst == null) return;
		// Each check uses Unity's overloaded truth test of a UnityEngine.Object, so an
		// unassigned or destroyed label is skipped instead of throwing.
		if (mltext_dianjin) mltext_dianjin.text = edStr.Inst.GetStr("ui_widget_alchemy_mltext_DianJin");
		if (mltext_dianshichengjin) mltext_dianshichengjin.text = edStr.Inst.GetStr("ui_widget_alchemy_mltext_DianShiChengJin");
		if (mltext_hfslzsjx) mltext_hfslzsjx.text = edStr.Inst.GetStr("ui_widget_alchemy_mltext_HFSLZSJX");
		if (mltext_jinrikeyongcishu) mltext_jinrikeyongcishu.text = edStr.Inst.GetStr("ui_widget_alchemy_mltext_JinRiKeYongCiShu");
    }

	public void LinkUI()
	{
	}
}
