/*
 * References a scroll item's button, icon, label and sprites; LinkUI is empty.
 */
using UnityEngine;

public class equipscrollitem : MonoBehaviour {
	public BoxCollider btn_bg;
	public Gadget gadget_icon;
	public UILabel label_info;
	public UISprite sprite_hint;
	public UISprite sprite_mark;

	public void LinkUI() {}
}
