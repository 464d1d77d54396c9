/*
 * Holds only five public GameObject fields named for effects. It defines no Awake, so it runs no
 * setup of its own.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_countdown : MonoBehaviour
{
	public GameObject fx_glow;

	public GameObject fx_in;

	public GameObject fx_star;

	public GameObject fx_sui1;

	public GameObject fx_sui2;

	public void LinkUI()
	{
	}
}
