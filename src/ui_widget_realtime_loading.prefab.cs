/*
 * Holds one collider, two GameObjects and six numbered widget_teammember GameObject references.
 * There is no Awake, so nothing here sets or iterates them.
 */
using UnityEngine;

public class ui_widget_realtime_loading : MonoBehaviour {

	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject fx_sui;
	public UnityEngine.GameObject pgo_panel;
	public UnityEngine.GameObject widget_teammember_1;
	public UnityEngine.GameObject widget_teammember_2;
	public UnityEngine.GameObject widget_teammember_3;
	public UnityEngine.GameObject widget_teammember_4;
	public UnityEngine.GameObject widget_teammember_5;
	public UnityEngine.GameObject widget_teammember_6;

	public void LinkUI() {
	}

}
