/*
 * Holds a dayrecharge row's progress sprite and slider, name, old, now and progress labels, reward
 * collider, sale object and six numbered captions. Awake fills each caption from edStr under a key
 * ending in the same digit.
 */
using UnityEngine;

public class huodong_dayrecharge : MonoBehaviour
{
	public UISprite sprite_progress;

	public UILabel label_progress;

	public UnityEngine.BoxCollider btn_reward;

	public UILabel label_name;

	public UILabel label_old;

	public UISlider slider_bar;

	public UILabel label_now;

	public GameObject pgo_sale;

	public UILabel mltext_progress1;

	public UILabel mltext_progress2;

	public UILabel mltext_progress3;

	public UILabel mltext_progress4;

	public UILabel mltext_progress5;

	public UILabel mltext_progress6;

	private void Awake()
	{
		// Without an edStr instance no caption changes, and nothing in this class retries later.
		if (edStr.Inst == null)
		{
			return;
		}
		// Each caption is checked alone, so leaving mltext_progress3 unassigned still fills 1, 2
		// and 4 to 6.
		if (mltext_progress1)
		{
			mltext_progress1.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress1");
		}
		if (mltext_progress2)
		{
			mltext_progress2.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress2");
		}
		if (mltext_progress3)
		{
			mltext_progress3.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress3");
		}
		if (mltext_progress4)
		{
			mltext_progress4.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress4");
		}
		if (mltext_progress5)
		{
			mltext_progress5.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress5");
		}
		if (mltext_progress6)
		{
			mltext_progress6.text = edStr.Inst.GetStr("huodong_dayrecharge_mltext_progress6");
		}
	}

	
	public void LinkUI()
	{
	}
}
