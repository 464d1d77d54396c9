using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// The "rewards received" popup (prefab ui_rewardshow): the reward's icons, an optional title, and
/// a confirm button that closes it and runs the caller's callback. World boss rewards show their
/// four groups one after another.
/// </summary>
public class RewardShow : MonoBehaviour
{
	/// <summary>
	/// Where the reward comes from (for example "arenapvp").
	/// </summary>
	public string from = string.Empty;

	// Cards the player did not own when the reward was noted; their icons are marked new.
	private static readonly List<long> sNewCards = new List<long>();

	private ui_rewardshow ui;
	private string mTitle = string.Empty;
	private bool mCloseOnMask;
	private Action mCallback;
	private readonly List<GameObject> mIcons = new List<GameObject>();
	private readonly Queue<List<RandRewardDetail>> mGroups = new Queue<List<RandRewardDetail>>();

	/// <summary>
	/// Opens the popup under parent (the 2D UI root when null). topmost raises its panels above
	/// everything open; closeOnMask lets a tap on the background close it too.
	/// </summary>
	public static RewardShow Create(GameObject parent = null, bool topmost = false, bool closeOnMask = false, string title = "")
	{
		if (parent == null)
		{
			parent = StateManager.share.ngui_2d_root;
		}
		GameObject root = NGUITools.AddChild(parent, ResManager.LoadNGUIRes("ui_rewardshow"));
		RewardShow show = root.AddComponent<RewardShow>();
		show.ui = root.GetComponent<ui_rewardshow>();
		show.mTitle = title ?? string.Empty;
		show.mCloseOnMask = closeOnMask;
		if (topmost)
		{
			foreach (UIPanel panel in root.GetComponentsInChildren<UIPanel>(true))
			{
				panel.depth += 1000;
			}
		}
		show.LinkButtons();
		return show;
	}

	/// <summary>
	/// Remembers which cards of reward the player does not own yet, before the server's update
	/// adds them, so the popup can mark them new.
	/// </summary>
	public static void NoteOwnRewardCard(RandReward reward)
	{
		sNewCards.Clear();
		if (reward == null || reward.card == null)
		{
			return;
		}
		foreach (RandRewardObject obj in reward.card)
		{
			if (obj != null && GameRuntimeData.FindUserCardWithCardID(obj.object_id) == null)
			{
				sNewCards.Add(obj.object_id);
			}
		}
	}

	public static void NoteOwnRewardCard(int rewardId)
	{
		NoteOwnRewardCard(RewardUtils.Convert(rewardId));
	}

	public void Init(RandReward reward, Action callback = null)
	{
		Init(RewardUtils.Convert(reward), callback);
	}

	public void Init(RandRewardDetail detail, Action callback = null)
	{
		Init(new List<RandRewardDetail> { detail }, callback);
	}

	public void Init(int rewardId, Action callback)
	{
		Init(rewardId, 1, callback);
	}

	/// <summary>
	/// A reward pack given times over (a VIP sign-in gives it twice).
	/// </summary>
	public void Init(int rewardId, int times, Action callback)
	{
		List<RandRewardDetail> details = new List<RandRewardDetail>();
		foreach (RandRewardDetail d in GameInfoDatabase.FindReward(rewardId))
		{
			RandRewardDetail copy = new RandRewardDetail();
			copy.type = d.type;
			copy.object_id = d.object_id;
			copy.object_num = d.object_num * Math.Max(1, times);
			details.Add(copy);
		}
		Init(details, callback);
	}

	public void Init(List<RandRewardDetail> details, Action callback = null)
	{
		mCallback = callback;
		mGroups.Clear();
		mGroups.Enqueue(details ?? new List<RandRewardDetail>());
		ShowNextGroup();
	}

	/// <summary>
	/// The balloon shop's prize: after a successful blow the whole prize (titled as such), after
	/// a burst what the player keeps.
	/// </summary>
	public void InitRewardBallonList(RandReward reward, bool success)
	{
		if (success && ui != null && ui.mltext_huodejiangli != null)
		{
			ui.mltext_huodejiangli.text = MLString.TextAllBallonReward;
		}
		Init(reward);
	}

	/// <summary>
	/// The world boss rewards: participation (sun), best player, first blow and kill; empty groups
	/// are skipped.
	/// </summary>
	public void Init(RandReward sunReward, RandReward mvpReward, RandReward firstBladeReward, RandReward killReward)
	{
		mCallback = null;
		mGroups.Clear();
		foreach (RandReward r in new RandReward[] { sunReward, mvpReward, firstBladeReward, killReward })
		{
			List<RandRewardDetail> details = RewardUtils.Convert(r);
			if (details.Count > 0)
			{
				mGroups.Enqueue(details);
			}
		}
		if (ui != null && ui.pgo_worldboss_reward != null)
		{
			ui.pgo_worldboss_reward.SetActive(true);
		}
		ShowNextGroup();
	}

	/// <summary>
	/// A tap on the background: closes the popup when it was opened with closeOnMask, or when
	/// called directly (go null).
	/// </summary>
	public void OnBtnMask(GameObject go)
	{
		if (go != null && !mCloseOnMask)
		{
			return;
		}
		OnBtnConfirm(go);
	}

	private void LinkButtons()
	{
		if (ui == null)
		{
			return;
		}
		if (ui.btn_confirm != null)
		{
			GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, OnBtnConfirm);
		}
		if (ui.btn_ok != null)
		{
			GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnBtnConfirm);
		}
		if (ui.btn_close != null)
		{
			GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnMask);
		}
		if (ui.mltext_huodejiangli != null && !string.IsNullOrEmpty(mTitle))
		{
			ui.mltext_huodejiangli.text = mTitle;
		}
	}

	private void ShowNextGroup()
	{
		foreach (GameObject icon in mIcons)
		{
			NGUITools.Destroy(icon);
		}
		mIcons.Clear();
		if (mGroups.Count == 0 || ui == null || ui.pgo_item_icon_1 == null)
		{
			return;
		}
		List<RandRewardDetail> details = mGroups.Dequeue();
		GameObject template = ui.pgo_item_icon_1;
		GameObject grid = template.transform.parent != null ? template.transform.parent.gameObject : gameObject;
		template.SetActive(false);
		foreach (RandRewardDetail d in details)
		{
			GameObject go = NGUITools.AddChild(grid, template);
			go.SetActive(true);
			RewardInfo info = new RewardInfo(d);
			if (d.type == (int)RewardType.Card && sNewCards.Contains(d.object_id))
			{
				info.Mark = "new";
			}
			Icons icon = Icons.Get(go);
			icon.ShowObjectNum();
			icon.Init(info);
			mIcons.Add(go);
		}
		UIGrid uiGrid = grid.GetComponent<UIGrid>();
		if (uiGrid != null)
		{
			uiGrid.repositionNow = true;
		}
	}

	private void OnBtnConfirm(GameObject go)
	{
		if (mGroups.Count > 0)
		{
			ShowNextGroup();
			return;
		}
		Action callback = mCallback;
		mCallback = null;
		sNewCards.Clear();
		Destroy(gameObject);
		if (callback != null)
		{
			callback();
		}
	}
}
