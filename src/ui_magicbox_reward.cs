/*
 * Holds Inspector-assigned references for a reward panel with a scroll view. On Awake it sets its
 * two mltext labels from edStr.Inst, and skips all text when edStr.Inst is null.
 */
using UnityEngine;

public class ui_magicbox_reward : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_getgift;
	public BoxCollider btn_mask;
	public UILabel label_count;
	public UILabel label_num;
	public UILabel mltext_lingqu;
	public UILabel mltext_mohejiangli;
	public UIScrollView scrollview_content;

	// Use this for initialization
	void Awake ()
	{
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_lingqu) {
			mltext_lingqu.text = edStr.Inst.GetStr ("ui_magicbox_reward_mltext_LingQu");
		}
		if (mltext_mohejiangli) {
			mltext_mohejiangli.text = edStr.Inst.GetStr ("ui_magicbox_reward_mltext_MoHeJiangLi");
		}
	}

	public void LinkUI ()
	{
	}
}
