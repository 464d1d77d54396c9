/*
 * Reference holder for a tower display: three effects, burning and dead sprites, three labels and
 * a tower texture. It has no logic.
 */
using UnityEngine;

public class wartower : MonoBehaviour {
		
	public GameObject fx_boom;
	
	public GameObject fx_fire;
	
	public GameObject fx_fire_0;
	
	public UISprite sprite_burning;
	
	public UISprite sprite_dead;
	
	public UILabel label_damage;
	
	public UILabel label_tower_name;
	
	public UILabel label_towerhp_enemylist;
	
	public UITexture texture_tower;

	
		
	public void LinkUI()
	{
	}

}
