/*
 * Exposes an ok collider and, on Awake, sets mltext_click and mltext_starup_complete from
 * edStr.Inst.GetStr under the ui_starupShow key prefix. Any label left unassigned is skipped.
 */
using UnityEngine;

public class ui_starupshow : MonoBehaviour
{
	public BoxCollider btn_ok;
	public UILabel mltext_click;
	public UILabel mltext_starup_complete;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		if(mltext_click != null)
			mltext_click.text = edStr.Inst.GetStr("ui_starupShow_mltext_click");
		if(mltext_starup_complete != null)
			mltext_starup_complete.text = edStr.Inst.GetStr("ui_starupShow_mltext_starup_complete");

	}

	public void LinkUI()
	{
	}
}
