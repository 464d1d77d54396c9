/*
 * On Awake, fills two labels from edStr.Inst.GetStr using ui_widget_gift2 keys, with the same null
 * guards as the ui_widget_gift class. Here the item reference field is named widget_giftitem.
 */
using UnityEngine;

public class ui_widget_gift2 : MonoBehaviour {

	public UILabel mltext_des;
	public UILabel mltext_gift;
	public UITexture texture_bg;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UIGrid grid_gift;
	public UnityEngine.GameObject widget_giftitem;

	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_des) {
	        mltext_des.text = edStr.Inst.GetStr("ui_widget_gift2_mltext_des");
	    }
	    if (mltext_gift) {
	        mltext_gift.text = edStr.Inst.GetStr("ui_widget_gift2_mltext_gift");
	    }
	}
	public void LinkUI() {
	}

}
