/*
 * Holds one button collider, label and background sprite; no logic.
 */
using UnityEngine;

public class washattribute : MonoBehaviour {
		
	public BoxCollider btn_attribute;
	
	public UILabel label_attribute;
	
	public UISprite sprite_bg;

	
		
	public void LinkUI()
	{
	}

}
