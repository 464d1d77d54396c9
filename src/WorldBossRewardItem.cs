/*
 * Shows one reward bracket row: up to five reward slots named item0 to item4 and a rank or
 * rank-range caption. InitItem turns each RandRewardDetail of the bracket's reward_id into a
 * RewardInfo, kept in infollist in slot order. Pressing a slot records which reward it holds.
 * Update shows the shared tip through StateWorldBossRank.share once a press lasts past
 * _longPressDuration, and releasing hides it.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WorldBossRewardItem : MonoBehaviour
{
	private scorerankrewarditem ui;

	private RewardInfo minfo;

	private bool isPressedState;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	/// <summary>
	/// Seconds of real time, unaffected by time scale, that a press must last before the tip
	/// appears.
	/// </summary>
	private float _longPressDuration = 0.5f;

	/// <summary>
	/// The realtimeSinceStartup value when the press started; read only while isPressedState is
	/// true.
	/// </summary>
	private float _lastPress = -1f;

	private void InitUI()
	{
		ui = base.gameObject.GetComponent<scorerankrewarditem>();
	}

	public void InitItem(RewardPvpScoreArena arena, int rankindex)
	{
		InitUI();
		List<RandRewardDetail> rewardDetails = GameInfoDatabase.FindReward(arena.reward_id);
		GameObject slot0 = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject slot1 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject slot2 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject slot3 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		GameObject slot4 = GenericHelper.FindChildByName(base.gameObject, "item4", true);
		infollist.Clear();
		List<GameObject> slots = new List<GameObject>();
		slots.Add(slot0);
		slots.Add(slot1);
		slots.Add(slot2);
		slots.Add(slot3);
		slots.Add(slot4);
		// All slots are hidden first, so a recycled row with fewer rewards than before shows no
		// stale slots.
		foreach (GameObject slot in slots)
		{
			slot.SetActive(false);
		}
		if (rewardDetails != null)
		{
			int slotIndex = 0;
			foreach (RandRewardDetail item in rewardDetails)
			{
				UITexture imageTexture = GenericHelper.FindChildWidgetByName<UITexture>(slots[slotIndex], "Texture_image", true);
				UISprite imageSprite = GenericHelper.FindChildWidgetByName<UISprite>(slots[slotIndex], "sprite_image", true);
				RewardInfo rewardInfo = new RewardInfo(item);
				// RewardInfo decides whether its image is a texture or an atlas sprite; the other
				// widget is hidden so only one image shows.
				if (rewardInfo.ImageIsTexture)
				{
					imageTexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
					imageTexture.gameObject.SetActive(true);
					imageSprite.gameObject.SetActive(false);
				}
				else
				{
					imageSprite.spriteName = rewardInfo.ImageName;
					imageSprite.gameObject.SetActive(true);
					imageTexture.gameObject.SetActive(false);
				}
				UILabel amountLabel = GenericHelper.FindChildWidgetByName<UILabel>(slots[slotIndex], "amount", true);
				infollist.Add(rewardInfo);
				amountLabel.text = rewardInfo.ObjectNum.ToString();
				amountLabel.gameObject.SetActive(true);
				// The slot's own sprite becomes the reward's rim.
				slots[slotIndex].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
				slots[slotIndex].SetActive(true);
				UIEventListener.Get(slots[slotIndex]).onPress = Ontips;
				slotIndex++;
			}
		}
		UILabel rankLabel = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		rankLabel.gameObject.SetActive(true);
		ui.texture_ranknum.gameObject.SetActive(false);
		// A bracket covering a single rank equal to this row's position shows one rank, e.g. min
		// 1, max 1, rankindex 1. Otherwise the range text is used, e.g. min_rank 4 and max_rank 10
		// fill TextDiJiDaoDiJi.
		if (arena.max_rank == rankindex && rankindex == arena.min_rank)
		{
			rankLabel.text = string.Format(MLString.ranktext, rankindex.ToString());
			return;
		}
		rankLabel.text = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
	}

	/// <summary>
	/// The slot name picks the matching infollist entry, which InitItem filled in the same order. A
	/// press starts timing only once, so holding keeps the first time, and a release cancels the
	/// timing and hides any tip.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
	{
		if (go.name.Equals("item0"))
		{
			minfo = infollist[0];
		}
		else if (go.name.Equals("item1"))
		{
			minfo = infollist[1];
		}
		else if (go.name.Equals("item2"))
		{
			minfo = infollist[2];
		}
		else if (go.name.Equals("item3"))
		{
			minfo = infollist[3];
		}
		else if (go.name.Equals("item4"))
		{
			minfo = infollist[4];
		}
		if (ispressed)
		{
			if (!isPressedState)
			{
				isPressedState = true;
				_lastPress = Time.realtimeSinceStartup;
			}
		}
		else
		{
			isPressedState = false;
			StateWorldBossRank.share.HideTip();
		}
	}

	/// <summary>
	/// Fires once per press because isPressedState is cleared before the tip is shown; e.g. a press
	/// at 10.0 s shows the tip on the first frame after 10.5 s.
	/// </summary>
	private void Update()
	{
		if (isPressedState && Time.realtimeSinceStartup - _lastPress > _longPressDuration)
		{
			isPressedState = false;
			StateWorldBossRank.share.ShowTip(minfo);
		}
	}
}
