/*
 * Fills one reward row of the score ranking, where a long press on a reward slot shows its tip.
 * InitItem serves weekly score targets and InitVictoryItem serves win-streak targets. Both look up
 * the arena's reward list, lay rewards into slots pgo_item0 to pgo_item3 in order, record each
 * RewardInfo in infollist at the slot's index, and mark the row done when the user's value reaches
 * arena.dan. Ontips records when a press starts, Update shows the tip once the press outlasts
 * _longPressDuration, and release hides it.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;

public class ScoreRankListItem : MonoBehaviour
{
	private score_reward_item ui;

	private RewardInfo minfo;

	/// <summary>
	/// True from the start of a press until release, or until Update has shown the tip once.
	/// </summary>
	private bool isPressedState;

	private List<RewardInfo> infollist = new List<RewardInfo>();

	/// <summary>
	/// Seconds a slot must stay pressed before its tip appears.
	/// </summary>
	private float _longPressDuration = 0.5f;

	/// <summary>
	/// Time.realtimeSinceStartup at the start of the current press; -1 before any press.
	/// </summary>
	private float _lastPress = -1f;

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<score_reward_item>();
	}

	public void InitItem(RewardPvpScoreArena arena)
	{
		this.InitUI();
		// The title formats arena.dan into the score-target text.
		this.ui.label_score.text = string.Format(MLString.TextJiFenDaDaoJiangli, arena.dan);
		List<RandRewardDetail> list = GameInfoDatabase.FindReward(arena.reward_id);
		this.infollist.Clear();
		List<GameObject> slots = new List<GameObject>();
		slots.Add(this.ui.pgo_item0);
		slots.Add(this.ui.pgo_item1);
		slots.Add(this.ui.pgo_item2);
		slots.Add(this.ui.pgo_item3);
		// Every slot starts hidden, so slots beyond the reward count stay hidden when the row is
		// reused.
		foreach (GameObject slot in slots)
		{
			slot.SetActive(false);
		}
		if (list != null)
		{
			int slotIndex = 0;
			using (List<RandRewardDetail>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RandRewardDetail item = enumerator.Current;
					UITexture uitexture = GenericHelper.FindChildWidgetByName<UITexture>(slots[slotIndex], "Texture_image", true);
					UISprite uisprite = GenericHelper.FindChildWidgetByName<UISprite>(slots[slotIndex], "sprite_image", true);
					// Both image widgets are hidden first, then only the one matching the reward's
					// image kind is shown.
					uitexture.gameObject.SetActive(false);
					uisprite.gameObject.SetActive(false);
					RewardInfo rewardInfo = new RewardInfo(item);
					if (rewardInfo.ImageIsTexture)
					{
						uitexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
						uitexture.gameObject.SetActive(true);
					}
					else
					{
						uisprite.spriteName = rewardInfo.ImageName;
						uisprite.gameObject.SetActive(true);
					}
					this.infollist.Add(rewardInfo);
					UILabel uilabel = GenericHelper.FindChildWidgetByName<UILabel>(slots[slotIndex], "amount", true);
					uilabel.text = rewardInfo.ObjectNum.ToString();
					uilabel.gameObject.SetActive(true);
					UIEventListener.Get(slots[slotIndex]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
					slots[slotIndex].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
					slots[slotIndex].SetActive(true);
					slotIndex++;
				}
			}
		}
		// The row is done when the weekly integral is at least dan: 1200 against a target of 1000
		// shows the green completed label, while 900 hides it.
		if (GameRuntimeData.userinfo.scorepvp_week_integral >= arena.dan)
		{
			this.ui.label_finish.gameObject.SetActive(true);
			this.ui.label_finish.text = MLString.Text_YiDaCheng;
			this.ui.label_finish.color = Color.green;
		}
		else
		{
			this.ui.label_finish.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same slot layout as InitItem, but the title uses the victory text and completion compares
	/// the winning streak with dan.
	/// </summary>
	public void InitVictoryItem(RewardArena arena)
	{
		this.InitUI();
		this.ui.label_score.text = string.Format(MLString.scoreringvictorytimes, arena.dan);
		List<RandRewardDetail> list = GameInfoDatabase.FindReward(arena.reward_id);
		this.infollist.Clear();
		List<GameObject> slots = new List<GameObject>();
		slots.Add(this.ui.pgo_item0);
		slots.Add(this.ui.pgo_item1);
		slots.Add(this.ui.pgo_item2);
		slots.Add(this.ui.pgo_item3);
		foreach (GameObject slot in slots)
		{
			slot.SetActive(false);
		}
		if (list != null)
		{
			int slotIndex = 0;
			using (List<RandRewardDetail>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RandRewardDetail item = enumerator.Current;
					UITexture uitexture = GenericHelper.FindChildWidgetByName<UITexture>(slots[slotIndex], "Texture_image", true);
					UISprite uisprite = GenericHelper.FindChildWidgetByName<UISprite>(slots[slotIndex], "sprite_image", true);
					uitexture.gameObject.SetActive(false);
					uisprite.gameObject.SetActive(false);
					RewardInfo rewardInfo = new RewardInfo(item);
					if (rewardInfo.ImageIsTexture)
					{
						uitexture.mainTexture = ResManager.LoadTexture(rewardInfo.ImageName);
						uitexture.gameObject.SetActive(true);
					}
					else
					{
						uisprite.spriteName = rewardInfo.ImageName;
						uisprite.gameObject.SetActive(true);
					}
					this.infollist.Add(rewardInfo);
					UILabel uilabel = GenericHelper.FindChildWidgetByName<UILabel>(slots[slotIndex], "amount", true);
					uilabel.text = rewardInfo.ObjectNum.ToString();
					uilabel.gameObject.SetActive(true);
					UIEventListener.Get(slots[slotIndex]).onPress = new UIEventListener.BoolDelegate(this.Ontips);
					slots[slotIndex].GetComponent<UISprite>().spriteName = rewardInfo.RimName;
					slots[slotIndex].SetActive(true);
					slotIndex++;
				}
			}
		}
		if (GameRuntimeData.userinfo.scorepvp_winning_streak >= arena.dan)
		{
			this.ui.label_finish.gameObject.SetActive(true);
			this.ui.label_finish.text = MLString.Text_YiDaCheng;
			this.ui.label_finish.color = Color.green;
		}
		else
		{
			this.ui.label_finish.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Slot names map back to infollist indexes. Only the first pressed event starts the timer, so
	/// repeated pressed events keep the original start time. Release clears the state and hides the
	/// tip whether or not it was shown.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
	{
		if (go.name.Equals("pgo_item0"))
		{
			this.minfo = this.infollist[0];
		}
		else if (go.name.Equals("pgo_item1"))
		{
			this.minfo = this.infollist[1];
		}
		else if (go.name.Equals("pgo_item2"))
		{
			this.minfo = this.infollist[2];
		}
		else if (go.name.Equals("pgo_item3"))
		{
			this.minfo = this.infollist[3];
		}
		else if (go.name.Equals("pgo_item4"))
		{
			this.minfo = this.infollist[4];
		}
		if (ispressed)
		{
			if (!this.isPressedState)
			{
				this.isPressedState = true;
				this._lastPress = Time.realtimeSinceStartup;
			}
		}
		else
		{
			this.isPressedState = false;
			StateScoreRankList.share.HideTip();
		}
	}

	/// <summary>
	/// Runs every frame. Once a press lasts more than 0.5 seconds (pressed at 10.0, now 10.6), it
	/// shows the tip for minfo and clears the flag, so the tip is shown only once per press.
	/// </summary>
	private void Update()
	{
		if (this.isPressedState && Time.realtimeSinceStartup - this._lastPress > this._longPressDuration)
		{
			this.isPressedState = false;
			StateScoreRankList.share.ShowTip(this.minfo);
		}
	}
}
