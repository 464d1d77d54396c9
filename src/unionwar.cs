/*
 * Reference holder for a union war panel: three title labels, two numbered labels, two start-word
 * effects and four item objects. Nothing runs here.
 */
using UnityEngine;

public class unionwar : MonoBehaviour {
		
	public UILabel label_title_1;
	
	public UILabel label_title_2;
	
	public UILabel label_title_3;
	
	public UILabel label_1a;
	
	public UILabel label_2a;
	
	public GameObject fx_start_word01;
	
	public GameObject fx_start_word02;
	
	public GameObject pgo_item1;
	
	public GameObject pgo_item2;
	
	public GameObject pgo_item3;
	
	public GameObject pgo_item4;

	
		
	public void LinkUI()
	{
	}

}
