/*
 * Drives a ranking screen with four tabs: score rewards, weekly ranking, weekly ranking rewards
 * and victory rewards. It switches between three panels (pgo_markrewards, pgo_ranklist,
 * pgo_rewardranklist) and fills NGUI wrap lists from reward tables or from server data. OnEnter
 * builds the UI, then UpdateUI binds the buttons and calls GetResponse. The response callback
 * stores the weekly ranking and opens the panel that matches the static scoreranktype. Each tab
 * handler rewrites scoreranktype, so the value is shared by every handler and persists between
 * openings of the screen.
 */
using UnityEngine;
using Card2pb;
using System.Collections.Generic;

/// <summary>
/// 排行榜界面
/// </summary>
public class StateScoreRankList : SceneState {
    #region 实现类
	
	/// <summary>
	/// Selects which panel and title are shown; the shown code compares these values but never uses
	/// their numbers.
	/// </summary>
	public enum ScoreRanktype
	{		
		ScoreRank = 1,
		ScoreWeekRank = 2,
		ScoreWeekRewardRank = 3,
		VictoryRank = 4
	}
	
	/// <summary>
	/// Static, so the tab chosen last is still set the next time the screen opens; UpdateUI and the
	/// GetResponse callback read it to pick the starting panel.
	/// </summary>
	public static ScoreRanktype scoreranktype = ScoreRanktype.ScoreRank;
	
	/// <summary>
	/// Filled by Initrewardlist from the player's scorepvp_group; null when the group is neither 1
	/// nor 2.
	/// </summary>
	private RewardPvpScoreArena[] mrewardlist;
	
	private RewardPvpScoreArena[] mweekrewardlist;
	
	/// <summary>
	/// Rebuilt by InitVictoryRankItem on each call from reward entries whose type equals 15.
	/// </summary>
	private RewardArena[] mLianshengRewardlist;
	
	/// <summary>
	/// Cached by UpdateUI; OnBtnMarkRank and OnBtnVictoryRank call ResetPosition on it, so those
	/// clicks rely on UpdateUI having run first.
	/// </summary>
	private UIScrollView rewardscrollview;
	
	/// <summary>
	/// Starts empty and is replaced by the server list in the GetResponse callback.
	/// </summary>
	private List<PlayerContainer> mcontainerlist = new List<PlayerContainer>();
	
	private void UpdateUI()
	{
		ui.label_mymark.text = string.Empty;
		ui.label_mymark.gameObject.SetActive(true);
		// Looks up the scroll view inside the reward panel by name, which is why the panel must
		// contain a child called reward_Scroll_View.
		GameObject rewardscrollviewgo = GenericHelper.FindChildByName(ui.pgo_markrewards, "reward_Scroll_View", true);
		rewardscrollview = rewardscrollviewgo.GetComponent<UIScrollView>();
		
		GenericHelper.NGUIOnClickSound(ui.btn_markreward.gameObject, OnBtnMarkRank,string.Empty);
		
		GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnWeekRank,string.Empty);

		GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnWeekRewardRank,string.Empty);
		
		GenericHelper.NGUIOnClickSound(ui.btn_victoryreward.gameObject, OnBtnVictoryRank,string.Empty);
		
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnCloseRank,string.Empty);
		
		GenericHelper.NGUIOnClickSound(ui.btn_goto.gameObject, OnBtnGoto,string.Empty);
		
		// Sets the title right away; GetResponse sets it again once data arrives.
		UpdateTitleByType(scoreranktype);
		
		// Called last, so the final choice of panel happens in the asynchronous callback, not
		// here.
		GetResponse();
	}
	
	/// <summary>
	/// Moves between related views based on the current type: ScoreRank and VictoryRank reload
	/// their own lists, and ScoreWeekRank switches to ScoreWeekRewardRank. ScoreWeekRewardRank
	/// switches back to ScoreWeekRank only when the score ring reports it has started.
	/// </summary>
	private void OnBtnGoto(GameObject go)
	{
		if(scoreranktype == ScoreRanktype.ScoreRank)//排行奖励界面
		{
			ui.label_mymark.text = MLString.TextMarkRankTitle;
			ui.label_mymark.text = string.Empty;
			UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
			Spritedi.gameObject.SetActive(false);
			ui.pgo_markrewards.gameObject.SetActive(true);
			ui.pgo_rewardranklist.gameObject.SetActive(false);
			ui.pgo_ranklist.gameObject.SetActive(false);
			InitRankItem();
			HideMyPanel();
			scoreranktype = ScoreRanktype.ScoreRank;
			UpdateTitleByType(scoreranktype);
		}
		else if (scoreranktype == ScoreRanktype.ScoreWeekRank)//周排行列表
		{
			ui.pgo_markrewards.gameObject.SetActive(false);
			ui.pgo_rewardranklist.gameObject.SetActive(true);
			ui.pgo_ranklist.gameObject.SetActive(false);
			InitweekRewardRankItem();
			InitMyWeekRank();
			scoreranktype = ScoreRanktype.ScoreWeekRewardRank;
			UpdateTitleByType(scoreranktype);
			ui.label_goto.text = MLString.TextBenzhouPaihang;
			ui.label_mymark.text = MLString.TextWeekRankTitle;
			UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
			Spritedi.gameObject.SetActive(true);
		}
		else if (scoreranktype == ScoreRanktype.ScoreWeekRewardRank)//周排行奖励
		{
			// When the ring has not started, a warning box opens and scoreranktype stays
			// ScoreWeekRewardRank.
			if (StateScoreRing.share.m_isStart)
			{
				ui.pgo_markrewards.gameObject.SetActive(false);
				ui.pgo_rewardranklist.gameObject.SetActive(false);
				ui.pgo_ranklist.gameObject.SetActive(true);
				
				InitweekRankItem();
				ui.label_mymark.text = string.Format(MLString.TextWoDeJifen,GameRuntimeData.userinfo.scorepvp_week_integral);
				InitMyWeekRank();
				HideMyPanel();
				scoreranktype = ScoreRanktype.ScoreWeekRank;
				UpdateTitleByType(scoreranktype);
				ui.label_goto.text = MLString.TextChaKanJiangLi;
				UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
				Spritedi.gameObject.SetActive(true);
			}
			else
			{
				WarningBoxData warn = new WarningBoxData();
				warn.body =MLString.TextBenZhouJiFenSaiShangWeiKaiQi;
				TStateWarningBox.Create(warn, null);
				return;
			}
		}
		else if (scoreranktype == ScoreRanktype.VictoryRank)//轮数排行奖励界面
		{
			ui.label_mymark.text = string.Empty;
			UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
			Spritedi.gameObject.SetActive(false);
			ui.pgo_markrewards.gameObject.SetActive(true);
			ui.pgo_rewardranklist.gameObject.SetActive(false);
			ui.pgo_ranklist.gameObject.SetActive(false);
			InitVictoryRankItem();
			HideMyPanel();
			scoreranktype = ScoreRanktype.VictoryRank;
			UpdateTitleByType(scoreranktype);	
		}
	}
	
	//周排行界面
	private void OnBtnWeekRank(GameObject go)
	{
		ui.pgo_markrewards.gameObject.SetActive(false);
		ui.pgo_rewardranklist.gameObject.SetActive(false);
		ui.pgo_ranklist.gameObject.SetActive(true);
		InitweekRankItem();
		InitMyWeekRank();
		scoreranktype = ScoreRanktype.ScoreWeekRank;
		UpdateTitleByType(scoreranktype);
		ui.label_mymark.text = string.Empty;
		UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
		Spritedi.gameObject.SetActive(false);
	}
	
	//排行界面
	private void OnBtnMarkRank(GameObject go)
	{
		ui.pgo_markrewards.gameObject.SetActive(true);
		ui.pgo_rewardranklist.gameObject.SetActive(false);
		ui.pgo_ranklist.gameObject.SetActive(false);
		// The reward panel is shared with the victory list, so each tab reassigns the wrap list's
		// callback before it is shown.
		InitRankItem();
		HideMyPanel();
		scoreranktype = ScoreRanktype.ScoreRank;
		UpdateTitleByType(scoreranktype);
		ui.label_mymark.text = string.Empty;
		UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
		Spritedi.gameObject.SetActive(false);
		// Scrolls the reused reward list back to its start so it does not keep the victory list's
		// offset.
		rewardscrollview.ResetPosition();
	}
	
	//周排行奖励界面
	private void OnBtnWeekRewardRank(GameObject go)
	{
		ui.pgo_markrewards.gameObject.SetActive(false);
		ui.pgo_rewardranklist.gameObject.SetActive(true);
		ui.pgo_ranklist.gameObject.SetActive(false);
		InitweekRewardRankItem();
		InitMyWeekRank();
		HideMyPanel();
		scoreranktype = ScoreRanktype.ScoreWeekRewardRank;
		UpdateTitleByType(scoreranktype);
		ui.label_mymark.text = MLString.TextWeekRankTitle;
		UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
		Spritedi.gameObject.SetActive(true);
	}
	
	//轮数排行奖励界面
	private void OnBtnVictoryRank(GameObject go)
	{
		ui.pgo_markrewards.gameObject.SetActive(true);
		ui.pgo_rewardranklist.gameObject.SetActive(false);
		ui.pgo_ranklist.gameObject.SetActive(false);
		InitVictoryRankItem();
		HideMyPanel();
		scoreranktype = ScoreRanktype.VictoryRank;
		UpdateTitleByType(scoreranktype);
		ui.label_mymark.text = string.Empty;
		UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
		Spritedi.gameObject.SetActive(false);
		rewardscrollview.ResetPosition();
	}
	
	// 更新标题
	private void UpdateTitleByType(ScoreRanktype type){
		// Picks between two titles by scorepvp_group: group 1 gets one string and every other
		// group value gets the other. VictoryRank has a single title.
		switch(type){
			case ScoreRanktype.ScoreRank:
				if(GameRuntimeData.userinfo.scorepvp_group == 1){
					ui.label_title.text = MLString.TextFishJifenReward;
				}else{
					ui.label_title.text = MLString.TextNoFishJifenReward;
				}
				break;
			case ScoreRanktype.ScoreWeekRank:
				if(GameRuntimeData.userinfo.scorepvp_group == 1){
					ui.label_title.text = MLString.TextFishPaihang;
				}else{
					ui.label_title.text = MLString.TextNoFishPaihang;
				}
				break;
			case ScoreRanktype.ScoreWeekRewardRank:
				if(GameRuntimeData.userinfo.scorepvp_group == 1){
					ui.label_title.text = MLString.TextFishPaihangjiangli;
				}else{
					ui.label_title.text = MLString.TextNoFishPaihangjiangli;
				}
				break;
			case ScoreRanktype.VictoryRank :
				ui.label_title.text = MLString.scoreringvictoryreward;
				break;
			}
	}

    private void OnBtnCloseRank(GameObject go)
    {
        OnLeave();
    }
	
	/// <summary>
	/// Group 1 maps to reward types 3 (score list) and 1 (weekly list); group 2 maps to types 4 and
	/// 2. Any other group leaves both arrays null. It runs before each list build, so a changed
	/// group is picked up.
	/// </summary>
	private void Initrewardlist()
	{
		if(GameRuntimeData.userinfo.scorepvp_group == 1)
		{
		    mrewardlist = GameInfoDatabase.FindRewardPvpScoresByType(3);
			mweekrewardlist = GameInfoDatabase.FindRewardPvpScoresByType(1);
		}
		else if(GameRuntimeData.userinfo.scorepvp_group == 2)
		{
			mrewardlist = GameInfoDatabase.FindRewardPvpScoresByType(4);
			mweekrewardlist = GameInfoDatabase.FindRewardPvpScoresByType(2);
		}
		else
		{
			mrewardlist = null;
			mweekrewardlist = null;	
		}
	}
	
	/// <summary>
	/// Row callback for the score reward list. The wrap list runs indices from 0 down to
	/// -(Length-1), and negating them gives the array index. With Length 5, minIndex is -4, and
	/// realIndex -3 maps to mrewardlist[3].
	/// </summary>
	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		ScoreRankListItem item = go.GetComponent<ScoreRankListItem>();		
		if (item == null) {
			// The row component is added the first time a row is used, so the row prefab does not
			// need to carry it.
			item = go.AddComponent<ScoreRankListItem>();		
		}
		
		realIndex = -realIndex;
		int maxcount = mrewardlist.Length;
		// Rows outside the data range are hidden instead of filled.
		if(realIndex < 0 || realIndex >= maxcount){
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);
		item.InitItem(mrewardlist[realIndex]);
	}
	
	
	/// <summary>
	/// 初始化列表项
	/// </summary>
	private void InitRankItem()
	{
		// A null or empty array returns early and leaves the wrap list's previous callback and
		// index range unchanged.
		Initrewardlist();
		if (mrewardlist == null)
		{
			return;
		}
		if (mrewardlist.Length == 0)
		{
			return;
		}

        // wrap_list_item is shared with the victory list, so whichever Init method ran last
        // decides which data the rows show.
        ui.wrap_list_item.onInitializeItem = OnInitializeItem;
		// The index range is negative, so the first entry sits at index 0. With 5 entries,
		// minIndex = -5 + 1 = -4 and maxIndex = 0.
		ui.wrap_list_item.minIndex = -mrewardlist.Length+ 1;
		ui.wrap_list_item.maxIndex = 0;
		ui.wrap_list_item.gameObject.SetActive(true);
		// Resets the scroll view so rows are laid out again for the new range and callback.
		ui.wrap_list_item.ResetScrollView();
	}
	
	private void InitVictoryRankItem()
	{
		// Filters the full arena reward table each call, keeping only entries with type 15, in
		// table order.
		List<RewardArena> rewardlist =  GameInfoDatabase.info.rewardArena;
		List<RewardArena> lianshengRewardlist = new List<RewardArena>();
		foreach(RewardArena i in  rewardlist){
			if(i.type == 15){	
		    	lianshengRewardlist.Add(i);	
			}
		}
		mLianshengRewardlist = lianshengRewardlist.ToArray();
		if (mLianshengRewardlist == null)
		{
			return;
		}
		if (mLianshengRewardlist.Length == 0)
		{
			return;
		}

        ui.wrap_list_item.onInitializeItem = OnInitializeItemVictory;
		ui.wrap_list_item.minIndex = -mLianshengRewardlist.Length+ 1;
		ui.wrap_list_item.maxIndex = 0;
		ui.wrap_list_item.gameObject.SetActive(true);
		ui.wrap_list_item.ResetScrollView();
	}
	
	/// <summary>
	/// Same negated-index mapping as OnInitializeItem, but reads mLianshengRewardlist and fills
	/// rows with InitVictoryItem.
	/// </summary>
	private void OnInitializeItemVictory(GameObject go, int wrapIndex, int realIndex)
	{
		ScoreRankListItem item = go.GetComponent<ScoreRankListItem>();		
		if (item == null) {
			item = go.AddComponent<ScoreRankListItem>();		
		}
		
		realIndex = -realIndex;
		int maxcount = mLianshengRewardlist.Length;
		if(realIndex < 0 || realIndex >= maxcount){
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);
		item.InitVictoryItem(mLianshengRewardlist[realIndex]);
	}
	
	
	/// <summary>
	/// Requests the group ranking with type 2. The callback first shows the weekly ranking panel,
	/// then switches panels according to scoreranktype.
	/// </summary>
	private void GetResponse()
	{
		WWWRequestHelper.SendRequest2<scorePvpGroupRankRequest,scorePvpGroupRankResponse>(
			WWWURL.randpvpscoreplayer,
			new scorePvpGroupRankRequest(){
				type = 2
			},
			delegate(scorePvpGroupRankResponse r){
				// Replaces the cached list; if the response holds null, InitweekRankItem returns
				// without touching the weekly list.
				mcontainerlist = r.scorepvprankdata;
				InitweekRankItem();
				ui.pgo_ranklist.gameObject.SetActive(true);
				ui.pgo_markrewards.gameObject.SetActive(false);
				ui.pgo_rewardranklist.gameObject.SetActive(false);
				// The ScoreWeekRank branch keeps the ranking panel shown above and fills the
				// player's own row.
				if(scoreranktype == ScoreRanktype.ScoreWeekRank)
				{
					InitMyWeekRank();
					ui.label_mymark.text = string.Format(MLString.TextWoDeJifen,GameRuntimeData.userinfo.scorepvp_week_integral);
					ui.label_goto.text = MLString.TextChaKanJiangLi;
					ui.btn_goto.gameObject.SetActive(true);
					UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
					
					ui.label_mymark.text = string.Empty;
					Spritedi.gameObject.SetActive(false);
				}
				else if(scoreranktype == ScoreRanktype.ScoreWeekRewardRank)
				{
					ui.pgo_markrewards.gameObject.SetActive(false);
					ui.pgo_rewardranklist.gameObject.SetActive(true);
					ui.pgo_ranklist.gameObject.SetActive(false);
					InitweekRewardRankItem();
					ui.label_mymark.text = MLString.TextWeekRankTitle;
					InitMyWeekRank();
					HideMyPanel();
					// Sets the tab toggles by hand so the highlighted tab matches the panel chosen
					// here rather than by a click.
					ui.btn_rankreward.gameObject.GetComponent<UIToggle>().value = true;
					ui.btn_rank.gameObject.GetComponent<UIToggle>().value = false;
					ui.label_goto.text = MLString.TextBenzhouPaihang;
					ui.btn_goto.gameObject.SetActive(true);
					UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
					Spritedi.gameObject.SetActive(true);
				}
				else if(scoreranktype == ScoreRanktype.ScoreRank)
				{
					ui.pgo_markrewards.gameObject.SetActive(true);
					ui.pgo_rewardranklist.gameObject.SetActive(false);
					ui.pgo_ranklist.gameObject.SetActive(false);
					ui.label_mymark.text = MLString.TextMarkRankTitle;
					ui.label_mymark.text = string.Empty;
					InitRankItem();
					HideMyPanel();
					ui.btn_markreward.gameObject.GetComponent<UIToggle>().value = true;
					ui.btn_rank.gameObject.GetComponent<UIToggle>().value = false;
					scoreranktype = ScoreRanktype.ScoreRank;
					UpdateTitleByType(scoreranktype);	
					ui.btn_goto.gameObject.SetActive(false);
					UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
					Spritedi.gameObject.SetActive(false);
				}
				else if(scoreranktype == ScoreRanktype.VictoryRank)
				{
					ui.pgo_markrewards.gameObject.SetActive(true);
					ui.pgo_rewardranklist.gameObject.SetActive(false);
					ui.pgo_ranklist.gameObject.SetActive(false);
					ui.label_mymark.text = string.Empty;
					InitVictoryRankItem();
					HideMyPanel();
					ui.btn_victoryreward.gameObject.GetComponent<UIToggle>().value = true;
					ui.btn_rank.gameObject.GetComponent<UIToggle>().value = false;
					scoreranktype = ScoreRanktype.VictoryRank;
					UpdateTitleByType(scoreranktype);
					ui.btn_goto.gameObject.SetActive(false);
					UISprite Spritedi = GenericHelper.FindChildWidgetByName<UISprite>(ui.gameObject, "Spritedi", true);
					Spritedi.gameObject.SetActive(false);
				}
				// Runs after every branch, which covers the ScoreWeekRank branch that does not set
				// the title itself.
				UpdateTitleByType(scoreranktype);	
			},
			true,
			true,
			100f
			);
	}
	
	
	/// <summary>
	/// Weekly ranking row callback; it negates realIndex the same way and reads mcontainerlist by
	/// Count.
	/// </summary>
	private void OnInitializeweekItem(GameObject go, int wrapIndex, int realIndex)
	{
        ScoreRankWeekItem item = go.GetComponent<ScoreRankWeekItem>();		
		if (item == null) {
			item = go.AddComponent<ScoreRankWeekItem>();		
		}
		
		realIndex = -realIndex;
		int maxcount = mcontainerlist.Count;
		if(realIndex < 0 || realIndex >= maxcount){
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);
		item.InitItem(mcontainerlist[realIndex]);
	}
	
	
	/// <summary>
	/// Only null is guarded here; an empty list still rebinds the wrap list.
	/// </summary>
	private void InitweekRankItem(){
		if (mcontainerlist == null)
		{
			return;
		}

        ui.wrap_weeklist_item.onInitializeItem = OnInitializeweekItem;
		ui.wrap_weeklist_item.minIndex = -mcontainerlist.Count + 1;
		ui.wrap_weeklist_item.maxIndex = 0;
		ui.wrap_weeklist_item.gameObject.SetActive(true);
		ui.wrap_weeklist_item.ResetScrollView();
	}
	
	
	/// <summary>
	/// Weekly reward row callback. It also passes the 1-based position, so realIndex 0 gives 1 and
	/// realIndex 4 gives 5.
	/// </summary>
	private void OnInitializeweekRewardItem(GameObject go, int wrapIndex, int realIndex)
	{
		ScoreRankRewardItem item = go.GetComponent<ScoreRankRewardItem>();		
		if (item == null) {
			item = go.AddComponent<ScoreRankRewardItem>();		
		}
		
		realIndex = -realIndex;
		int maxcount = mweekrewardlist.Length;
		if(realIndex < 0 || realIndex >= maxcount){
			go.SetActive(false);
			return;
		}
		
		go.SetActive(true);
		item.InitItem(mweekrewardlist[realIndex],realIndex + 1);
	}
	
	/// <summary>
	/// 初始化列表项
	/// </summary>
	private void InitweekRewardRankItem()
	{
		// Reloads both reward arrays from the group first, so the weekly array matches the current
		// scorepvp_group.
		Initrewardlist();
		if (mweekrewardlist == null)
		{
			return;
		}
		if (mweekrewardlist.Length == 0)
		{
			return;
		}

        // Uses its own wrap list, wrap_rewardlist_item, so this list does not disturb the score or
        // victory lists.
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeweekRewardItem;
		ui.wrap_rewardlist_item.minIndex = -mweekrewardlist.Length+ 1;
		ui.wrap_rewardlist_item.maxIndex = 0;
		ui.wrap_rewardlist_item.gameObject.SetActive(true);
		ui.wrap_rewardlist_item.ResetScrollView();
	}
	
	/// <summary>
	/// Fills the player's own row in the my-rank panel and makes that panel visible. Weekly ranks 1
	/// to 3 show a rank texture and hide the number label. Any other rank, zero or negative
	/// included, hides the texture and prints the number, so rank 7 shows "7".
	/// </summary>
	private void InitMyWeekRank()
	{
		ui.pgo_panel_myrank.SetActive(true);
		UILabel label_mymark = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "my_mltext_mc", true);
		UILabel label_jj_name = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "jj_name", true);
		label_jj_name.text = MLString.TextZongJiFen2;
		ui.label_jj_paimin.text = GameRuntimeData.userinfo.scorepvp_week_integral.ToString();
		
		if(GameRuntimeData.userinfo.scorepvp_week_rank == 1)
		{
			ui.texture_ranknum.gameObject.SetActive(true);
			label_mymark.gameObject.SetActive(false);
			ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
		}
	    else if(GameRuntimeData.userinfo.scorepvp_week_rank == 2)
	    {
		    ui.texture_ranknum.gameObject.SetActive(true);
			label_mymark.gameObject.SetActive(false);
			ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");	
	    }
	    else if(GameRuntimeData.userinfo.scorepvp_week_rank == 3)
	    {
		    ui.texture_ranknum.gameObject.SetActive(true);
			label_mymark.gameObject.SetActive(false);
		    ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");	
	    }
	    else
	    {
		    ui.texture_ranknum.gameObject.SetActive(false);
		    label_mymark.gameObject.SetActive(true);
		    label_mymark.text = GameRuntimeData.userinfo.scorepvp_week_rank.ToString();
	    }
	    
	    ui.label_vip_name.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
		ui.label_name.text = GameRuntimeData.userinfo.nickname;
		ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
		UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_panel_myrank, "icon", true);
		HttpIconManager.Get().LoadIcon(icon,GameRuntimeData.userinfo.head);
		List<Card2pb.AreaInfo> lstArea = GameRuntimeData.serverList;
		// Looks up the current server area by id. If none matches, label_score is left as it was.
		Card2pb.AreaInfo areaInfo = lstArea.Find(x => x.id == GameRuntimeData.AreaInfoId);
	    if(areaInfo != null)
	    {
            // A player without a guild gets an empty label, not the previous text.
            if(GameRuntimeData.GameUserInfo.userSociaty == null)
            {
                ui.label_score.text = string.Empty;
            }
            else
            {
                ui.label_score.text = GameRuntimeData.GameUserInfo.userSociaty.name;
            }
	    }
		
		// Runs last so it overrides the VIP text set above when VIP display is turned off.
		if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
			ui.label_vip_name.text = string.Empty;			
		}
	}
	
	private void InitMyWeekRewardRank()
	{
		ui.pgo_panel_myrank.SetActive(true);
	}
	
	private void HideMyPanel()
	{
		ui.pgo_panel_myrank.SetActive(false);
	}
	
	/// <summary>
	/// Popup for reward details, created on the first ShowTip, reused after that, and destroyed in
	/// OnLeave.
	/// </summary>
	private CommonTip mTip;
	// 显示物品
	public void ShowTip(RewardInfo rewardInfo)
	{
		// A null reward is ignored, so no tip is created or shown.
		if (rewardInfo == null)
		{
			return;
		}
		if (mTip == null)
		{
			mTip = CommonTip.Create();
		}
		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(rewardInfo);
	}
	
	// 隐藏提示
	public void HideTip()
	{
		if (mTip != null)
		{
			mTip.gameObject.SetActive(false);
		}
	}
	#endregion
	
	/// <summary>
	/// Set in OnEnter and read through share, which returns the instance entered most recently.
	/// </summary>
	protected static StateScoreRankList mShare;

    #region 实现
    
    /// <summary>
    /// CreateUI must run before UpdateUI, because UpdateUI reads the ui fields it sets.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        UpdateUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
		
		// Destroys the tip object and clears the reference, so the next ShowTip creates a new one.
		if(mTip!=null)
		{
			Object.Destroy(mTip.gameObject);
		   	mTip = null;
		}
		
        // After this, ui is null, so nothing that touches ui should run until OnEnter creates it
        // again.
        ui = null;
    }

    public override void OnUpdate()
    {
        // Forwards the update only when current is set.
        if (current)
        {
            current.OnUpdate();
        }
    }

    public static StateScoreRankList share
    {
        get
        {
            return mShare;
        }
    }
	
    #endregion
	
	#region UI
	
    protected ui_score_ranklist ui;
    protected void CreateUI()
    {
        // Builds the root from the ui_score_ranklist resource; ui is then taken from that root's
        // component and backs every ui field used above.
        CreateUIRoot("ui_score_ranklist");
        ui = uiroot.GetComponent<ui_score_ranklist>();
    }

    #endregion
}
