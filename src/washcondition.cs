/*
 * Holds three labels, four button colliders and a lock sprite; nothing runs here.
 */
using UnityEngine;

public class washcondition : MonoBehaviour {
		
	public UILabel label_attribute;
	
	public UILabel label_num;
	
	public UILabel label_tip;
	
	public BoxCollider btn_increase;
	
	public BoxCollider btn_max;
	
	public BoxCollider btn_popup;
	
	public BoxCollider btn_reduce;
	
	public UISprite sprite_lock;

	
		
	public void LinkUI()
	{
	}

}
