/*
 * Holds Inspector-assigned references for a startup screen: one collider, a set of effect
 * GameObjects and a version label. It has no Awake, so no text is looked up here, and
 * label_version keeps its prefab text unless other code sets it.
 */
using UnityEngine;

public class ui_scene_startup : MonoBehaviour
{
	public BoxCollider btn_bak;
	/// <summary>
	/// The fx_ fields come in numbered and colour-named groups, and each is a separate reference.
	/// Adding an effect to the screen needs a new field and an Inspector assignment.
	/// </summary>
	public GameObject fx_ball_blue_01;
	public GameObject fx_ball_blue_02;
	public GameObject fx_ball_blue_03;
	public GameObject fx_ball_blue_04;
	public GameObject fx_ball_red_01;
	public GameObject fx_ball_red_02;
	public GameObject fx_ball_red_03;
	public GameObject fx_ball_red_04;
	public GameObject fx_body;
	public GameObject fx_body_l;
	public GameObject fx_body_r;
	public GameObject fx_bottom_fire_spark;
	public GameObject fx_bottom_fire_spark2;
	public GameObject fx_bottom_fire1;
	public GameObject fx_bottom_fire2;
	public GameObject fx_bottom_lighting;
	public GameObject fx_di_fire_once;
	public GameObject fx_di_fire1;
	public GameObject fx_eye1;
	public GameObject fx_eye2;
	public GameObject fx_light_blue1;
	public GameObject fx_light_blue2;
	public GameObject fx_light_blue2_bu;
	public GameObject fx_light_blue3;
	public GameObject fx_light_blue4;
	public GameObject fx_light_blue5;
	public GameObject fx_light_red1;
	public GameObject fx_light_red2;
	public GameObject fx_light_red3;
	public GameObject fx_light_red4;
	public GameObject fx_lighting_glow;
	public GameObject fx_lighting_once;
	public GameObject fx_lighting2;
	public GameObject fx_star;
	public UILabel label_version;

	public void LinkUI()
	{
	}
}
