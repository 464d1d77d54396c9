/*
 * Holds five Inspector-assigned GameObject references; no code in this class touches them.
 */
using UnityEngine;

public class ui_scene_playerhero_3d : MonoBehaviour {

	public GameObject fx_glow;
	public GameObject fx_glow_loop;
	public GameObject fx_targeteffect;
	public GameObject fx_yumao;
	public GameObject pgo_bg;

	public void LinkUI() {
	}
}
