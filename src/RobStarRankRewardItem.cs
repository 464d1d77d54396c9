/*
 * Fills one reward row of a ranking with the rewards for a rank band and a label naming that band.
 * InitItem looks up the band's reward list and lays each reward into one of the child slots item0
 * to item4, in order. Each RewardInfo is recorded in infollist at the same index as its slot.
 * Pressing a slot looks up its RewardInfo by slot name and asks StateRobStarRank to show a tip,
 * and releasing hides it.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class RobStarRankRewardItem : MonoBehaviour
{
	private robstarrankrewarditem ui;

	private RewardInfo minfo;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<robstarrankrewarditem>();
	}

	public void InitItem(RewardArena arena, int rankindex)
	{
		this.InitUI();
		List<RandRewardDetail> rewardDetails = GameInfoDatabase.FindReward(arena.reward_id);
		GameObject slot0 = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject slot1 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject slot2 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject slot3 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		GameObject slot4 = GenericHelper.FindChildByName(base.gameObject, "item4", true);
		// Clearing the list and hiding every slot first resets the row, so reusing it with a
		// shorter reward list leaves no stale slots shown.
		this.infollist.Clear();
		List<GameObject> slots = new List<GameObject>();
		slots.Add(slot0);
		slots.Add(slot1);
		slots.Add(slot2);
		slots.Add(slot3);
		slots.Add(slot4);
		foreach (GameObject slot in slots)
		{
			slot.SetActive(false);
		}
		if (rewardDetails != null)
		{
			int slotIndex = 0;
			using (List<RandRewardDetail>.Enumerator enumerator = rewardDetails.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RandRewardDetail item = enumerator.Current;
					UITexture imageTexture = GenericHelper.FindChildWidgetByName<UITexture>(slots[slotIndex], "Texture_image", true);
					UISprite imageSprite = GenericHelper.FindChildWidgetByName<UISprite>(slots[slotIndex], "sprite_image", true);
					RewardInfo rewardInfo = new RewardInfo(item);
					// A reward is drawn either as a texture or as an atlas sprite, with the other
					// image widget hidden; the slot's own sprite takes the reward's rim.
					if (rewardInfo.ImageIsTexture)
					{
						imageSprite.gameObject.SetActive(false);
						imageTexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
						imageTexture.gameObject.SetActive(true);
					}
					else
					{
						imageTexture.gameObject.SetActive(false);
						imageSprite.spriteName = rewardInfo.ImageName;
						imageSprite.gameObject.SetActive(true);
					}
					UILabel amountLabel = GenericHelper.FindChildWidgetByName<UILabel>(slots[slotIndex], "amount", true);
					this.infollist.Add(rewardInfo);
					amountLabel.text = rewardInfo.ObjectNum.ToString();
					amountLabel.gameObject.SetActive(true);
					slots[slotIndex].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
					slots[slotIndex].SetActive(true);
					UIEventListener.Get(slots[slotIndex]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
					slotIndex++;
				}
			}
		}
		UILabel rankLabel = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		rankLabel.gameObject.SetActive(true);
		this.ui.texture_ranknum.gameObject.SetActive(false);
		// When min_rank, max_rank and rankindex are all equal, e.g. 5, 5 and 5, the label names
		// that single rank; otherwise it shows the min-to-max range.
		if (arena.max_rank == rankindex && rankindex == arena.min_rank)
		{
			rankLabel.text = string.Format(MLString.ranktext, rankindex.ToString());
		}
		else
		{
			rankLabel.text = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
		}
	}

	/// <summary>
	/// The slot name maps back to the infollist index filled by InitItem, so slot names and list
	/// order must stay aligned. minfo keeps the last entry found.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
	{
		if (go.name.Equals("item0"))
		{
			this.minfo = this.infollist[0];
		}
		else if (go.name.Equals("item1"))
		{
			this.minfo = this.infollist[1];
		}
		else if (go.name.Equals("item2"))
		{
			this.minfo = this.infollist[2];
		}
		else if (go.name.Equals("item3"))
		{
			this.minfo = this.infollist[3];
		}
		else if (go.name.Equals("item4"))
		{
			this.minfo = this.infollist[4];
		}
		if (ispressed)
		{
			StateRobStarRank.ShowTip(this.minfo);
		}
		else
		{
			StateRobStarRank.HideTip();
		}
	}
}
