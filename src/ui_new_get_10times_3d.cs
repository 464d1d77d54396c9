/*
 * Holds serialized references to effect objects only, with no Awake and an empty LinkUI, so by
 * itself it changes nothing at runtime. The effects are exposed through public fields.
 */
using UnityEngine;


public class ui_new_get_10times_3d : MonoBehaviour
{
	public GameObject fx_get_card_10times;
	public GameObject fx_get_card_once;
	/// <summary>
	/// The numbered effects, such as fx_light_one1 to 4 and fx_zuan_sui_mo1 to 6, are separate
	/// fields rather than arrays.
	/// </summary>
	public GameObject fx_light_one1;
	public GameObject fx_light_one2;
	public GameObject fx_light_one3;
	public GameObject fx_light_one4;
	public GameObject fx_light_vc;
	public GameObject fx_light_vc3;
	public GameObject fx_light_vc4;
	public GameObject fx_light_vc5;
	public GameObject fx_light_vc6;
	public GameObject fx_line1;
	public GameObject fx_loop;
	public GameObject fx_once;
	public GameObject fx_star_loop1;
	public GameObject fx_star_loop2;
	public GameObject fx_trail_mo_a1;
	public GameObject fx_trail_mo_a2;
	public GameObject fx_trail_mo0;
	public GameObject fx_trail_mo1;
	public GameObject fx_zuan_sui_mo1;
	public GameObject fx_zuan_sui_mo2;
	public GameObject fx_zuan_sui_mo3;
	public GameObject fx_zuan_sui_mo4;
	public GameObject fx_zuan_sui_mo5;
	public GameObject fx_zuan_sui_mo6;

	public void LinkUI(){

	}
}
