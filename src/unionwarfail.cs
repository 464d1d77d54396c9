/*
 * Holds two title labels, two numbered labels and two start-word effects, without logic.
 */
using UnityEngine;

public class unionwarfail : MonoBehaviour {
		
	public UILabel label_title_1;
	
	public UILabel label_title_2;
	
	public UILabel label_1a;
	
	public UILabel label_2a;
	
	public GameObject fx_start_word01;
	
	public GameObject fx_start_word02;

	
		
	public void LinkUI()
	{
	}

}
