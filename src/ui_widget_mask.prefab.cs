using UnityEngine;

/// <summary>
/// Holds a single serialized BoxCollider reference and has no logic.
/// </summary>
public class ui_widget_mask : MonoBehaviour {

	public UnityEngine.BoxCollider btn_mask;

	public void LinkUI() {
	}

}
