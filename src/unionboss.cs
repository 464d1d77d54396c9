/*
 * Reference holder for a union boss panel, with title and numbered labels, three start-word
 * effects, a double sprite and four item objects; it contains no logic of its own.
 */
using UnityEngine;

public class unionboss : MonoBehaviour {
		
	public UILabel label_double;
	
	public UILabel label_title_1;
	
	public UILabel label_title_2;
	
	public UILabel label_title_3;
	
	public UILabel label_1a;
	
	public UILabel label_1b;
	
	public UILabel label_2a;
	
	public UILabel label_2b;
	
	public UILabel label_3;
	
	public GameObject fx_start_word01;
	
	public GameObject fx_start_word02;
	
	public GameObject fx_start_word03;
	
	public UISprite sprite_double;
	
	public GameObject pgo_unionboss_item1;
	
	public GameObject pgo_unionboss_item2;
	
	public GameObject pgo_unionboss_item3;
	
	public GameObject pgo_unionboss_item4;

	
		
	public void LinkUI()
	{
	}

}
