/*
 * Holds a gift item's labels, buy collider, six reward slots and sale object, and on Awake writes
 * the edStr string for a fixed key into the already-bought label.
 */
using UnityEngine;

public class giftitem : MonoBehaviour
{
	public UISprite sprite_gem;

	public UILabel label_name;

	public UILabel label_number;

	public UILabel label_no;

	public UILabel label_charge_gift;

	public UILabel label_buy;

	public UnityEngine.BoxCollider btn_buy;

	public GameObject pgo_reward_1;

	public GameObject pgo_reward_2;

	public GameObject pgo_reward_3;

	public GameObject pgo_reward_4;

	public GameObject pgo_reward_5;

	public GameObject pgo_reward_6;

	public GameObject pgo_sale;

	public UILabel mltext_alreadybuy;

	private void Awake()
	{
		// With no edStr instance, Awake returns and the label keeps whatever text it already had.
		if (edStr.Inst == null)
		{
			return;
		}
		// Unity's object bool check skips the label when it is unassigned or destroyed.
		if (mltext_alreadybuy)
		{
			mltext_alreadybuy.text = edStr.Inst.GetStr("widget_giftitem_mltext_alreadybuy");
		}
	}

	
	public void LinkUI()
	{
	}
}
