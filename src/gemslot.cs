/*
 * Exposes public references to one gem slot's label, sprites, texture, highlight, lock cap and
 * effect GameObjects; the class itself never assigns or reads them, so their values come from
 * serialization or other code.
 */
using UnityEngine;

public class gemslot : MonoBehaviour
{
	public UILabel label_enchanceable;

	public GameObject fx_wave;

	public GameObject fx_sui;

	public GameObject fx_sui_stone;

	public GameObject fx_in;

	public GameObject fx_out;

	public GameObject fx_glow;

	public GameObject pgo_highlight;

	public GameObject pgo_lock_cap;

	public UISprite sprite_gem_slot;

	public UITexture texture_gem;

	public UISprite sprite_gem_up;

	public UISprite sprite_uparrow;

	public GameObject fx_huan;

	public GameObject pgo_arrow;

	public GameObject fx_bao;

	public GameObject fx_bao2;

	
	public void LinkUI()
	{
	}
}
