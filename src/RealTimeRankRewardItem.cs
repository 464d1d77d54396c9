/*
 * Fills one row of the real-time PvP reward table with up to five reward slots from the stage's
 * rewardid and a caption from stage.name(). InitItem hides every slot. For each reward detail, it
 * shows the next slot with its icon, amount and frame, and records its RewardInfo in infollist at
 * the same index. Pressing a slot picks its RewardInfo by the slot's name. Show or hide then goes
 * to the tooltip of the active PvP mode, Fair3v3 or Strength3v3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RealTimeRankRewardItem : MonoBehaviour
{
	private realrankrewarditem ui;

	private RewardInfo minfo;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<realrankrewarditem>();
	}

	public void InitItem(Card2pb.PvpStage stage, int rankindex)
	{
		this.InitUI();
		List<Card2pb.RandRewardDetail> list = GameInfoDatabase.FindReward(stage.rewardid);
		GameObject slot0 = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject slot1 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject slot2 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject slot3 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		GameObject slot4 = GenericHelper.FindChildByName(base.gameObject, "item4", true);
		// Cleared so a reused row never keeps earlier rewards, keeping infollist index i paired
		// with slot i.
		this.infollist.Clear();
		List<GameObject> slots = new List<GameObject>();
		slots.Add(slot0);
		slots.Add(slot1);
		slots.Add(slot2);
		slots.Add(slot3);
		slots.Add(slot4);
		// All slots start hidden, so with two rewards only item0 and item1 become visible and
		// pressable.
		foreach (GameObject slot in slots)
		{
			slot.SetActive(false);
		}
		if (list != null)
		{
			// slotIndex advances with each reward, so at most five fit; a sixth would index past
			// slots and throw.
			int slotIndex = 0;
			foreach (Card2pb.RandRewardDetail detail in list)
			{
				UITexture uITexture = GenericHelper.FindChildWidgetByName<UITexture>(slots[slotIndex], "Texture_image", true);
				UISprite uISprite = GenericHelper.FindChildWidgetByName<UISprite>(slots[slotIndex], "sprite_image", true);
				RewardInfo rewardInfo = new RewardInfo(detail);
				// Either a loaded texture or an atlas sprite is shown, and the unused widget is
				// hidden.
				if (rewardInfo.ImageIsTexture)
				{
					uISprite.gameObject.SetActive(false);
					uITexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
					uITexture.gameObject.SetActive(true);
				}
				else
				{
					uITexture.gameObject.SetActive(false);
					uISprite.spriteName = rewardInfo.ImageName;
					uISprite.gameObject.SetActive(true);
				}
				UILabel uILabel = GenericHelper.FindChildWidgetByName<UILabel>(slots[slotIndex], "amount", true);
				this.infollist.Add(rewardInfo);
				uILabel.text = rewardInfo.ObjectNum.ToString();
				uILabel.gameObject.SetActive(true);
				// The slot's own UISprite takes RimName as its frame.
				slots[slotIndex].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
				slots[slotIndex].SetActive(true);
				UIEventListener.Get(slots[slotIndex]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
				slotIndex++;
			}
		}
		UILabel captionLabel = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		captionLabel.gameObject.SetActive(true);
		this.ui.texture_ranknum.gameObject.SetActive(false);
		// The caption comes from the stage's name rather than a rank range.
		captionLabel.text = stage.name();
	}

	private void Ontips(GameObject go, bool ispressed)
	{
		// Slot "itemN" reads infollist[N]; hidden slots cannot be pressed, so the index always has
		// an entry. An unmatched name keeps the previous minfo.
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
			// The two checks are independent. A mode other than Fair3v3 or Strength3v3 shows and
			// hides no tooltip.
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Fair3v3)
			{
				StateRealTime.ShowTip(this.minfo);
			}
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Strength3v3)
			{
				StrengthRealTime.ShowTip(this.minfo);
			}
		}
		else
		{
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Fair3v3)
			{
				StateRealTime.HideTip();
			}
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Strength3v3)
			{
				StrengthRealTime.HideTip();
			}
		}
	}
}
