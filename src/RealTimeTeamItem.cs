/*
 * Shows one three-seat team in a list of real-time 3v3 teams. A caller gets the component through
 * Attach, then calls InitItem with a Team and a callback. InitItem runs InitUI to wire the join
 * button and the three head buttons, fills each seat from the leader and the two members, and
 * shows the row only when a team was given. The join button hands the stored team back to the
 * callback. Each head button requests that player's lineup and opens a player info panel whose
 * parent state depends on the current PVP mode.
 */
using System.Collections.Generic;
using Card2pb;
using GameProto;
using UnityEngine;

public class RealTimeTeamItem : MonoBehaviour
{
	private teamitem ui;

	private RealTimeTeamItem.OnClickDelegate onClick;

	private Team mteam = new Team();

	/// <summary>
	/// Reuses an existing component on the object or adds one, so repeated calls never stack
	/// duplicates; a null object returns null.
	/// </summary>
	public static RealTimeTeamItem Attach(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		RealTimeTeamItem realTimeTeamItem = go.GetComponent<RealTimeTeamItem>();
		if (realTimeTeamItem == null)
		{
			realTimeTeamItem = go.AddComponent<RealTimeTeamItem>();
		}
		return realTimeTeamItem;
	}

	/// <summary>
	/// Binds the teamitem view, hooks the clicks and then hides the row; InitItem reactivates it
	/// after filling. The head-button handlers read mteam at click time, so they act on whichever
	/// team InitItem stored last.
	/// </summary>
	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<teamitem>();
		GenericHelper.NGUIOnClickSound(this.ui.btn_join.gameObject, new UIEventListener.VoidDelegate(this.OnClick), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_team_head1.gameObject, delegate(GameObject go)
		{
			if (this.mteam != null && this.mteam.Leader != null)
			{
				this.OnHeadClick((int)this.mteam.Leader.UserID);
			}
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_team_head2.gameObject, delegate(GameObject go)
		{
			if (this.mteam != null && this.mteam.Member1 != null)
			{
				this.OnHeadClick((int)this.mteam.Member1.UserID);
			}
		}, string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_team_head3.gameObject, delegate(GameObject go)
		{
			if (this.mteam != null && this.mteam.Member2 != null)
			{
				this.OnHeadClick((int)this.mteam.Member2.UserID);
			}
		}, string.Empty);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The team and callback are stored before InitUI runs, so the handlers wired there find them;
	/// a null team leaves the row hidden.
	/// </summary>
	public void InitItem(Team team, RealTimeTeamItem.OnClickDelegate onClick)
	{
		this.mteam = team;
		this.onClick = onClick;
		this.InitUI();
		if (this.mteam != null)
		{
			if (this.mteam.Leader != null)
			{
				// Each occupied seat gets its card image, a fixed background sprite, the player's
				// name and level; empty seats are not written here, and the enable flags below
				// hide their icon, name and level.
				Card card = GameInfoDatabase.FindCard(this.mteam.Leader.CardID);
				this.ui.texture_team_icon1.mainTexture = ResManager.LoadTexture(card.image);
				this.ui.btn_team_head1.GetComponent<UISprite>().spriteName = "bg_" + 7;
				this.ui.label_team_name1.text = this.mteam.Leader.UserName;
				this.ui.label_team_level1.text = this.mteam.Leader.UserLevel.ToString();
				// The team type label shows the team's Seq and is only set when a leader exists.
				this.ui.label_team_type.text = this.mteam.Seq.ToString();
			}
			if (this.mteam.Member1 != null)
			{
				Card card2 = GameInfoDatabase.FindCard(this.mteam.Member1.CardID);
				this.ui.texture_team_icon2.mainTexture = ResManager.LoadTexture(card2.image);
				this.ui.btn_team_head2.GetComponent<UISprite>().spriteName = "bg_" + 7;
				this.ui.label_team_name2.text = this.mteam.Member1.UserName;
				this.ui.label_team_level2.text = this.mteam.Member1.UserLevel.ToString();
			}
			if (this.mteam.Member2 != null)
			{
				Card card3 = GameInfoDatabase.FindCard(this.mteam.Member2.CardID);
				this.ui.texture_team_icon3.mainTexture = ResManager.LoadTexture(card3.image);
				this.ui.btn_team_head3.GetComponent<UISprite>().spriteName = "bg_" + 7;
				this.ui.label_team_name3.text = this.mteam.Member2.UserName;
				this.ui.label_team_level3.text = this.mteam.Member2.UserLevel.ToString();
			}
			// Visibility follows seat occupancy: a team with a leader and Member1 but no Member2
			// shows seats one and two and hides the third seat's icon, name and level.
			this.ui.texture_team_icon1.enabled = (this.mteam.Leader != null);
			this.ui.texture_team_icon2.enabled = (this.mteam.Member1 != null);
			this.ui.texture_team_icon3.enabled = (this.mteam.Member2 != null);
			this.ui.label_team_name1.enabled = (this.mteam.Leader != null);
			this.ui.label_team_name2.enabled = (this.mteam.Member1 != null);
			this.ui.label_team_name3.enabled = (this.mteam.Member2 != null);
			this.ui.label_team_level1.enabled = (this.mteam.Leader != null);
			this.ui.label_team_level2.enabled = (this.mteam.Member1 != null);
			this.ui.label_team_level3.enabled = (this.mteam.Member2 != null);
			if (this.mteam.Leader != null)
			{
				this.ui.label_level_between.text = this.mteam.Leader.UserName;
			}
			base.gameObject.SetActive(true);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	private void OnClick(GameObject go)
	{
		if (this.onClick != null)
		{
			this.onClick(this.mteam);
		}
	}

	/// <summary>
	/// Requests the user's lineup with kind 18, and the response callback keeps the card whose
	/// position is 1. If several cards match, the last one wins; if none match, the fresh empty
	/// CardBaseInfo stays.
	/// </summary>
	private CardBaseInfo GetPlayerCardBase(int userid)
	{
		CardBaseInfo baseinfo = new CardBaseInfo();
		LeadBoardLineupRequest request = new LeadBoardLineupRequest();
		request.user_id = userid;
		request.kind = 18;
		WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request, delegate(LeadBoardLineupResponse response)
		{
			List<CardBaseInfo> cards = new List<CardBaseInfo>();
			cards = response.user.cards;
			if (cards != null && cards.Count > 0)
			{
				foreach (CardBaseInfo carddata in cards)
				{
					if (carddata.position == 1)
					{
						baseinfo = carddata;
					}
				}
			}
		}, true, true, 100f);
		return baseinfo;
	}

	/// <summary>
	/// Non-positive user ids are ignored. The response opens a chat-disabled player info panel
	/// under StateRealTime for Fair3v3 or under StrengthRealTime for Strength3v3, and nothing for
	/// any other mode.
	/// </summary>
	private void OnHeadClick(int userid)
	{
		if (userid <= 0)
		{
			return;
		}
		LeadBoardLineupRequest request = new LeadBoardLineupRequest();
		request.user_id = userid;
		request.kind = 18;
		WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request, delegate(LeadBoardLineupResponse response)
		{
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Fair3v3)
			{
				TStatePlayerInfo tstatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateRealTime.share, response, -1, 1, false, false, null);
				tstatePlayerInfo.DisableChat();
			}
			if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Strength3v3)
			{
				TStatePlayerInfo tstatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StrengthRealTime.share, response, -1, 1, false, false, null);
				tstatePlayerInfo.DisableChat();
			}
		}, true, true, 100f);
	}

	/// <summary>
	/// Receives the row's stored team when the join button is pressed.
	/// </summary>
	public delegate void OnClickDelegate(Team team);
}
