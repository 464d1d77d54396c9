/*
 * Exposes a close collider and, on Awake, sets mltext_tiaoguo from edStr.Inst.GetStr when both
 * edStr.Inst and the label are present.
 */
using UnityEngine;

public class ui_skip_skill_closeup : MonoBehaviour
{
	public BoxCollider btn_close;
	public UILabel mltext_tiaoguo;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		if(mltext_tiaoguo != null)
			mltext_tiaoguo.text = edStr.Inst.GetStr("ui_skip_skill_closeup_mltext_TiaoGuo");

	}

	public void LinkUI()
	{
	}
}
