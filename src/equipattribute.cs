/*
 * Holds references to a lock button, lock and unlock sprites, attribute labels and effects; LinkUI
 * is empty.
 */
using UnityEngine;

public class equipattribute : MonoBehaviour {
	public BoxCollider btn_lock;
	public GameObject fx_lock;
	public GameObject fx_max;
	public GameObject fx_start_word01;
	public UILabel label_attribute;
	public UILabel label_attribute_max;
	public UISprite sprite_lock;
	public UISprite sprite_unlock;

	public void LinkUI() {}
}
