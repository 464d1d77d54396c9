/*
 * Holds two UITexture references set in the Inspector; this class never uses them.
 */
using UnityEngine;

public class ui_scene_prologue : MonoBehaviour {

	public UITexture texture_bg;
	public UITexture texture_fademask;

	public void LinkUI() {
	}
}
