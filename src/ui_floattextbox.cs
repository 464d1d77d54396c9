/*
 * Only holds Inspector-assigned references to a text label and its background sprite.
 */
using UnityEngine;

public class ui_floattextbox : MonoBehaviour
{
	public UILabel label_text;
	public UISprite sprite_bg;

	public void LinkUI ()
	{
	}
}
