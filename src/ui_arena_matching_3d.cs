/*
 * Holds references to three transmit effect objects for the arena matching scene; it has no
 * behaviour of its own.
 */
using UnityEngine;

public class ui_arena_matching_3d : MonoBehaviour
{
	public GameObject fx_transmit_loop;

	public GameObject fx_transmit_once1;

	public GameObject fx_transmit_once2;

	public void LinkUI()
	{
	}
}
