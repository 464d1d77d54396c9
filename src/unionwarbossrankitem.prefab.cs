/*
 * Holds the labels, head button collider, icon texture and rank-number texture of one rank row; it
 * has no logic.
 */
using UnityEngine;

public class unionwarbossrankitem : MonoBehaviour {
		
	public UILabel label_area;
	
	public UILabel label_level;
	
	public UILabel label_playername;
	
	public UILabel label_rank;
	
	public UILabel label_totalscore;
	
	public UILabel label_vip;
	
	public BoxCollider btn_head;
	
	public UITexture texture_icon;
	
	public UITexture texture_ranknum;

	
		
	public void LinkUI()
	{
	}

}
