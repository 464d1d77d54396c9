/*
 * Like goods_list, holds a title, close collider, grid and item object; Awake fills the title from
 * edStr under its own upgrade-list key.
 */
using UnityEngine;

public class goods_upgrade_list : MonoBehaviour
{
	public UILabel mltext_goodslist_title;

	public UnityEngine.BoxCollider button_close;

	public GameObject pgo_grid;

	public GameObject pgo_equipitem;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_goodslist_title)
		{
			mltext_goodslist_title.text = edStr.Inst.GetStr("goods_upgrade_list_mltext_goodslist_title");
		}
	}

	
	public void LinkUI()
	{
	}
}
