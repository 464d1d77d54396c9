/*
 * Holds the gift code panel's get-gift collider and code label, and in Awake fills three captions
 * from edStr.
 */
using UnityEngine;

public class huodong_giftexchange_event : MonoBehaviour
{
	public UnityEngine.BoxCollider btn_get_gift;

	public UILabel label_libaoma;

	public UILabel mltext_input_gift_code;

	public UILabel mltext_lable_help;

	public UILabel mltext_lingqu;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		// Keys use mixed case such as GiftExchange and LingQu, so they cannot be built from the
		// lowercase field names.
		if (mltext_input_gift_code)
		{
			mltext_input_gift_code.text = edStr.Inst.GetStr("huodong_GiftExchange_event_mltext_input_gift_code");
		}
		if (mltext_lable_help)
		{
			mltext_lable_help.text = edStr.Inst.GetStr("huodong_GiftExchange_event_mltext_lable_help");
		}
		if (mltext_lingqu)
		{
			mltext_lingqu.text = edStr.Inst.GetStr("huodong_GiftExchange_event_mltext_LingQu");
		}
	}

	
	public void LinkUI()
	{
	}
}
