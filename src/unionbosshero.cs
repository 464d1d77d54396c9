/*
 * Holds one label and three sprite references, with no logic.
 */
using UnityEngine;

public class unionbosshero : MonoBehaviour {
		
	public UILabel label_jiabei;
	
	public UISprite sprite_add;
	
	public UISprite sprite_kuang;
	
	public UISprite sprite_zhujiang;

	
		
	public void LinkUI()
	{
	}

}
