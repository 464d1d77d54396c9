/*
 * Exposes four effect GameObjects and a background object for Inspector assignment, and nothing
 * else.
 */
using UnityEngine;

public class ui_scene_targethero_3d : MonoBehaviour
{
	public GameObject fx_glow;
	public GameObject fx_glow_loop;
	public GameObject fx_targeteffect;
	public GameObject fx_yumao;
	public GameObject pgo_bg;

	public void LinkUI()
	{
	}
}
