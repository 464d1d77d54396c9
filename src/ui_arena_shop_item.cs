/*
 * Holds Inspector-assigned references for a shop item widget, and on Awake replaces the text of
 * its two mltext labels with strings fetched from edStr.Inst by fixed keys.
 */
using UnityEngine;

public class ui_arena_shop_item : MonoBehaviour
{
	public BoxCollider btn_buy;
	public GameObject pgo_sale;
	public UILabel label_button;
	public UILabel label_name;
	public UILabel label_sale;
	public UILabel label_unlock;
	public UILabel mltext_goumai;
	public UILabel mltext_shouzuo;

	// Use this for initialization
	void Awake ()
	{
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_goumai) {
			mltext_goumai.text = edStr.Inst.GetStr ("ui_arena_shop_item_mltext_GouMai");
		}
		if (mltext_shouzuo) {
			mltext_shouzuo.text = edStr.Inst.GetStr ("ui_arena_shop_item_mltext_ShouZuo");
		}
	}

	public void LinkUI ()
	{
	}
}
