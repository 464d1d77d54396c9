using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reward tier row with up to five item slots, found by the child names item0 to item4.
/// </summary>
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
		List<RandRewardDetail> list = GameInfoDatabase.FindReward(arena.reward_id);
		GameObject gameObject = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject gameObject2 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject gameObject3 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject gameObject4 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		GameObject gameObject5 = GenericHelper.FindChildByName(base.gameObject, "item4", true);
		// infollist is rebuilt in slot order, so entry n belongs to slot "item"+n. Ontips depends
		// on that pairing.
		this.infollist.Clear();
		List<GameObject> list2 = new List<GameObject>();
		list2.Add(gameObject);
		list2.Add(gameObject2);
		list2.Add(gameObject3);
		list2.Add(gameObject4);
		list2.Add(gameObject5);
		// All slots are hidden first, so a tier with fewer rewards does not keep items left over
		// from a previous tier.
		foreach (GameObject gameObject6 in list2)
		{
			gameObject6.SetActive(false);
		}
		if (list != null)
		{
			int num = 0;
			using (List<RandRewardDetail>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RandRewardDetail item = enumerator.Current;
					UITexture uitexture = GenericHelper.FindChildWidgetByName<UITexture>(list2[num], "Texture_image", true);
					UISprite uisprite = GenericHelper.FindChildWidgetByName<UISprite>(list2[num], "sprite_image", true);
					RewardInfo rewardInfo = new RewardInfo(item);
					if (rewardInfo.ImageIsTexture)
					{
						uisprite.gameObject.SetActive(false);
						uitexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
						uitexture.gameObject.SetActive(true);
					}
					else
					{
						uitexture.gameObject.SetActive(false);
						uisprite.spriteName = rewardInfo.ImageName;
						uisprite.gameObject.SetActive(true);
					}
					UILabel uilabel = GenericHelper.FindChildWidgetByName<UILabel>(list2[num], "amount", true);
					this.infollist.Add(rewardInfo);
					uilabel.text = rewardInfo.ObjectNum.ToString();
					uilabel.gameObject.SetActive(true);
					list2[num].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
					list2[num].SetActive(true);
					UIEventListener.Get(list2[num]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
					num++;
				}
			}
		}
		UILabel uilabel2 = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		uilabel2.gameObject.SetActive(true);
		this.ui.texture_ranknum.gameObject.SetActive(false);
		// One rank is shown only when min, max and rankindex all match, e.g. 1, 1 and 1. Otherwise
		// the range is shown, e.g. min 4 and max 10.
		if (arena.max_rank == rankindex && rankindex == arena.min_rank)
		{
			uilabel2.text = string.Format(MLString.ranktext, rankindex.ToString());
		}
		else
		{
			string text = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
			uilabel2.text = text;
		}
	}

	/// <summary>
	/// The slot is chosen by object name. Pressing shows its reward tip and releasing hides it. An
	/// unmatched name keeps the previous minfo.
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
