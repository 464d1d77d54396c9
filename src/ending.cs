/*
 * Holds references to three effect objects set in the inspector; LinkUI does nothing.
 */
using UnityEngine;

public class ending : MonoBehaviour {
	public GameObject fx_di_fire_once;
	public GameObject fx_di_fire1;
	public GameObject fx_star;

	public void LinkUI() {}
}
