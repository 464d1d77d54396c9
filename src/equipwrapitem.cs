/*
 * Holds references for an equipment list entry: gem slot sprites and textures, gem widgets, name,
 * count and level labels, and frame sprites. This class assigns nothing and LinkUI is empty.
 */
using UnityEngine;

public class equipwrapitem : MonoBehaviour {
	public GameObject fx_skill_kuang1;
	public GameObject fx_skill_kuang2;
	public GameObject hint_change;
	public GameObject pgo_backpack_item;
	public GameObject pgo_gem;
	public GameObject widget_equipgem_a;
	public GameObject widget_equipgem_b;
	public GameObject widget_equipgem_c;
	public GameObject widget_equipgem_d;
	public UILabel label_bottom;
	public UILabel label_equipcount;
	public UILabel label_equipment_bp;
	public UILabel label_equipname;
	public UILabel label_number_level;
	public UILabel label_number_normal;
	public UILabel label_prefix;
	public UISprite sprite_bg_normal;
	/// <summary>
	/// The gem slot sprites and gem textures are numbered 1 to 4 and the gem widgets are lettered a
	/// to d; all are separate fields.
	/// </summary>
	public UISprite sprite_gem_slot_1;
	public UISprite sprite_gem_slot_2;
	public UISprite sprite_gem_slot_3;
	public UISprite sprite_gem_slot_4;
	public UISprite sprite_image_normal;
	public UISprite sprite_kuang;
	public UISprite sprite_rank;
	public UISprite sprite_rim_normal;
	public UISprite sprite_star_normal;
	public UITexture texture_gem_1;
	public UITexture texture_gem_2;
	public UITexture texture_gem_3;
	public UITexture texture_gem_4;
	public UITexture texture_image_normal;

	public void LinkUI() {}
}
