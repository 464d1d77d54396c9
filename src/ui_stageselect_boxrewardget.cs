/*
 * Exposes close and get colliders, one reward object and three labels. On Awake it sets the three
 * mltext_ labels from edStr.Inst.GetStr, skipping all of them if edStr.Inst is null.
 */
using UnityEngine;

public class ui_stageselect_boxrewardget : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_get;
	public GameObject obj_reward_1;
	public UILabel mltext_baoxiang;
	public UILabel mltext_jiangli;
	public UILabel mltext_lingqu;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		// Keys use the prefix ui_stageSelect_boxRewardGet, whose casing differs from the class
		// name.
		if(mltext_baoxiang != null)
			mltext_baoxiang.text = edStr.Inst.GetStr("ui_stageSelect_boxRewardGet_mltext_BaoXiang");
		if(mltext_jiangli != null)
			mltext_jiangli.text = edStr.Inst.GetStr("ui_stageSelect_boxRewardGet_mltext_JiangLi");
		if(mltext_lingqu != null)
			mltext_lingqu.text = edStr.Inst.GetStr("ui_stageSelect_boxRewardGet_mltext_LingQu");

	}

	public void LinkUI()
	{
	}
}
