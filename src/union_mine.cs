/*
 * Reference holder for a mine display: labels for blood, damage, reward and truck name, five cart
 * objects, life and reward objects, a blood sprite and two textures. It has no logic.
 */
using UnityEngine;

public class union_mine : MonoBehaviour {
		
	public UILabel label_blood;
	public UILabel label_damage;
	public UILabel label_reward;

	public UILabel label_truck_name;
	
	public GameObject pgo_cart01;
	
	public GameObject pgo_cart02;
	
	public GameObject pgo_cart03;
	
	public GameObject pgo_cart04;
	
	public GameObject pgo_cart05;
	
	public GameObject pgo_damage;
	
	public GameObject pgo_progress_life;
	
	public GameObject pgo_reward;
	
	public UISprite sprite_blood;
	
	public UITexture texture_head;
	
	public UITexture texture_unionicon;

	
		
	public void LinkUI()
	{
	}

}
