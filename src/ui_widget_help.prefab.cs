/*
 * On Awake, sets the single mltext label from edStr.Inst.GetStr. It returns early when edStr.Inst
 * is null and leaves the label alone when it is unassigned.
 */
using UnityEngine;

public class ui_widget_help : MonoBehaviour {

	public UILabel label_content;
	public UILabel mltext_bangzhushuoming;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider collider_tooltip_mask;

	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_bangzhushuoming) {
	        mltext_bangzhushuoming.text = edStr.Inst.GetStr("ui_widget_help_mltext_BangZhuShuoMing");
	    }
	}
	public void LinkUI() {
	}

}
