/*
 * Keeps a back button, a mask collider and three labels. On Awake, if edStr.Inst exists, it fills
 * those three labels with strings looked up by key.
 */
using UnityEngine;

public class ui_widget_binding : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_mask;
	public UILabel mltext_fangroup;
	public UILabel mltext_fbbind;
	public UILabel mltext_fbbind1;

	private void Awake()
	{
		if (edStr.Inst == null) return;
		if (mltext_fangroup) mltext_fangroup.text = edStr.Inst.GetStr("ui_widget_binding_mltext_FanGroup");
		if (mltext_fbbind) mltext_fbbind.text = edStr.Inst.GetStr("ui_widget_binding_mltext_FBBind");
		if (mltext_fbbind1) mltext_fbbind1.text = edStr.Inst.GetStr("ui_widget_binding_mltext_FBBind1");
    }

	public void LinkUI()
	{
	}
}
