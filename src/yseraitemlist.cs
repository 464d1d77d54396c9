/*
 * Holds the title label, item group and three item slots that Yserascrollview fills.
 */
using UnityEngine;

public class yseraitemlist : MonoBehaviour
{
	public GameObject pgo_yseradifflabel;

	public GameObject pgo_yseraitem;

	public GameObject widget_yesraitem_1;

	public GameObject widget_yesraitem_2;

	public GameObject widget_yesraitem_3;

	public void LinkUI()
	{
	}
}
