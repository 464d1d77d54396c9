/*
 * Holds a player collider, level label, exp slider and eight effect objects; the class neither
 * assigns nor plays any of them.
 */
using UnityEngine;

public class lvuphero : MonoBehaviour
{
	public UnityEngine.BoxCollider but_player;

	public UILabel label_level;

	public UISlider slider_exp;

	public GameObject pgo_fx_level_up_1;

	public GameObject fx_level_up_01;

	public GameObject fx_level_star1;

	public GameObject fx_level_star2;

	public GameObject fx_level_star3;

	public GameObject fx_level_shan0;

	public GameObject fx_level_zi;

	public GameObject fx_level_shan1;

	
	public void LinkUI()
	{
	}
}
