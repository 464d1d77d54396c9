/*
 * Holds the same five references as widget_yserascrollitem under a different class name, with no
 * behaviour.
 */
using UnityEngine;

public class widget_yserascrollviewitem : MonoBehaviour {
		
	public GameObject pgo_yseradifflabel;
	
	public GameObject pgo_yseraitem;
	
	public GameObject widget_yesraitem_1;
	
	public GameObject widget_yesraitem_2;
	
	public GameObject widget_yesraitem_3;

	
		
	public void LinkUI()
	{
	}

}
