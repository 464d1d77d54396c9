/*
 * Holds five GameObject references set in the Inspector; this class never reads or changes them.
 */
using UnityEngine;

public class ui_scene_playerhero3_3d : MonoBehaviour {

	public GameObject fx_glow;
	public GameObject fx_glow_loop;
	public GameObject fx_targeteffect;
	public GameObject fx_yumao;
	public GameObject pgo_bg;

	public void LinkUI() {
	}
}
