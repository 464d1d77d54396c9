/*
 * Shows a ranking activity panel: when the entry is selected it builds the panel from a prefab,
 * asks the server for a leaderboard and fills a wrapped scroll list plus a row for the player.
 * UpdateUI builds the panel and calls RefreshUI, which sets the description and calls InitRequest.
 * The response callback runs InitRankItem, which stores the users, sizes the wrap list and fills
 * the self row; OnInitializeItem then fills each visible row from mUsers. The first option's id
 * drives every choice along this path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Card2pb;

public class HuodongItemRank : HuodongItem
{
	GameObject m_Panel;
	huodong_rank ui_hdme;
	
	////对战排名
    private List<LeadBoardUser> mUsers = null;
	/// <summary>
	/// Set before a leaderboard request is sent and cleared when its callback finishes or when the
	/// panel is rebuilt, so a request that never answers does not block later refreshes.
	/// </summary>
	private bool IsRequesting = false;
	private bool isFinish;
    #region 生命周期
    public HuodongItemRank()
    {}
    protected override void UpdateUI()
    {
		IsRequesting = false;
		if(m_Panel)
		{
			UnityEngine.Object.Destroy(m_Panel);
			m_Panel = null;
		}
		// Only the selected entry owns a panel; an unselected one just loses its old panel.
		if(huodongInfo.isSelect == true)
		{
			GameObject prefab = ResManager.LoadNGUIRes("ui_new/huodong_rank");
			m_Panel = NGUITools.AddChild(m_parentUI.pgo_right_panel, prefab);
			ui_hdme = m_Panel.GetComponent<huodong_rank>();
			// The list, self row and tip stay hidden until InitRankItem has data, so nothing
			// half-filled shows while the request is pending.
			ui_hdme.scrollview_rank.gameObject.SetActive(false);
			ui_hdme.widget_huodongrankitem_self.gameObject.SetActive(false);
			ui_hdme.pgo_tip.gameObject.SetActive(false);
			RefreshUI();
		}
    }

    void Update()
    {
        // Runs only once a leaderboard has arrived and the panel exists; the countdown is
        // rewritten each frame from the first option's endTime.
        if (mUsers != null && m_opts != null && ui_hdme != null)
        {
            ui_hdme.label_time.text = string.Format(MLString.HuodongRankItemTime, MyTime.GetRemainingTime(m_opts[0].endTime));
        }
    }

    protected override void ClickMe(GameObject go)
    {
        base.ClickMe(go);

    }

    public override void DestroyMe()
    {
        base.DestroyMe();
        UnityEngine.Object.Destroy(m_Panel);
    }

    public override void DestroyPanel()
    {
        if (m_Panel)
        {
            UnityEngine.Object.Destroy(m_Panel);
            m_Panel = null;
        }
    }
    #endregion  

	#region 界面刷新
    public void RefreshUI()
	{
        // An empty option list means the activity has ended: a tip is shown and the shared current
        // selection is cleared instead of loading rank data.
        if (m_opts == null || m_opts.Count == 0)
        {
            //NOTICE: 活动结束了
            isFinish = true;
            TopbarPanel.PopupTip(string.Empty, MLString.Event_AllClaim);
            WidgetStateHuodong.currentInfo = null;
            return;
        }

        if (m_opts[0] == null)
        {
            return;
        }


        // Each known option id gets its own description; any other id keeps whatever text the
        // prefab holds.
        if (m_opts[0].id == 224)
        {
            ui_hdme.mltext_desc.text = edStr.Inst.GetStr("huodong_rank_mltext_desc");
        }
        else if (m_opts[0].id == 243)
        {
            ui_hdme.mltext_desc.text = MLString.HuodongRankItemDrawDesc;
        }
        else if (m_opts[0].id == 244)
        {
            ui_hdme.mltext_desc.text = string.Empty;
        }
        else if (m_opts[0].id == 245)
        {
            ui_hdme.mltext_desc.text = MLString.HuodongRankItemScoreDesc;
        }
        else if (m_opts[0].id == 246)
        {
            ui_hdme.mltext_desc.text = string.Empty;
        }
		InitRequest();
	}
	#endregion
	
	#region get data from server

	void InitRequest()
	{
		if (IsRequesting)
		{
			return;
		}
		IsRequesting = true;

		Card2pb.LeadBoardRequest request = new Card2pb.LeadBoardRequest();
        // The option id maps one to one onto the leaderboard kind sent to the server; an unlisted
        // id leaves kind at its default.
        if (m_opts[0].id == 224)
        {
            request.kind = 2;
        }
        else if (m_opts[0].id == 243)
        {
            request.kind = 22;
        }
        else if (m_opts[0].id == 244)
        {
            request.kind = 23;
        }
        else if (m_opts[0].id == 245)
        {
            request.kind = 24;
        }
        else if (m_opts[0].id == 246)
        {
            request.kind = 25;
        }
        WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardRequest, Card2pb.LeadBoardResponse>(
			WWWURL.getRankinglist, 
			request, 
            delegate(Card2pb.LeadBoardResponse response)
			{
				// The finally clears the flag even if filling the list throws, so one bad response
				// cannot block every later refresh.
				try
				{
					InitRankItem(response);
				}
				finally
				{
					IsRequesting = false;
				}
			}, true, true, 100f);
    }

    void InitRankItem(Card2pb.LeadBoardResponse response)
    {
        // With no data only the wrap list is hidden; the scroll view, self row and tip stay hidden
        // from UpdateUI.
        if (response == null || response.users == null)
        {
            ui_hdme.wrap_list_item.gameObject.SetActive(false);
            return;
        }

        mUsers = response.users;

        if (m_opts[0].id == 224)
        {
            {
                // For this option, users under 10000 fight points are removed from the received
                // list itself, so the count and indexes used below match what is shown.
                mUsers.RemoveAll(s => s.fight_point < 10000);
            }
        }

        ui_hdme.wrap_list_item.onInitializeItem = OnInitializeItem;
        // The range runs from -(Count-1) to 0 and OnInitializeItem negates realIndex: with 5 users
        // minIndex is -4, so realIndex 0..-4 maps to mUsers[0]..mUsers[4].
        ui_hdme.wrap_list_item.minIndex = -mUsers.Count + 1;
        ui_hdme.wrap_list_item.maxIndex = 0;
        ui_hdme.wrap_list_item.gameObject.SetActive(true);
        ui_hdme.wrap_list_item.ResetScrollView();

        //show my info---------------------------------------------
        GameObject selfGo = ui_hdme.widget_huodongrankitem_self;
		HuodongItemRankItem hpanel = selfGo.GetComponent<HuodongItemRankItem>();
		if (hpanel == null) hpanel = selfGo.AddComponent<HuodongItemRankItem>();
        // Set before either Init call, since both branch on optid to pick the score text.
        hpanel.optid = m_opts[0].id;

        if(response.own != null)
        {
            // The reward is found by matching the player's rank to an entry's times; no match
            // means the player is outside the rewarded ranks and is shown as unranked.
            Card2pb.RewardInfo rewardInfo = m_opts[0].reward_info.Find(s => s.times == response.own.rank);
            if (rewardInfo == null)
            {
                ui_hdme.widget_huodongrankitem_self.gameObject.SetActive(true);
				hpanel.InitSelfData();
            }
            else
            {
                ui_hdme.widget_huodongrankitem_self.gameObject.SetActive(true);

                if (m_opts[0].id == 224)
                {
                    // Mirrors the list filter: under 10000 fight points the player shows as
                    // unranked even when a reward matches the rank.
                    if (response.own.fight_point < 10000)
                    {
                        hpanel.InitSelfData();
                    }
                    else
                    {
                        hpanel.InitUserData(response.own, rewardInfo.original_price);
                    }
                }
                else
                {
                    hpanel.InitUserData(response.own, rewardInfo.original_price);
                }
            }
        }
        else
        {
            ui_hdme.widget_huodongrankitem_self.gameObject.SetActive(true);
			hpanel.InitSelfData();
        }

        ui_hdme.scrollview_rank.gameObject.SetActive(true);
        ui_hdme.pgo_tip.gameObject.SetActive(true);

    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
		HuodongItemRankItem panel = go.GetComponent<HuodongItemRankItem>();
		if(panel == null) panel = go.AddComponent<HuodongItemRankItem>();
        panel.optid = m_opts[0].id;

        realIndex = -realIndex;

        int count = mUsers.Count;
        // Pooled items outside the data range are hidden rather than filled, which also covers a
        // list shorter than the pool.
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }

        // Each row's reward is looked up by rank as for the self row; without a match the error is
        // logged and the row is not refilled.
        Card2pb.RewardInfo rewardInfo = m_opts[0].reward_info.Find(s => s.times == mUsers[realIndex].rank);
        if (rewardInfo == null)
        {
            Debug.LogError("reward info not found : " + mUsers[realIndex]);
        }
        else
        {
            panel.InitUserData(mUsers[realIndex], rewardInfo.original_price);
        }
    }
    #endregion

}
