/*
 * Holds a label object, an item object and three numbered item widgets, with no behaviour.
 */
using UnityEngine;

public class widget_yserascrollitem : MonoBehaviour {
		
	public GameObject pgo_yseradifflabel;
	
	public GameObject pgo_yseraitem;
	
	public GameObject widget_yesraitem_1;
	
	public GameObject widget_yesraitem_2;
	
	public GameObject widget_yesraitem_3;

	
		
	public void LinkUI()
	{
	}

}
