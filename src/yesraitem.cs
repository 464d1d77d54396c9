/*
 * Holds the widgets of one boss dream entry, which YseraDreamItem.InitItem looks up and fills.
 */
using UnityEngine;

public class yesraitem : MonoBehaviour
{
	public GameObject pgo_selectedhilight;

	public GameObject pgo_sweepable;

	public UILabel label_sweepable;

	public UISprite sprite_lock;

	public UISprite sprite_star1st;

	public UISprite sprite_star2nd;

	public UISprite sprite_star3rd;

	public UITexture texture_boss;

	public void LinkUI()
	{
	}
}
