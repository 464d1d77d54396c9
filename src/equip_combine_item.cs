using UnityEngine;

/// <summary>
/// Holds three material and three reward icon slots plus cost and background; LinkUI does nothing.
/// </summary>
public class equip_combine_item : MonoBehaviour {
	public GameObject obj_icon_mat_1;
	public GameObject obj_icon_mat_2;
	public GameObject obj_icon_mat_3;
	public GameObject obj_icon_reward_1;
	public GameObject obj_icon_reward_2;
	public GameObject obj_icon_reward_3;
	public UILabel label_money;
	public UISprite sprite_bg;

	public void LinkUI() {}
}
