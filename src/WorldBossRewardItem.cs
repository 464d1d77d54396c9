using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One reward tier row showing up to five reward slots; holding a slot for half a second shows its
/// tooltip, releasing hides it.
/// </summary>
public class WorldBossRewardItem : MonoBehaviour
{
	private scorerankrewarditem ui;

	private RewardInfo minfo;

	private bool isPressedState;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	private float _longPressDuration = 0.5f;

	private float _lastPress = -1f;

	private void InitUI()
	{
		ui = base.gameObject.GetComponent<scorerankrewarditem>();
	}

	public void InitItem(RewardPvpScoreArena arena, int rankindex)
	{
		InitUI();
		List<RandRewardDetail> list = GameInfoDatabase.FindReward(arena.reward_id);
		GameObject gameObject = GenericHelper.FindChildByName(base.gameObject, "item0", true);
		GameObject gameObject2 = GenericHelper.FindChildByName(base.gameObject, "item1", true);
		GameObject gameObject3 = GenericHelper.FindChildByName(base.gameObject, "item2", true);
		GameObject gameObject4 = GenericHelper.FindChildByName(base.gameObject, "item3", true);
		GameObject gameObject5 = GenericHelper.FindChildByName(base.gameObject, "item4", true);
		// Slots are hidden and the info list cleared first so a recycled row never keeps rewards
		// from its previous tier.
		infollist.Clear();
		List<GameObject> list2 = new List<GameObject>();
		list2.Add(gameObject);
		list2.Add(gameObject2);
		list2.Add(gameObject3);
		list2.Add(gameObject4);
		list2.Add(gameObject5);
		foreach (GameObject current in list2)
		{
			current.SetActive(false);
		}
		if (list != null)
		{
			int num = 0;
			// Slots are filled in order, so infollist index matches slot name item0 to item4; more
			// than five rewards would overrun the slot list.
			foreach (RandRewardDetail item in list)
			{
				UITexture uITexture = GenericHelper.FindChildWidgetByName<UITexture>(list2[num], "Texture_image", true);
				UISprite uISprite = GenericHelper.FindChildWidgetByName<UISprite>(list2[num], "sprite_image", true);
				RewardInfo rewardInfo = new RewardInfo(item);
				if (rewardInfo.ImageIsTexture)
				{
					uITexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
					uITexture.gameObject.SetActive(true);
					uISprite.gameObject.SetActive(false);
				}
				else
				{
					uISprite.spriteName = rewardInfo.ImageName;
					uISprite.gameObject.SetActive(true);
					uITexture.gameObject.SetActive(false);
				}
				UILabel uILabel = GenericHelper.FindChildWidgetByName<UILabel>(list2[num], "amount", true);
				infollist.Add(rewardInfo);
				uILabel.text = rewardInfo.ObjectNum.ToString();
				uILabel.gameObject.SetActive(true);
				list2[num].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
				list2[num].SetActive(true);
				UIEventListener.Get(list2[num]).onPress = Ontips;
				num++;
			}
		}
		UILabel uILabel2 = GenericHelper.FindChildWidgetByName<UILabel>(base.gameObject, "Label_mc", true);
		uILabel2.gameObject.SetActive(true);
		ui.texture_ranknum.gameObject.SetActive(false);
		// A tier covering a single rank shows that rank alone; otherwise the min to max range is
		// shown.
		if (arena.max_rank == rankindex && rankindex == arena.min_rank)
		{
			uILabel2.text = string.Format(MLString.ranktext, rankindex.ToString());
			return;
		}
		string text = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
		uILabel2.text = text;
	}

	private void Ontips(GameObject go, bool ispressed)
	{
		// The pressed slot is mapped back to its reward by the slot's object name.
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
				// The press time is recorded only on the first press event so repeated press
				// events do not restart the hold.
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

	private void Update()
	{
		// Uses real time so the half-second hold still counts when game time is scaled; the flag
		// is cleared so the tip is shown once per hold.
		if (isPressedState && Time.realtimeSinceStartup - _lastPress > _longPressDuration)
		{
			isPressedState = false;
			StateWorldBossRank.share.ShowTip(minfo);
		}
	}
}
