using UnityEngine;

/// <summary>
/// Holds serialized references to two labels, two colliders and a panel object, and sets none of
/// them.
/// </summary>
public class ui_widget_maintenance_box : MonoBehaviour {

	public UILabel label_content;
	public UILabel label_offical;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_ok;
	public UnityEngine.GameObject pgo_panel;

	public void LinkUI() {
	}

}
