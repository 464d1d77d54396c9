/*
 * Holds a goods list panel's title label, grid, equip item object, close collider and info widget,
 * and in Awake sets the title from edStr when both the instance and the label exist.
 */
using UnityEngine;

public class goods_list : MonoBehaviour
{
	public UILabel mltext_goodslist_title;

	public GameObject pgo_grid;

	public GameObject pgo_equipitem;

	public UnityEngine.BoxCollider button_close;

	public GameObject widget_goodsinfo;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_goodslist_title)
		{
			mltext_goodslist_title.text = edStr.Inst.GetStr("goods_list_mltext_goodslist_title");
		}
	}

	
	public void LinkUI()
	{
	}
}
