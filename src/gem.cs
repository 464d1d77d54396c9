/*
 * References a gadget_gem_slot component and a sprite; LinkUI is empty.
 */
using UnityEngine;

public class gem : MonoBehaviour {
	public gadget_gem_slot gadget_gem_slot;
	public UISprite sprite_gem_up;

	public void LinkUI() {}
}
