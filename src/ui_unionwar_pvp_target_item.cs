/*
 * Holds references for one list entry's labels, title texture and pivot object. With no Awake,
 * nothing here sets text, so every value comes from the prefab or other code.
 */
using UnityEngine;

public class ui_unionwar_pvp_target_item : MonoBehaviour
{
	public GameObject pgo_pivot;
	public UILabel label_construct;
	public UILabel label_construct_title;
	public UILabel label_fight_point;
	public UILabel label_fight_point_title;
	public UILabel label_kill_count;
	public UILabel label_kill_count_title;
	public UILabel label_lv;
	public UILabel label_name;
	public UILabel label_reward_information;
	public UILabel label_score;
	public UILabel label_score_title;
	public UITexture texture_title;

	/// <summary>
	/// The body is empty and has no effect.
	/// </summary>
	public void LinkUI()
	{
	}
}
