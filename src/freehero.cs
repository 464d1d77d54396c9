/*
 * References an icon gadget, two labels and two sprites; LinkUI is empty.
 */
using UnityEngine;

public class freehero : MonoBehaviour {
	public Gadget gadget_icon;
	public UILabel label_jiabei;
	public UILabel label_prefix;
	public UISprite sprite_add;
	public UISprite sprite_zhujiang;

	public void LinkUI() {}
}
