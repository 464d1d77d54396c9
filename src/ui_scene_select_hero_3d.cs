/*
 * Holds one GameObject reference set in the Inspector; nothing here uses it.
 */
using UnityEngine;

public class ui_scene_select_hero_3d : MonoBehaviour {

	public GameObject fx_self3;

	public void LinkUI() {
	}
}
