/*
 * Holds background and hint sprites and name and new labels; no logic.
 */
using UnityEngine;

public class huodongname : MonoBehaviour
{
	public UISprite sprite_bg;

	public UISprite sprite_hint;

	public UILabel label_name;

	public UILabel label_new;

	
	public void LinkUI()
	{
	}
}
