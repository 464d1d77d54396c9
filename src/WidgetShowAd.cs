/*
 * Shows a popup that offers rewards for watching an ad. It displays how many views remain, lists
 * reward icons looked up from question_id, closes on cancel, and on confirm asks the platform
 * helper to show the ad unit chosen by question_id before closing.
 */
using UnityEngine;
using System.Collections.Generic;

public class WidgetShowAd : WidgetState{
	public static WidgetShowAd share;
	private ui_widget_ad adui;

	/// <summary>
	/// question_id is added to this value to form the reward lookup key.
	/// </summary>
	private int rewardBase = 99999991;
	/// <summary>
	/// Slots for the reward icons by index: left at x -60 and right at x 60.
	/// </summary>
	private Vector3[] rewardPosition = new Vector3[]{
		new Vector3(-60f, 0, 0), new Vector3(60f, 0, 0)
	};

	private string[] ralvilorAd = new string[]{
		"YOUR_AD_UNIT_ID_1",//m1
		"YOUR_AD_UNIT_ID_2",//m2
		"YOUR_AD_UNIT_ID_3",//m3
		"YOUR_AD_UNIT_ID_4",//m4
		"YOUR_AD_UNIT_ID_5"//m5
	};
 
	public static WidgetShowAd Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit=false, object data=null, System.Action<int> action_destroy_me = null){
		// share holds the most recently created instance.
		share = CreateWidget<WidgetShowAd>(state_parent, ui_parent, data, action_destroy_me);
		return share;
	}

	public override void OnEnter()
	{
		CreateUIRoot("ui_new/ui_widget_ad");
		adui = mUIRoot.GetComponent<ui_widget_ad>();

		// Shows the remaining views as 5 minus question_id. For example, a question_id of 2 shows
		// "(3/5)".
		int mNum = 5 - GameRuntimeData.userinfo.question_id;
		adui.label_content.text = MLString.ralvilorAdReward1 + "(" + mNum + "/5)";
		adui.label_left.text = MLString.Text_QuXiao;
		adui.label_right.text = MLString.Text_QueDing;

		GenericHelper.NGUIOnClickSound(adui.btn_left.gameObject, OnBtnCancel);
		GenericHelper.NGUIOnClickSound(adui.btn_right.gameObject, OnBtnLoadAd);
		InitIcon();
	}
	
	public override void OnUpdate()
	{
	}

	public void InitIcon()
	{
		List<Card2pb.RandRewardDetail> mList = GameInfoDatabase.FindReward(rewardBase + GameRuntimeData.userinfo.question_id);
		GameObject reward_icon = GenericHelper.FindChildByName(adui.gameObject, "ad_reward_1", true);
		GameObject mBackGround = GenericHelper.FindChildByName(adui.gameObject, "Sprite_bak", true);
		// Clones the ad_reward_1 template under the background once per reward, places each clone
		// by its index and shows its object count.
		for (int i = 0; i < mList.Count; ++i)
		{
			GameObject subUI = NGUITools.AddChild(mBackGround, reward_icon);
			subUI.transform.localPosition = rewardPosition[i];

			GameObject iconUI = GenericHelper.FindChildByName(subUI, "icon", true);
			Icons mIcon = Icons.Get(iconUI);

			mIcon.Init(mList[i]);
            mIcon.TipText = mList[i].object_num.ToString();
            mIcon.ShowObjectNum();
			subUI.SetActive(true);
		}
		
	}

	void OnBtnCancel(GameObject go)
	{
		DestroyMe();
	}

	void OnBtnLoadAd(GameObject go)
	{
        // question_id picks the ad unit from ralvilorAd, so it has to stay within 0 to 4.
        PlatformFactory.getPlatformHelper().ShowAd(ralvilorAd[GameRuntimeData.userinfo.question_id]);
		// The popup closes right after the ad is requested, without waiting for the ad to finish.
		DestroyMe();
	}




}
