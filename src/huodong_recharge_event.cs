/*
 * Holds references for permanent and month card panels, each with a texture, labels, icons and
 * go-to-recharge colliders, plus two hint sprites and a description label. Awake sets two captions
 * from edStr; their keys end in uppercase forms of the field suffixes.
 */
using UnityEngine;

public class huodong_recharge_event : MonoBehaviour
{
	public UITexture texture_permanent;

	public UILabel label_permanent;

	public UITexture texture_month;

	public UILabel label_month;

	public UnityEngine.BoxCollider btn_goto_recharge_1;

	public UILabel label_goto_1;

	public GameObject pgo_icon_permanent_1;

	public UnityEngine.BoxCollider btn_goto_recharge_2;

	public UILabel label_goto_2;

	public GameObject pgo_icon_month_1;

	public UILabel label_month_desc2;

	public UILabel label_desc;

	public GameObject pgo_permanent_card_panel;

	public GameObject pgo_month_card_panel;

	public GameObject pgo_icon_permanent_2;

	public GameObject pgo_icon_month_2;

	public UISprite sprite_hint_1;

	public UISprite sprite_hint_2;

	public UILabel mltext_gmjkhd30;

	public UILabel mltext_yyqjmtjl;

	private void Awake()
	{
		// Skipped entirely when edStr.Inst is null, leaving both captions as they were.
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_gmjkhd30)
		{
			mltext_gmjkhd30.text = edStr.Inst.GetStr("huodong_recharge_event_mltext_GMJKHD30");
		}
		if (mltext_yyqjmtjl)
		{
			mltext_yyqjmtjl.text = edStr.Inst.GetStr("huodong_recharge_event_mltext_YYQJMTJL");
		}
	}

	
	public void LinkUI()
	{
	}
}
