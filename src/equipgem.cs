/*
 * References a gem label, lock and slot sprites and a gem texture; there is no logic.
 */
using UnityEngine;

public class equipgem : MonoBehaviour {
	public UILabel label_gem;
	public UISprite sprite_lock;
	public UISprite sprite_slot;
	public UITexture texture_gem;

	public void LinkUI() {}
}
