/*
 * Builds and drives a four-tab mine battle ranking popup: Rank_1 and Rank_3 fetch a ranking from
 * the server, while Rank_2 and Rank_4 show reward tables read through GameInfoDatabase. Create
 * instantiates the prefab under the top NGUI panel, keeps its root and view in static fields and
 * attaches this component; Init must follow to fill labels, wire buttons and open the first tab.
 * Every tab click goes through OnBtnRankType, which highlights the button, stores the tab
 * statically and either sends a request whose callback refills mScoreRankList and myRankInfo
 * before drawing, or loads mRewardList and draws at once. The three lists are UIWrapContent views
 * indexed downward from 0, and one static tip is shared and destroyed on leave.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateMineWarRank : MonoBehaviour
{
	/// <summary>
	/// The view is stored in static fields, so a second Create overwrites the references to the
	/// first popup's view.
	/// </summary>
	public static StateMineWarRank Create(GameObject parent)
	{
		GameObject gameObject = ResManager.LoadNGUIRes("ui_minewar_ranklist");
		StateMineWarRank.uiroot = NGUITools.AddChild(StateManager.share.ngui_top_panel, gameObject);
		StateMineWarRank.ui = StateMineWarRank.uiroot.GetComponent<ui_minewar_ranklist>();
		StateMineWarRank result = StateMineWarRank.uiroot.AddComponent<StateMineWarRank>();
		return result;
	}

	public void Init()
	{
		this.CreateUI();
	}

	/// <summary>
	/// The header labels are set once; the two reward buttons share one caption. The last call
	/// opens the score tab, which also sends the first ranking request.
	/// </summary>
	private void CreateUI()
	{
		StateMineWarRank.ui.label_title.text = string.Empty;
		StateMineWarRank.ui.label_ranktitle.text = MLString.MineWarRankTitle;
		StateMineWarRank.ui.label_uniontitle.text = MLString.MineWarUnionTitle;
		StateMineWarRank.ui.label_leveltitle.text = MLString.MineWarLevelTitle;
		StateMineWarRank.ui.label_scoretitle.text = MLString.MineWarScoreTitle;
		StateMineWarRank.ui.label_rank1.text = MLString.MineWarScoreRank;
		StateMineWarRank.ui.label_rank2.text = MLString.MineWarRankReward;
		StateMineWarRank.ui.label_rank3.text = MLString.MineWarUnionRank;
		StateMineWarRank.ui.label_rank4.text = MLString.MineWarRankReward;
		GenericHelper.NGUIOnClickSound(StateMineWarRank.ui.btn_close.gameObject, new UIEventListener.VoidDelegate(this.OnLeave), string.Empty);
		GenericHelper.NGUIOnClickSound(StateMineWarRank.ui.btn_rank1.gameObject, delegate(GameObject go)
		{
			this.OnBtnRankType(StateMineWarRank.RankType.Rank_1);
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(StateMineWarRank.ui.btn_rank2.gameObject, delegate(GameObject go)
		{
			this.OnBtnRankType(StateMineWarRank.RankType.Rank_2);
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(StateMineWarRank.ui.btn_rank3.gameObject, delegate(GameObject go)
		{
			this.OnBtnRankType(StateMineWarRank.RankType.Rank_3);
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(StateMineWarRank.ui.btn_rank4.gameObject, delegate(GameObject go)
		{
			this.OnBtnRankType(StateMineWarRank.RankType.Rank_4);
		}, string.Empty);
		this.OnBtnRankType(StateMineWarRank.RankType.Rank_1);
	}

	/// <summary>
	/// Exactly one button gets the selected sprite (new_all_zr_ann1) and the other three get
	/// new_all_zr_ann2.
	/// </summary>
	private void SelectCondition(StateMineWarRank.RankType selecttype)
	{
		StateMineWarRank.ui.btn_rank1.GetComponent<UISprite>().spriteName = ((selecttype != StateMineWarRank.RankType.Rank_1) ? this.new_all_zr_ann2 : this.new_all_zr_ann1);
		StateMineWarRank.ui.btn_rank2.GetComponent<UISprite>().spriteName = ((selecttype != StateMineWarRank.RankType.Rank_2) ? this.new_all_zr_ann2 : this.new_all_zr_ann1);
		StateMineWarRank.ui.btn_rank3.GetComponent<UISprite>().spriteName = ((selecttype != StateMineWarRank.RankType.Rank_3) ? this.new_all_zr_ann2 : this.new_all_zr_ann1);
		StateMineWarRank.ui.btn_rank4.GetComponent<UISprite>().spriteName = ((selecttype != StateMineWarRank.RankType.Rank_4) ? this.new_all_zr_ann2 : this.new_all_zr_ann1);
	}

	/// <summary>
	/// Stale rows and the old own entry are dropped before sending, so a response with no rank list
	/// leaves an empty list and no own entry rather than the previous tab's data.
	/// </summary>
	private void GetRankList(int type)
	{
		if (this.mScoreRankList.Count > 0)
		{
			this.mScoreRankList.Clear();
		}
		if (this.myRankInfo != null)
		{
			this.myRankInfo = null;
		}
		GetMineRankRequest request = new GetMineRankRequest();
		request.type = type;
		// The panel drawn is chosen by the type captured here, not by mranktype: type 2 draws the
		// score panel, type 1 the union panel.
		WWWRequest request2 = WWWRequestHelper.SendRequest2<GetMineRankRequest, GetMineRankResponse>(WWWURL.game_url + "SociatyMineBattle/getMineRank", request, delegate(GetMineRankResponse r)
		{
			if (r.rank != null)
			{
				// The response list replaces the field outright, so the score and union tabs share
				// one list holding whichever arrived last.
				this.mScoreRankList = r.rank;
			}
			if (this.mScoreRankList != null && this.mScoreRankList.Count > 0)
			{
				foreach (MineRank mineRank in this.mScoreRankList)
				{
					// A zero CompareTo means the ids are equal; if several entries match, the last
					// one is kept.
					if (mineRank.id.CompareTo((int)GameRuntimeData.userinfo.id) == 0)
					{
						this.myRankInfo = mineRank;
					}
				}
			}
			if (type == 2)
			{
				this.OnBtnRank1();
			}
			if (type == 1)
			{
				this.OnBtnRank3();
			}
		}, true, true, 100f);
	}

	/// <summary>
	/// Tab to data mapping: Rank_1 requests type 2, Rank_3 requests type 1, Rank_2 loads reward
	/// type 0x15 and Rank_4 reward type 0x14.
	/// </summary>
	private void OnBtnRankType(StateMineWarRank.RankType selecttype)
	{
		this.SelectCondition(selecttype);
		StateMineWarRank.mranktype = selecttype;
		switch (selecttype)
		{
		case StateMineWarRank.RankType.Rank_1:
			StateMineWarRank.ui.label_title.text = MLString.MineWarScoreRank;
			this.GetRankList(2);
			break;
		case StateMineWarRank.RankType.Rank_2:
			StateMineWarRank.ui.label_title.text = MLString.MineWarRewardTitle1;
			this.OnBtnRewardRank2();
			break;
		case StateMineWarRank.RankType.Rank_3:
			StateMineWarRank.ui.label_title.text = MLString.MineWarUnionRank;
			this.GetRankList(1);
			break;
		case StateMineWarRank.RankType.Rank_4:
			StateMineWarRank.ui.label_title.text = MLString.MineWarRewardTitle2;
			this.OnBtnRewardRank4();
			break;
		}
	}

	/// <summary>
	/// An empty or null list hides the whole score panel. Otherwise the wrap range runs from
	/// -(Count-1) to 0; with 5 rows it is -4..0, which the item callback negates back to indices
	/// 0..4.
	/// </summary>
	private void InitRankItem1()
	{
		if (this.mScoreRankList == null || this.mScoreRankList.Count <= 0)
		{
			StateMineWarRank.ui.pgo_ranklist.gameObject.SetActive(false);
			return;
		}
		StateMineWarRank.ui.wrap_ranklist_item.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeRankItem1);
		StateMineWarRank.ui.wrap_ranklist_item.minIndex = -this.mScoreRankList.Count + 1;
		StateMineWarRank.ui.wrap_ranklist_item.maxIndex = 0;
		StateMineWarRank.ui.wrap_ranklist_item.gameObject.SetActive(true);
		StateMineWarRank.ui.wrap_ranklist_item.ResetScrollView();
	}

	/// <summary>
	/// Same index scheme as InitRankItem1, applied to the union panel and its own wrap content.
	/// </summary>
	private void InitRankItem3()
	{
		if (this.mScoreRankList == null || this.mScoreRankList.Count <= 0)
		{
			StateMineWarRank.ui.pgo_unionranklist.gameObject.SetActive(false);
			return;
		}
		StateMineWarRank.ui.wrap_unionranklist_item.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeRankItem3);
		StateMineWarRank.ui.wrap_unionranklist_item.minIndex = -this.mScoreRankList.Count + 1;
		StateMineWarRank.ui.wrap_unionranklist_item.maxIndex = 0;
		StateMineWarRank.ui.wrap_unionranklist_item.gameObject.SetActive(true);
		StateMineWarRank.ui.wrap_unionranklist_item.ResetScrollView();
	}

	/// <summary>
	/// Shows only the score panel; InitMyRank then shows the own-rank strip, or hides it again if
	/// the user is not in the list.
	/// </summary>
	private void OnBtnRank1()
	{
		StateMineWarRank.ui.pgo_unionranklist.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_markrewards.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_rewardranklist.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_ranklist.gameObject.SetActive(true);
		this.InitRankItem1();
		this.InitMyRank();
		StateMineWarRank.ui.label_notice.text = MLString.MineWarScoreRankTip;
		StateMineWarRank.ui.sprite_noticebg.gameObject.SetActive(true);
	}

	/// <summary>
	/// The reward tab reuses pgo_rewardranklist and InitRewardRankItem2 together with the Rank_4
	/// tab; only the reward type passed to the lookup differs.
	/// </summary>
	private void OnBtnRewardRank2()
	{
		if (this.mRewardList != null)
		{
			this.mRewardList = null;
		}
		this.mRewardList = GameInfoDatabase.FindArenaRewardsByType(0x15);
		StateMineWarRank.ui.pgo_unionranklist.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_markrewards.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_rewardranklist.gameObject.SetActive(true);
		StateMineWarRank.ui.pgo_ranklist.gameObject.SetActive(false);
		this.InitRewardRankItem2();
		this.HideMyPanel();
		StateMineWarRank.ui.label_notice.text = MLString.MineWarRewardTip;
		StateMineWarRank.ui.sprite_noticebg.gameObject.SetActive(true);
	}

	/// <summary>
	/// The union tab shows no own-rank strip and no notice background.
	/// </summary>
	private void OnBtnRank3()
	{
		StateMineWarRank.ui.pgo_unionranklist.gameObject.SetActive(true);
		StateMineWarRank.ui.pgo_markrewards.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_rewardranklist.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_ranklist.gameObject.SetActive(false);
		this.InitRankItem3();
		this.HideMyPanel();
		StateMineWarRank.ui.sprite_noticebg.gameObject.SetActive(false);
	}

	private void OnBtnRewardRank4()
	{
		if (this.mRewardList != null)
		{
			this.mRewardList = null;
		}
		this.mRewardList = GameInfoDatabase.FindArenaRewardsByType(0x14);
		StateMineWarRank.ui.pgo_unionranklist.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_markrewards.gameObject.SetActive(false);
		StateMineWarRank.ui.pgo_rewardranklist.gameObject.SetActive(true);
		StateMineWarRank.ui.pgo_ranklist.gameObject.SetActive(false);
		this.InitRewardRankItem2();
		this.HideMyPanel();
		StateMineWarRank.ui.label_notice.text = MLString.MineWarRewardTip;
		StateMineWarRank.ui.sprite_noticebg.gameObject.SetActive(true);
	}

	/// <summary>
	/// On a null or empty table this returns without touching the wrap content, leaving the panel
	/// as the caller activated it.
	/// </summary>
	private void InitRewardRankItem2()
	{
		if (this.mRewardList == null)
		{
			return;
		}
		if (this.mRewardList.Length == 0)
		{
			return;
		}
		StateMineWarRank.ui.wrap_rewardlist_item.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeRewardItem2);
		StateMineWarRank.ui.wrap_rewardlist_item.minIndex = -this.mRewardList.Length + 1;
		StateMineWarRank.ui.wrap_rewardlist_item.maxIndex = 0;
		StateMineWarRank.ui.wrap_rewardlist_item.gameObject.SetActive(true);
		StateMineWarRank.ui.wrap_rewardlist_item.ResetScrollView();
	}

	/// <summary>
	/// The component is added on first use, so reused wrap children keep one instance. realIndex
	/// arrives as 0 or below: -2 becomes entry 2 and is shown as rank 3; anything outside the table
	/// hides the child.
	/// </summary>
	private void OnInitializeRewardItem2(GameObject go, int wrapIndex, int realIndex)
	{
		MineWarRankRewardItem mineWarRankRewardItem = go.GetComponent<MineWarRankRewardItem>();
		if (mineWarRankRewardItem == null)
		{
			mineWarRankRewardItem = go.AddComponent<MineWarRankRewardItem>();
		}
		realIndex = -realIndex;
		int num = this.mRewardList.Length;
		if (realIndex < 0 || realIndex >= num)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		mineWarRankRewardItem.InitItem(this.mRewardList[realIndex], realIndex + 1);
	}

	/// <summary>
	/// Same negated indexing as the reward list; the rank shown comes from the MineRank entry
	/// itself, not from the index.
	/// </summary>
	private void OnInitializeRankItem1(GameObject go, int wrapIndex, int realIndex)
	{
		MineWarRankItem mineWarRankItem = go.GetComponent<MineWarRankItem>();
		if (mineWarRankItem == null)
		{
			mineWarRankItem = go.AddComponent<MineWarRankItem>();
		}
		realIndex = -realIndex;
		int count = this.mScoreRankList.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		mineWarRankItem.InitItem(this.mScoreRankList[realIndex]);
	}

	/// <summary>
	/// Same indexing over the shared list, drawn with the union row component.
	/// </summary>
	private void OnInitializeRankItem3(GameObject go, int wrapIndex, int realIndex)
	{
		MineWarUnionRankItem mineWarUnionRankItem = go.GetComponent<MineWarUnionRankItem>();
		if (mineWarUnionRankItem == null)
		{
			mineWarUnionRankItem = go.AddComponent<MineWarUnionRankItem>();
		}
		realIndex = -realIndex;
		int count = this.mScoreRankList.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		mineWarUnionRankItem.InitItem(this.mScoreRankList[realIndex]);
	}

	/// <summary>
	/// Fills the own-rank strip from the user's profile first, then overrides rank and score from
	/// myRankInfo; if the user has no entry in the list, the whole strip is hidden.
	/// </summary>
	private void InitMyRank()
	{
		StateMineWarRank.ui.pgo_panel_myrank.gameObject.SetActive(true);
		StateMineWarRank.ui.label_name.text = GameRuntimeData.userinfo.nickname;
		StateMineWarRank.ui.label_jj_paimin.text = string.Empty;
		StateMineWarRank.ui.label_score.text = string.Empty;
		// label_score receives the user's union name here, not a score.
		if (GameRuntimeData.GameUserInfo.userSociaty != null)
		{
			StateMineWarRank.ui.label_score.text = GameRuntimeData.GameUserInfo.userSociaty.name;
		}
		// This child label receives the formatted total score when an own entry exists.
		UILabel widget = GenericHelper.FindChildWidgetByName<UILabel>(StateMineWarRank.ui.pgo_panel_myrank, "jj_name", true);
		StateMineWarRank.ui.label_vip_name.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
		StateMineWarRank.ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
		UILabel widget2 = GenericHelper.FindChildWidgetByName<UILabel>(StateMineWarRank.ui.pgo_panel_myrank, "my_mltext_mc", true);
		// Starts from worldboss_rank or the no-rank text; an own entry below rank 3 replaces it
		// with that entry's rank.
		widget2.text = ((GameRuntimeData.userinfo.worldboss_rank != 0) ? GameRuntimeData.userinfo.worldboss_rank.ToString() : MLString.zanwupaiming);
		StateMineWarRank.ui.texture_ranknum.gameObject.SetActive(false);
		UITexture widget3 = GenericHelper.FindChildWidgetByName<UITexture>(StateMineWarRank.ui.pgo_panel_myrank, "icon", true);
		widget3.mainTexture = ResManager.LoadTexture(GameRuntimeData.userinfo.head);
		if (this.myRankInfo != null)
		{
			widget.text = string.Format(MLString.TextZongJiFen, this.myRankInfo.score);
			// Ranks 1 to 3 show a medal texture instead of the numeric label; any other rank shows
			// the number.
			if (this.myRankInfo.rank == 1)
			{
				StateMineWarRank.ui.texture_ranknum.gameObject.SetActive(true);
				widget2.gameObject.SetActive(false);
				StateMineWarRank.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
			}
			else if (this.myRankInfo.rank == 2)
			{
				StateMineWarRank.ui.texture_ranknum.gameObject.SetActive(true);
				widget2.gameObject.SetActive(false);
				StateMineWarRank.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
			}
			else if (this.myRankInfo.rank == 3)
			{
				StateMineWarRank.ui.texture_ranknum.gameObject.SetActive(true);
				widget2.gameObject.SetActive(false);
				StateMineWarRank.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
			}
			else
			{
				StateMineWarRank.ui.texture_ranknum.gameObject.SetActive(false);
				widget2.gameObject.SetActive(true);
				widget2.text = this.myRankInfo.rank.ToString();
			}
		}
		else
		{
			StateMineWarRank.ui.pgo_panel_myrank.gameObject.SetActive(false);
		}
		// The head click handler is registered again on each call, including when the strip was
		// just hidden.
		GenericHelper.NGUIOnClickSound(widget3.gameObject, new UIEventListener.VoidDelegate(this.OnHeadClick), string.Empty);
	}

	/// <summary>
	/// Requests the lineup for the user's own list entry with kind 13 and opens a player info view
	/// with chat disabled; it does nothing when there is no own entry.
	/// </summary>
	private void OnHeadClick(GameObject go)
	{
		if (this.myRankInfo != null)
		{
			LeadBoardLineupRequest leadBoardLineupRequest = new LeadBoardLineupRequest();
			leadBoardLineupRequest.user_id = this.myRankInfo.id;
			leadBoardLineupRequest.kind = 13;
			WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, leadBoardLineupRequest, delegate(LeadBoardLineupResponse response)
			{
				TStatePlayerInfo tstatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, UnionMine.share, response, -1, 1, false, false, null);
				tstatePlayerInfo.DisableChat();
			}, true, true, 100f);
		}
	}

	private void HideMyPanel()
	{
		StateMineWarRank.ui.pgo_panel_myrank.SetActive(false);
	}

	/// <summary>
	/// Destroys the popup root and clears the static view so later static access sees null, then
	/// destroys the shared tip, if one exists, so it does not outlive the popup.
	/// </summary>
	private void OnLeave(GameObject go)
	{
		UnityEngine.Object.Destroy(base.gameObject);
		StateMineWarRank.ui = null;
		if (StateMineWarRank.mTip != null)
		{
			UnityEngine.Object.Destroy(StateMineWarRank.mTip.gameObject);
			StateMineWarRank.mTip = null;
		}
	}

	/// <summary>
	/// A null reward is ignored; the tip is created lazily on first use and then reused, being
	/// re-shown and refilled on each call.
	/// </summary>
	public static void ShowTip(RewardInfo rewardInfo)
	{
		if (rewardInfo == null)
		{
			return;
		}
		if (StateMineWarRank.mTip == null)
		{
			StateMineWarRank.mTip = CommonTip.Create();
		}
		StateMineWarRank.mTip.gameObject.SetActive(true);
		StateMineWarRank.mTip.UpdateUI(rewardInfo);
	}

	/// <summary>
	/// Only deactivates the tip so ShowTip can reuse it; OnLeave is what destroys it.
	/// </summary>
	public static void HideTip()
	{
		if (StateMineWarRank.mTip != null)
		{
			StateMineWarRank.mTip.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Static, so it is shared by all instances; OnLeave does not reset it.
	/// </summary>
	private static GameObject uiroot;

	/// <summary>
	/// Set by Create and cleared by OnLeave; every UI method reads it.
	/// </summary>
	private static ui_minewar_ranklist ui;

	/// <summary>
	/// The last selected tab; being static, it keeps its value after the popup closes.
	/// </summary>
	public static StateMineWarRank.RankType mranktype = StateMineWarRank.RankType.Rank_1;

	/// <summary>
	/// Sprite name for the selected tab button.
	/// </summary>
	private string new_all_zr_ann1 = "new_all_zr_ann1";

	/// <summary>
	/// Sprite name for the unselected tab buttons.
	/// </summary>
	private string new_all_zr_ann2 = "new_all_zr_ann2";

	/// <summary>
	/// Rows of the most recent score or union response, read by both rank item callbacks.
	/// </summary>
	private List<MineRank> mScoreRankList = new List<MineRank>();

	/// <summary>
	/// The list entry whose id equals the current user's id, or null when the user is not listed.
	/// </summary>
	private MineRank myRankInfo;

	private List<PlayerContainer> mcontainerlist = new List<PlayerContainer>();

	/// <summary>
	/// Reward rows for the currently open reward tab, replaced on each visit.
	/// </summary>
	private RewardArena[] mRewardList;

	/// <summary>
	/// Static tip shared through ShowTip and HideTip.
	/// </summary>
	private static CommonTip mTip;

	/// <summary>
	/// Numbered from 1 in button order; OnBtnRankType maps each value to its data source.
	/// </summary>
	public enum RankType
	{
		Rank_1 = 1,
		Rank_2,
		Rank_3,
		Rank_4
	}
}
