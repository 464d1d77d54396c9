/*
 * On Awake, sets two mltext labels from edStr.Inst.GetStr, skipping unassigned ones and returning
 * early when edStr.Inst is null. The total power label and the other references are not touched.
 */
using UnityEngine;

public class ui_widget_power_strong : MonoBehaviour {

	public UILabel label_totalpower;
	public UILabel mltext_strong;
	public UILabel mltext_strong1;
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.GameObject pgo_table_poweritem;
	public UnityEngine.GameObject widget_poweritemlist;

	void Awake() {
	    if (edStr.Inst == null) return;

	    if (mltext_strong) {
	        mltext_strong.text = edStr.Inst.GetStr("ui_widget_power_strong_mltext_strong");
	    }
	    if (mltext_strong1) {
	        mltext_strong1.text = edStr.Inst.GetStr("ui_widget_power_strong_mltext_strong1");
	    }
	}
	public void LinkUI() {
	}

}
