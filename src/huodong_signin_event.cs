/*
 * Holds the sign-in panel's item, sign, resign and reward description colliders, award and times
 * labels, and background, mask, overflag, desc and times sprites. Awake writes four captions from
 * edStr.
 */
using UnityEngine;

public class huodong_signin_event : MonoBehaviour
{
	public UnityEngine.BoxCollider btn_item;

	public UILabel label_awarddesc;

	public UnityEngine.BoxCollider btn_sign;

	public UILabel label_title_award;

	public UnityEngine.BoxCollider btn_rewarddesc;

	public UILabel label_times;

	public UnityEngine.BoxCollider btn_resign;

	public UILabel mltext_shuoming;

	public UILabel mltext_qiandao;

	public UILabel mltext_buqian;

	public UILabel mltext_byljqdcs;

	public UISprite sprite_bg;

	public UISprite sprite_mask;

	public UISprite sprite_overflag;

	public UISprite sprite_desc;

	public UISprite sprite_times_bg;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		// Keys use SignIn and word-initial capitals such as BuQian, so each must match its exact
		// string; captions are set independently in key order.
		if (mltext_buqian)
		{
			mltext_buqian.text = edStr.Inst.GetStr("huodong_SignIn_event_mltext_BuQian");
		}
		if (mltext_byljqdcs)
		{
			mltext_byljqdcs.text = edStr.Inst.GetStr("huodong_SignIn_event_mltext_BYLJQDCS");
		}
		if (mltext_qiandao)
		{
			mltext_qiandao.text = edStr.Inst.GetStr("huodong_SignIn_event_mltext_QianDao");
		}
		if (mltext_shuoming)
		{
			mltext_shuoming.text = edStr.Inst.GetStr("huodong_SignIn_event_mltext_ShuoMing");
		}
	}

	
	public void LinkUI()
	{
	}
}
