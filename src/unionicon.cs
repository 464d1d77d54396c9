/*
 * Holds references for a union icon: two labels, a button collider and four textures, with no
 * logic.
 */
using UnityEngine;

public class unionicon : MonoBehaviour {
		
	public UILabel label_rob_num;
	
	public UILabel label_union_name;
	
	public BoxCollider btn_rob_star;
	
	public UITexture texture_robstar_icon;
	
	public UITexture texture_unioninfo_emblem0;
	
	public UITexture texture_unioninfo_emblem1;
	
	public UITexture texture_unioninfo_emblem2;

	
		
	public void LinkUI()
	{
	}

}
