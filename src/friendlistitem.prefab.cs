/*
 * Holds references for a friend list row, namely get and give buttons and six labels; LinkUI is
 * empty.
 */
using UnityEngine;

public class friendlistitem : MonoBehaviour {
	public BoxCollider btn_get;
	public BoxCollider btn_give;
	public UILabel label_fightpoint;
	public UILabel label_intimacy;
	public UILabel label_level;
	public UILabel label_name;
	public UILabel label_state;
	public UILabel label_vip;

	public void LinkUI() {}
}
