/*
 * Holds an item object, current count label, reduce collider and selection rim sprite; no logic.
 */
using UnityEngine;

public class jewlistitem : MonoBehaviour
{
	public GameObject pgo_item_object;

	public UILabel label_currentnum;

	public UnityEngine.BoxCollider btn_reducenum;

	public UISprite sprite_sel_rim;

	
	public void LinkUI()
	{
	}
}
