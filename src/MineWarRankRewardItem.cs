/*
 * Fills one row of the mine war reward table with up to five reward slots and a rank caption.
 * InitItem hides every slot. For each reward detail found under the arena's reward_id, it turns on
 * the next slot with its icon, amount and frame, and appends a RewardInfo to infollist in the same
 * order. Pressing a slot picks a RewardInfo by the slot object's name. The tooltip shows while the
 * slot is held and hides on release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MineWarRankRewardItem : MonoBehaviour
{
	private minewarrankrewarditem_item ui;

	private RewardInfo minfo;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<minewarrankrewarditem_item>();
	}

	public void InitItem(Card2pb.RewardArena arena, int rankindex)
	{
		this.InitUI();
		List<Card2pb.RandRewardDetail> list = GameInfoDatabase.FindReward(arena.reward_id);
		GameObject item0 = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject item1 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject item2 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject item3 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject item4 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		// Cleared so a reused row never keeps rewards from an earlier bind; infollist indices
		// follow the order the rewards were drawn.
		this.infollist.Clear();
		List<GameObject> itemlist = new List<GameObject>();
		itemlist.Add(item0);
		itemlist.Add(item1);
		itemlist.Add(item2);
		itemlist.Add(item3);
		itemlist.Add(item4);
		// Every slot starts hidden, so slots beyond the reward count stay hidden. Three rewards
		// leave the last two slots off.
		foreach (GameObject current in itemlist)
		{
			current.SetActive(false);
		}
		if (list != null)
		{
			// num advances with each reward, so at most five rewards fit; a sixth would index past
			// itemlist and throw.
			int num = 0;
			foreach (Card2pb.RandRewardDetail reward in list)
			{
				UITexture uITexture = GenericHelper.FindChildWidgetByName<UITexture>(itemlist[num], "Texture_image", true);
				UISprite uISprite = GenericHelper.FindChildWidgetByName<UISprite>(itemlist[num], "sprite_image", true);
				RewardInfo rewardInfo = new RewardInfo(reward);
				// Each reward shows either a loaded texture or an atlas sprite, and the other
				// widget is hidden so only one image is visible.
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
				UILabel uILabel = GenericHelper.FindChildWidgetByName<UILabel>(itemlist[num], "amount", true);
				this.infollist.Add(rewardInfo);
				uILabel.text = rewardInfo.ObjectNum.ToString();
				uILabel.gameObject.SetActive(true);
				// The slot's own UISprite takes the reward's RimName as its frame.
				itemlist[num].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
				itemlist[num].SetActive(true);
				UIEventListener.Get(itemlist[num]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
				num++;
			}
		}
		UILabel rankLabel = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		rankLabel.gameObject.SetActive(true);
		this.ui.texture_ranknum.gameObject.SetActive(false);
		// A single-rank bracket shows one rank: min 5, max 5 and rankindex 5 use ranktext. Min 4
		// with max 10 shows the range text instead.
		if (arena.max_rank == rankindex && rankindex == arena.min_rank)
		{
			rankLabel.text = string.Format(MLString.ranktext, rankindex.ToString());
		}
		else
		{
			string text = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
			rankLabel.text = text;
		}
	}

	private void Ontips(GameObject go, bool ispressed)
	{
		// A name that matches none of the five leaves minfo at its previous value.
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
		// Held shows the tooltip for minfo; release hides it.
		if (ispressed)
		{
			StateMineWarRank.ShowTip(this.minfo);
		}
		else
		{
			StateMineWarRank.HideTip();
		}
	}
}
