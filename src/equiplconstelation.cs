/*
 * References three equipment item objects, indexed 0 to 2; LinkUI is empty.
 */
using UnityEngine;

public class equiplconstelation : MonoBehaviour {
	public GameObject pgo_equip_item_0;
	public GameObject pgo_equip_item_1;
	public GameObject pgo_equip_item_2;

	public void LinkUI() {}
}
