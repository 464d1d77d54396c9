/*
 * Holds references to the widgets of a shared world boss entry: buttons, the name, level, reward,
 * progress, discoverer and disappear-time labels, and status sprites.
 */
using UnityEngine;

public class worldbossshareitem : MonoBehaviour
{
	public BoxCollider btn_gotokillboss;

	public BoxCollider btn_sharetofriend;

	public BoxCollider btn_worldbossrewarditem;

	public GameObject pgo_boss_killed;

	public GameObject pgo_progress_blood;

	public UILabel label_alreadykilled;

	public UILabel label_bosslevel;

	public UILabel label_bossreward;

	public UILabel label_disappear;

	public UILabel label_disappeartime;

	public UILabel label_discover;

	public UILabel label_discovername;

	public UILabel label_gotokillboss;

	public UILabel label_progress;

	public UILabel label_worldbossname;

	public UISprite sprite_died;

	public UISprite sprite_kuang;

	public UISprite sprite_lockweekrank;

	public UITexture texture_heroicon;

	public void LinkUI()
	{
	}
}
