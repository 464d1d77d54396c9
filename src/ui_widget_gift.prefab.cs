/*
 * On Awake, sets two labels to the strings edStr.Inst.GetStr returns for ui_widget_gift keys. An
 * unassigned label is skipped, and nothing is set when edStr.Inst is null.
 */
using UnityEngine;

public class ui_widget_gift : MonoBehaviour {

	public UILabel mltext_des;
	public UILabel mltext_gift;
	public UITexture texture_bg;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UIGrid grid_gift;
	public UnityEngine.GameObject widget_gift_item;

	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_des) {
	        mltext_des.text = edStr.Inst.GetStr("ui_widget_gift_mltext_des");
	    }
	    if (mltext_gift) {
	        mltext_gift.text = edStr.Inst.GetStr("ui_widget_gift_mltext_gift");
	    }
	}
	public void LinkUI() {
	}

}
