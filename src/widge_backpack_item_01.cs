/*
 * Reference holder for a backpack item widget. It has name, count, level and other labels, gem
 * slot sprites and textures, equipgem widgets and a gem object, and contains no logic.
 */
using UnityEngine;

public class widge_backpack_item_01 : MonoBehaviour {
		
	public GameObject hint_change;
	
	public UILabel label_equipcount;
	
	public UILabel label_equipment_bp;

	public UILabel label_equipname;
	
	public UILabel label_num;
	
	public UILabel label_number_level;
	
	public UILabel label_number_normal;
	
	public UISprite sprite_bg;
	
	/// <summary>
	/// Gem slot sprites, gem textures and equipgem widgets come in matching sets of four, numbered
	/// 1 to 4 and a to d.
	/// </summary>
	public UISprite sprite_gem_slot_1;
	
	public UISprite sprite_gem_slot_2;
	
	public UISprite sprite_gem_slot_3;
	
	public UISprite sprite_gem_slot_4;
	
	public UISprite sprite_image_normal;
	
	public UISprite sprite_kuang;
	
	public UISprite sprite_rim_normal;
	
	public UISprite sprite_star_normal;
	
	public UITexture texture_gem_1;
	
	public UITexture texture_gem_2;
	
	public UITexture texture_gem_3;
	
	public UITexture texture_gem_4;
	
	public UITexture texture_image_normal;
	
	public GameObject widget_equipgem_a;
	
	public GameObject widget_equipgem_b;
	
	public GameObject widget_equipgem_c;
	
	public GameObject widget_equipgem_d;
	
	public GameObject pgo_gem;

	
		
	public void LinkUI()
	{
	}

}
