/*
 * On Awake, gives the two mltext labels their strings from edStr.Inst.GetStr. The grid, scroll
 * view, colliders and panel objects are only held as serialized references.
 */
using UnityEngine;

public class ui_widget_huodong : MonoBehaviour {

	public UILabel mltext_huodong;
	public UILabel mltext_huodong_shadow;
	public UIGrid grid_left;
	public UIScrollView scrollview_left;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject pgo_left_panel;
	public UnityEngine.GameObject pgo_right_panel;
	public UnityEngine.GameObject widget_act_child_prefab;
	public UnityEngine.GameObject widget_huodongname;

	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_huodong) {
	        mltext_huodong.text = edStr.Inst.GetStr("ui_widget_huodong_mltext_HuoDong");
	    }
	    // The shadow label is looked up under its own key rather than copied from the main label,
	    // so the two show the same text only if GetStr returns the same string for both keys.
	    if (mltext_huodong_shadow) {
	        mltext_huodong_shadow.text = edStr.Inst.GetStr("ui_widget_huodong_mltext_HuoDong_shadow");
	    }
	}
	public void LinkUI() {
	}

}
