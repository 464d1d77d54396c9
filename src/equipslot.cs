/*
 * Holds references for an equipment slot: background button, icon, level and star labels and
 * sprites, four gem widgets and several effects. This class sets none of them.
 */
using UnityEngine;

public class equipslot : MonoBehaviour {
	public BoxCollider btn_bg;
	public GameObject fx_equip;
	public GameObject fx_equip_levelup;
	public GameObject fx_icon_shua_yellow;
	public GameObject fx_icon_wash_orange;
	public GameObject pgo_equip;
	public GameObject pgo_gem;
	public GameObject pgo_level;
	public GameObject pgo_star;
	/// <summary>
	/// The gem widgets are numbered 1 to 4 as separate fields.
	/// </summary>
	public GameObject widget_gem_1;
	public GameObject widget_gem_2;
	public GameObject widget_gem_3;
	public GameObject widget_gem_4;
	public UILabel label_level;
	public UILabel label_not_equip;
	public UISprite sprite_hint;
	public UISprite sprite_level_up;
	public UISprite sprite_mark;
	public UISprite sprite_rim;
	public UISprite sprite_star;
	public UISprite sprite_star_up;
	public UITexture texture_icon;

	public void LinkUI() {}
}
