/*
 * Keeps inspector-set references to the award panel's buttons, labels and sprites. On Awake it
 * writes a looked-up string into each of its eleven mltext_ labels. Awake does not touch the
 * label_, sprite_ or btn_ fields, so whatever text, images or colliders they show is set up
 * elsewhere.
 */
using UnityEngine;

public class ui_widget_award : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_get_gift;
	public UnityEngine.BoxCollider btn_item;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_resign;
	public UnityEngine.BoxCollider btn_rewarddesc;
	public UnityEngine.BoxCollider btn_sign;
	public UILabel label_awarddesc;
	public UILabel label_times;
	public UILabel label_title_award;
	public UILabel mltext_buqian;
	public UILabel mltext_gzgfyjhz;
	public UILabel mltext_input_gift_code;
	public UILabel mltext_label_title;
	public UILabel mltext_libaoma;
	public UILabel mltext_libaoma1;
	public UILabel mltext_lingqu1;
	public UILabel mltext_qiandao;
	public UILabel mltext_qiandao1;
	public UILabel mltext_shuoming;
	public UILabel mltext_sign_times;
	public UISprite sprite_bg;
	public UISprite sprite_desc;
	public UISprite sprite_mask;
	public UISprite sprite_overflag;
	public UISprite sprite_times_bg;

	/// <summary>
	/// Awake runs once for each component instance, so the text here is fixed at load and does not
	/// follow a later change of edStr.Inst.
	/// </summary>
	private void Awake()
	{
		if (edStr.Inst == null) return;
		// Each key is a literal string, and its case can differ from the field's name. For
		// example, mltext_buqian reads the key ending in "BuQian", so renaming a field leaves its
		// key unchanged and the two can drift apart.
		if (mltext_buqian) mltext_buqian.text = edStr.Inst.GetStr("ui_widget_award_mltext_BuQian");
		if (mltext_gzgfyjhz) mltext_gzgfyjhz.text = edStr.Inst.GetStr("ui_widget_award_mltext_GZGFYJHZ");
		if (mltext_input_gift_code) mltext_input_gift_code.text = edStr.Inst.GetStr("ui_widget_award_mltext_input_gift_code");
		if (mltext_label_title) mltext_label_title.text = edStr.Inst.GetStr("ui_widget_award_mltext_label_title");
		if (mltext_libaoma) mltext_libaoma.text = edStr.Inst.GetStr("ui_widget_award_mltext_LiBaoMa");
		if (mltext_libaoma1) mltext_libaoma1.text = edStr.Inst.GetStr("ui_widget_award_mltext_LiBaoMa1");
		if (mltext_lingqu1) mltext_lingqu1.text = edStr.Inst.GetStr("ui_widget_award_mltext_LingQu1");
		if (mltext_qiandao) mltext_qiandao.text = edStr.Inst.GetStr("ui_widget_award_mltext_QianDao");
		if (mltext_qiandao1) mltext_qiandao1.text = edStr.Inst.GetStr("ui_widget_award_mltext_QianDao1");
		if (mltext_shuoming) mltext_shuoming.text = edStr.Inst.GetStr("ui_widget_award_mltext_ShuoMing");
		if (mltext_sign_times) mltext_sign_times.text = edStr.Inst.GetStr("ui_widget_award_mltext_sign_times");
    }

	public void LinkUI()
	{
	}
}
