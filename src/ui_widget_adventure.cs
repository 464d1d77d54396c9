/*
 * Holds references for a widget with navigation buttons and a few labels. Awake fills its three
 * fixed captions from the edStr table.
 */
using UnityEngine;

public class ui_widget_adventure : MonoBehaviour
{
	public BoxCollider btn_enter;
	public BoxCollider btn_left;
	public BoxCollider btn_mask;
	public BoxCollider btn_right;
	public UILabel label_adv_name;
	public UILabel label_no_open;
	public UILabel label_notice;
	public UILabel label_time;
	public UILabel mltext_jinrishengyucishu;
	public UILabel mltext_jinru;
	public UILabel mltext_jinru2;
	public UISprite sprite_bak;

	/// <summary>
	/// Runs once when the object first activates. Unassigned labels are skipped through Unity's
	/// object-to-bool check.
	/// </summary>
	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_jinrishengyucishu)
		{
			mltext_jinrishengyucishu.text = edStr.Inst.GetStr("ui_widget_adventure_mltext_JinRiShengYuCiShu");
		}
		if(mltext_jinru)
		{
			mltext_jinru.text = edStr.Inst.GetStr("ui_widget_adventure_mltext_JinRu");
		}
		if(mltext_jinru2)
		{
			mltext_jinru2.text = edStr.Inst.GetStr("ui_widget_adventure_mltext_JinRu2");
		}
	}
	/// <summary>
	/// Empty body: calling this does nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
