/*
 * Sets the text of the panel's two mltext_ labels by key in Awake when edStr.Inst exists, and
 * keeps public references to a button, an item object, an info label and a background texture.
 */
using UnityEngine;

public class ui_panel_equippart_combine_ok : MonoBehaviour
{
	public  BoxCollider but_ok ;
	public  GameObject pgo_equipitem ;
	public  UILabel label_info ;
	public  UILabel mltext_hechengchenggong ;
	public  UILabel mltext_queding ;
	public  UITexture texture_bg ;


	void Awake ()
	{
		if (edStr.Inst == null) {
			return;
		}

		// Skipped when the label is unassigned or destroyed, since the Unity object tests false
		// then.
		if (mltext_hechengchenggong) {
			mltext_hechengchenggong.text = edStr.Inst.GetStr ("ui_panel_equippart_combine_ok_mltext_hechengchenggong");
		}

		if (mltext_queding) {
			mltext_queding.text = edStr.Inst.GetStr ("ui_panel_equippart_combine_ok_mltext_queding");
		}


	}

	public void LinkUI ()
	{
	}
}
