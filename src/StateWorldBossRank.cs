/*
 * Runs the world boss ranking screen as a scene state with three tabs: the player ranking, the
 * reward brackets and the score rewards. OnEnter stores the instance in the static share, builds
 * the ui_unionwar_ranklist root and calls Init. Init asks the server for rank data, picks the
 * reward tables for the player's worldboss_group and wires the tab buttons. Each tab button, and a
 * successful server reply, sets the static worldBossRankType and calls UpdateUI, which refills the
 * matching wrap list and shows only that tab's panel. Row items call back into ShowTip, HideTip,
 * startPopUp and endPopUp, and the back key closes the screen only when no popup is marked open.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// Holds one row of current-boss damage records and writes the index, player name and damage into
/// the three given labels as soon as it is constructed, so all three labels must be non-null.
/// </summary>
public struct CurrentBossRecordItem
{
	public string currentbossplayername;

	public int damage;

	public int index;

	public UILabel labelindex;

	public UILabel labelname;

	public UILabel labeldamage;

	public CurrentBossRecordItem(int index, string playername, int damage, UILabel labelindex, UILabel labelname, UILabel labeldamage)
	{
		this.index = index;
		currentbossplayername = playername;
		this.damage = damage;
		this.labelindex = labelindex;
		this.labelname = labelname;
		this.labeldamage = labeldamage;
		labelindex.text = index.ToString();
		labelname.text = currentbossplayername;
		labeldamage.text = damage.ToString();
	}
}

public class StateWorldBossRank : SceneState
{
	public enum WorldBossRankType
	{
		NormalRank,
		RewardRank,
		ScoreRank
	}

	/// <summary>
	/// Reward brackets for the current worldboss_group, read from GameInfoDatabase in Init; each
	/// entry feeds one row of the reward tab.
	/// </summary>
	private Card2pb.RewardPvpScoreArena[] RewardRankList;

	/// <summary>
	/// Score-reward rows for the same group, shown in the score tab.
	/// </summary>
	private Card2pb.RewardPvpScoreArena[] ScoreRankList;

	/// <summary>
	/// Static, so the selected tab is kept across visits to this state; Init titles the screen from
	/// whatever value it holds on entry.
	/// </summary>
	public static WorldBossRankType worldBossRankType;

	private CommonTip mTip;

	/// <summary>
	/// Set by startPopUp and cleared by endPopUp; while it is true, OnBackKey does not close the
	/// screen.
	/// </summary>
	public bool isPopUp;

	protected static StateWorldBossRank mShare;

	protected ui_unionwar_ranklist ui;

	/// <summary>
	/// Snapshot of the players in GameRuntimeData.GameUserInfo.userPlayerContainer, refilled after
	/// each successful rank request; its order is the row order of the normal tab.
	/// </summary>
	private List<Card2pb.PlayerContainer> ListPlayercontainer = new List<Card2pb.PlayerContainer>();

	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		Init();
	}

	/// <summary>
	/// Destroys the tip object created by ShowTip so a later ShowTip builds a fresh one, and drops
	/// the ui reference.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		if (mTip != null)
		{
			UnityEngine.Object.Destroy(mTip.gameObject);
			mTip = null;
		}
		ui = null;
	}

	public override void OnUpdate()
	{
		if ((bool)current)
		{
			current.OnUpdate();
		}
	}

	private void OnBtnNormalRank(GameObject go)
	{
		worldBossRankType = WorldBossRankType.NormalRank;
		UpdateUI();
	}

	private void OnBtnRewardRank(GameObject go)
	{
		worldBossRankType = WorldBossRankType.RewardRank;
		UpdateUI();
	}

	private void OnBtnScoreRank(GameObject go)
	{
		worldBossRankType = WorldBossRankType.ScoreRank;
		UpdateUI();
	}

	/// <summary>
	/// GetRankInfo only sends the request; the lists and tab panels are filled by UpdateUI when a
	/// successful reply arrives, so here only the title is set from the remembered tab.
	/// </summary>
	private void Init()
	{
		GetRankInfo();
		switch (worldBossRankType)
		{
		case WorldBossRankType.NormalRank:
			ui.label_title.text = MLString.TextPaiHangBang;
			break;
		case WorldBossRankType.RewardRank:
			ui.label_title.text = MLString.TextJiangLiPaiHangBang;
			break;
		case WorldBossRankType.ScoreRank:
			ui.label_title.text = MLString.TextJiFenPaiHangBang;
			break;
		}
		// Group 1 reads reward tables of types 1 and 3, and group 2 reads types 2 and 4; for any
		// other group both arrays keep their previous value.
		if (GameRuntimeData.userinfo.worldboss_group == 1)
		{
			RewardRankList = GameInfoDatabase.FindRewardWorldBossByType(1);
			ScoreRankList = GameInfoDatabase.FindRewardWorldBossByType(3);
		}
		if (GameRuntimeData.userinfo.worldboss_group == 2)
		{
			RewardRankList = GameInfoDatabase.FindRewardWorldBossByType(2);
			ScoreRankList = GameInfoDatabase.FindRewardWorldBossByType(4);
		}
		// Both caption labels on the score tab button get the same text, and UpdateUI sets them
		// again on every refresh.
		UILabel markRewardCaption1 = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang1", false);
		UILabel markRewardCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang", false);
		markRewardCaption.text = MLString.TextJiFenJiangLi;
		markRewardCaption1.text = MLString.TextJiFenJiangLi;
		GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnCloseRank);
		GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnNormalRank);
		GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnRewardRank);
		GenericHelper.NGUIOnClickSound(ui.btn_markreward.gameObject, OnBtnScoreRank);
	}

	/// <summary>
	/// Refills the list for the selected tab, then makes the panels, toggles and my-rank strip
	/// agree with it. RewardRank shows only pgo_rewardranklist, sprite_di and label_mymark;
	/// NormalRank shows only pgo_ranklist plus the my-rank panel; ScoreRank shows only
	/// pgo_consecutive_win.
	/// </summary>
	private void UpdateUI()
	{
		switch (worldBossRankType)
		{
		case WorldBossRankType.NormalRank:
			ui.label_title.text = MLString.TextPaiHangBang;
			InitNormalRankItem();
			InitMyRankItem();
			break;
		case WorldBossRankType.RewardRank:
			ui.label_title.text = MLString.TextJiangLiPaiHangBang;
			InitRewardRankItem();
			HideMyRankItem();
			break;
		case WorldBossRankType.ScoreRank:
			ui.label_title.text = MLString.TextJiFenPaiHangBang;
			InitScoreRankItem();
			HideMyRankItem();
			break;
		}
		ui.label_mymark.text = MLString.TextWeekRankTitle;
		ui.sprite_di.gameObject.SetActive(worldBossRankType == WorldBossRankType.RewardRank);
		ui.label_mymark.gameObject.SetActive(worldBossRankType == WorldBossRankType.RewardRank);
		ui.pgo_ranklist.SetActive(worldBossRankType == WorldBossRankType.NormalRank);
		ui.pgo_consecutive_win.SetActive(worldBossRankType == WorldBossRankType.ScoreRank);
		ui.pgo_rewardranklist.SetActive(worldBossRankType == WorldBossRankType.RewardRank);
		// Setting each UIToggle value keeps the highlighted tab button in step with
		// worldBossRankType, including on the first refresh from the server reply.
		ui.btn_rank.GetComponent<UIToggle>().value = worldBossRankType == WorldBossRankType.NormalRank;
		ui.btn_rankreward.GetComponent<UIToggle>().value = worldBossRankType == WorldBossRankType.RewardRank;
		ui.btn_markreward.GetComponent<UIToggle>().value = worldBossRankType == WorldBossRankType.ScoreRank;
		UILabel markRewardCaption1 = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang1", false);
		UILabel markRewardCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_markreward.gameObject, "mltext_LianShengJiang", false);
		markRewardCaption.text = MLString.TextJiFenJiangLi;
		markRewardCaption1.text = MLString.TextJiFenJiangLi;
	}

	/// <summary>
	/// Fills the my-rank strip, shown only on the normal tab, from the local userinfo rather than
	/// from the server list.
	/// </summary>
	private void InitMyRankItem()
	{
		ui.pgo_panel_myrank.gameObject.SetActive(true);
		ui.label_name.text = GameRuntimeData.userinfo.nickname;
		// Cleared first so that a user with no userSociaty shows an empty label instead of a stale
		// name.
		ui.label_score.text = string.Empty;
		if (GameRuntimeData.GameUserInfo.userSociaty != null)
		{
			ui.label_score.text = GameRuntimeData.GameUserInfo.userSociaty.name;
		}
		UILabel totalScoreCaption = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "jj_name", true);
		totalScoreCaption.text = MLString.myTotalScore;
		ui.label_jj_paimin.text = GameRuntimeData.userinfo.worldboss_score.ToString();
		ui.label_vip_name.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
		ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
		UILabel myRankLabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_panel_myrank, "my_mltext_mc", true);
		// A worldboss_rank of 0 shows the zanwupaiming text instead of a number.
		myRankLabel.text = ((GameRuntimeData.userinfo.worldboss_rank != 0) ? GameRuntimeData.userinfo.worldboss_rank.ToString() : MLString.zanwupaiming);
		ui.texture_ranknum.gameObject.SetActive(false);
		UITexture headTexture = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_panel_myrank, "icon", true);
		headTexture.mainTexture = ResManager.LoadTexture(GameRuntimeData.userinfo.head);
	}

	private void HideMyRankItem()
	{
		ui.pgo_panel_myrank.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns to either the fighting panel or the main panel of StateMoshenLeaving, depending on
	/// its isbacktofight flag.
	/// </summary>
	private void OnBtnCloseRank(GameObject go)
	{
		if (StateMoshenLeaving.share.isbacktofight)
		{
			StateMoshenLeaving.share.ToWorldBossFightingPanel();
		}
		else
		{
			StateMoshenLeaving.share.ToWorldBossMainPanel();
		}
	}

	/// <summary>
	/// On success the rows come from GameRuntimeData.GameUserInfo.userPlayerContainer, not from the
	/// PublicResponse itself; clearing first keeps repeated replies from duplicating rows. A failed
	/// status leaves the screen unfilled.
	/// </summary>
	private void GetRankInfo()
	{
		WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.WorldBossRank, delegate(PublicResponse r)
		{
			if (r.status)
			{
				ListPlayercontainer.Clear();
				ListPlayercontainer.AddRange(GameRuntimeData.GameUserInfo.userPlayerContainer.Values);
				UpdateUI();
			}
		}, true, true, 100f);
	}

	/// <summary>
	/// Wrap callback for the normal tab. InitNormalRankItem sets minIndex = 1 - count and maxIndex
	/// = 0, so realIndex runs 0, -1, -2 and is negated into a list position; with 3 players,
	/// realIndex -2 becomes row 2. Positions outside the list hide the reused row object.
	/// </summary>
	private void OnInitializeNormalItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Row objects are recycled by the wrap content, so the component is added only the first
		// time a row is seen.
		WorldBossRankItem worldBossRankItem = go.GetComponent<WorldBossRankItem>();
		if (worldBossRankItem == null)
		{
			worldBossRankItem = go.AddComponent<WorldBossRankItem>();
		}
		realIndex = -realIndex;
		int count = ListPlayercontainer.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
		}
		else
		{
			go.SetActive(true);
			// startPopUp and endPopUp are passed so that a head click can block the back key until
			// the player-info popup ends.
			worldBossRankItem.InitItem(ListPlayercontainer[realIndex], startPopUp, endPopUp);
		}
	}

	/// <summary>
	/// The scroll view is reset after the range is set, so the list is rebuilt from the first row
	/// with the new count.
	/// </summary>
	private void InitNormalRankItem()
	{
		ui.wrap_weeklist_item.onInitializeItem = OnInitializeNormalItem;
		ui.wrap_weeklist_item.minIndex = -ListPlayercontainer.Count + 1;
		ui.wrap_weeklist_item.maxIndex = 0;
		ui.wrap_weeklist_item.gameObject.SetActive(true);
		ui.wrap_weeklist_item.ResetScrollView();
	}

	/// <summary>
	/// Uses the same negated indexing as the normal tab; the row's display rank is its position
	/// plus one, which WorldBossRewardItem compares with the bracket's min_rank and max_rank.
	/// </summary>
	private void OnInitializeRewardItem(GameObject go, int wrapIndex, int realIndex)
	{
		WorldBossRewardItem worldBossRewardItem = go.GetComponent<WorldBossRewardItem>();
		if (worldBossRewardItem == null)
		{
			worldBossRewardItem = go.AddComponent<WorldBossRewardItem>();
		}
		realIndex = -realIndex;
		int rowCount = RewardRankList.Length;
		if (realIndex < 0 || realIndex >= rowCount)
		{
			go.SetActive(false);
		}
		else
		{
			go.SetActive(true);
			worldBossRewardItem.InitItem(RewardRankList[realIndex], realIndex + 1);
		}
	}

	private void InitRewardRankItem()
	{
		ui.wrap_rewardlist_item.onInitializeItem = OnInitializeRewardItem;
		ui.wrap_rewardlist_item.minIndex = -RewardRankList.Length + 1;
		ui.wrap_rewardlist_item.maxIndex = 0;
		ui.wrap_rewardlist_item.gameObject.SetActive(true);
		ui.wrap_rewardlist_item.ResetScrollView();
	}

	/// <summary>
	/// Uses the same negated indexing, over ScoreRankList.
	/// </summary>
	private void OnInitializeScoreItem(GameObject go, int wrapIndex, int realIndex)
	{
		WorldBossScoreItem worldBossScoreItem = go.GetComponent<WorldBossScoreItem>();
		if (worldBossScoreItem == null)
		{
			worldBossScoreItem = go.AddComponent<WorldBossScoreItem>();
		}
		realIndex = -realIndex;
		int rowCount = ScoreRankList.Length;
		if (realIndex < 0 || realIndex >= rowCount)
		{
			go.SetActive(false);
		}
		else
		{
			go.SetActive(true);
			worldBossScoreItem.InitItem(ScoreRankList[realIndex]);
		}
	}

	private void InitScoreRankItem()
	{
		ui.wrap_list_item.onInitializeItem = OnInitializeScoreItem;
		ui.wrap_list_item.minIndex = -ScoreRankList.Length + 1;
		ui.wrap_list_item.maxIndex = 0;
		ui.wrap_list_item.gameObject.SetActive(true);
		ui.wrap_list_item.ResetScrollView();
	}

	/// <summary>
	/// Creates the tip once and reuses it afterwards; a null rewardInfo leaves any current tip as
	/// it is.
	/// </summary>
	public void ShowTip(RewardInfo rewardInfo)
	{
		if (rewardInfo != null)
		{
			if (mTip == null)
			{
				mTip = CommonTip.Create();
			}
			mTip.gameObject.SetActive(true);
			mTip.UpdateUI(rewardInfo);
		}
	}

	public void HideTip()
	{
		if (mTip != null)
		{
			mTip.gameObject.SetActive(false);
		}
	}

	public void startPopUp()
	{
		isPopUp = true;
	}

	public void endPopUp()
	{
		isPopUp = false;
	}

	/// <summary>
	/// An open player-info popup gets the back key first; otherwise the screen closes unless
	/// isPopUp marks a popup in progress.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (TStatePlayerInfo.share != null)
		{
			TStatePlayerInfo.share.OnBackKey(leftAction, rightAction);
		}
		else if (!isPopUp)
		{
			OnBtnCloseRank(null);
		}
	}

	public static StateWorldBossRank share
	{
		get
		{
			return mShare;
		}
	}

	/// <summary>
	/// Must run before Init, which reads ui throughout.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("ui_unionwar_ranklist");
		ui = uiroot.GetComponent<ui_unionwar_ranklist>();
	}
}
