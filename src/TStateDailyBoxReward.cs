/*
 * Shows a popup for one daily activity box. OnEnter takes the DailyMissionTreasure passed as data,
 * builds the panel, styles the get button by the box status and lists the box's rewards from the
 * active config row at the box's index. Pressing a reward icon shows a shared tip, and releasing
 * hides it. The get button sends a claim only when the box is receivable. On success it refreshes
 * the day-mission widget, closes itself, shows a floating text and reports the box slot. OnLeave
 * destroys the tip and the panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class TStateDailyBoxReward : TempState
{
    public static TStateDailyBoxReward Create(GameObject parentObj, SceneState state, object input, Action<int> callback)
    {
        TStateDailyBoxReward tempStateDailyBoxReward = TempState.CreateTempState<TStateDailyBoxReward>(parentObj, state, input, callback);

        return tempStateDailyBoxReward;
    }

    private CommonTip mTip;

	private int mRewardId;

	private DailyMissionTreasure mTreasureData;

	private GameObject m_table;
    private GameObject m_award_item;
	private List<RandRewardDetail> m_RewardList = new List<RandRewardDetail>();

    public override void OnEnter()
    {
        // data must be a DailyMissionTreasure or the cast throws. The day-mission widget passes
        // the clicked box here.
        mTreasureData = (DailyMissionTreasure)data;
        CreateUI();
    }

    private void CreateUI()
    {
        GameObject ui_prefab = ResManager.LoadNGUIRes("ui_stageSelect_boxRewardGet");
        mUIRoot = NGUITools.AddChild(uiParent, ui_prefab);

        GameObject go = GenericHelper.FindChildByName(mUIRoot, "Btn_Get", false);

        if(go != null)
        {
            UISprite spr = go.GetComponent<UISprite>();
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(go, "mltext_LingQu", false);
            if(spr != null && label != null)
            {
                // Each status starts from the default sprite and claim text. Only Receivable swaps
                // the sprite, and None keeps both defaults.
                string spriteName = "new_all_zr_ann2";
                string text = MLString.Text_LingQu;
                switch(mTreasureData.status)
                {
                    case WidgetStateDayMission.StateRewardStatus.None:
                        break;
                    case WidgetStateDayMission.StateRewardStatus.NotReceivable:
                        text = MLString.Text00155;
                        break;
                    case WidgetStateDayMission.StateRewardStatus.Receivable:
                        spriteName = "new_all_ann1";
                        text = MLString.Text00156;
                        break;
                    case WidgetStateDayMission.StateRewardStatus.Received:
                        text = MLString.Text_YiLingQu;
                        break;
                }
                label.text = text;
                spr.spriteName = spriteName;
            }
        }
        // The handler is bound whatever the status, because OnBtnGet itself checks whether the box
        // is receivable.
        GenericHelper.NGUIOnClickSound(go, OnBtnGet);

        GameObject closeObj = GenericHelper.FindChildByName(mUIRoot, "btn_close", false);
        GenericHelper.NGUIOnClickSound(closeObj, OnBtnClose);


		// Activity
		ActiveConfig actConfig = GameInfoDatabase.info.activeConfig[mTreasureData.index];
		// index is vip*5 + slot, so activeConfig is read as five rows per VIP level. For example,
		// VIP 2 and slot 3 read row 13.
		m_RewardList = GameInfoDatabase.FindReward(actConfig.reward_id);

		m_table = GenericHelper.FindChildByName(mUIRoot, "Table", false);
        m_award_item = GenericHelper.FindChildByName(mUIRoot, "award_item", true);
        // The template stays hidden so that only its clones appear in the table.
        m_award_item.SetActive(false);

		UITable pTable = m_table.GetComponent<UITable>();
		// One column per reward puts all the icons on a single row.
		pTable.columns = m_RewardList.Count;

		foreach(RandRewardDetail itr in m_RewardList)
			InitReward(itr);
    }

	private void InitReward(RandRewardDetail reward)
	{
		GameObject rw = NGUITools.AddChild(m_table.gameObject, m_award_item);
		rw.SetActive(true);
		
		Icons iconItem = Icons.Get(rw);
        iconItem.ShowObjectNum(null);
		iconItem.Init(reward);
		iconItem.EnableCollider();
		
		// Press shows the tip for this icon and release hides it. All icons share mTip, so the
		// latest press decides what it shows.
		UIEventListener.Get(rw).onPress = (go, state) => 
		{
			if(state)
				ShowTip(iconItem.RewardInfo);
			else 
				HideTip();
		};
		
	}

    public void ShowTip(RewardInfo rewardInfo)
    {

        if (rewardInfo == null)
        {
            return;
        }
        // The tip is created on the first press and reused after that, and OnLeave destroys it.
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    public override void OnUpdate()
    {
    }

    public override void OnLeave()
    {
        if (mTip)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }


        if (null != mUIRoot)
        {
            GameObject.Destroy(mUIRoot);
        }
    }

    private void OnBtnGet(GameObject go)
    {
        if (mTreasureData.IsGetReward())
        {
            Card2pb.ActRewardRequest request = new Card2pb.ActRewardRequest();
            request.id = mTreasureData.id;
            // id is vip*10 + slot, so id % 10 recovers the slot 0 to 4. For example, VIP 2 and
            // slot 3 give id 23 and index 3, which is reported as daily4.
            int index = mTreasureData.id %10;
            WWWRequest getRequest 
            = 
            WWWRequestHelper.SendRequest2<Card2pb.ActRewardRequest, Card2pb.ActRewardResponse>(WWWURL.getActivityReward,
                request,
                response =>
                {
                                        
                    // A false status only logs, and the popup stays open.
                    if (!response.status)
                    {
                        Logger.Out(typeof(MailItem), LogLevel.DEBUG, "DailyTreasure response status is false!");
                        return;
                    }
                    // The day-mission boxes and activity bar are refreshed before this popup
                    // closes over them.
                    WidgetStateDayMission.share.UpdateActive();
                    OnBtnClose(null);
                    FloatTextBox.Create(StateManager.share.ngui_2d_root.gameObject, MLString.Text_YiLingQu);

                    //Report
                    if(index == 0)
                    {
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.daily1);
                    }else if(index == 1)
                    {
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.daily2);
                    }else if(index == 2)
                    {
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.daily3);
                    }else if(index == 3)
                    {
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.daily4);
                    }else if(index == 4)
                    {
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.daily5);
                    }
                });
        }
    }

    private void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }
}
