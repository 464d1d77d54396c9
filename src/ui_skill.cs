/*
 * Exposes two sprites, sprite_frame and sprite_red, for Inspector assignment, and nothing more.
 */
using UnityEngine;

public class ui_skill : MonoBehaviour
{
	public UISprite sprite_frame;
	public UISprite sprite_red;

	public void LinkUI()
	{
	}
}
