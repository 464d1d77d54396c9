/*
 * Shows one guild member as a target card with power, name, level, icon and up to three stars.
 * Callers Attach the component, set a challenge callback with SetOnClick, and call UpdateConfig
 * with a SociatyPlayer. UpdateConfig rewires the buttons through InitUI each time, blanks the
 * labels and hides the card, then fills it and shows it unless the player is null. Tapping the
 * portrait fetches the member's lineup, and the challenge button passes the stored player to the
 * callback.
 */
using Card2pb;
using UnityEngine;

public class RobMemberInfo : MonoBehaviour
{
	private membericon ui;

	private SociatyPlayer mSociatyPlayer;

	private RobMemberInfo.OnClickDelegate onClick;

	public static RobMemberInfo Attach(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		RobMemberInfo robMemberInfo = go.GetComponent<RobMemberInfo>();
		if (robMemberInfo == null)
		{
			robMemberInfo = go.AddComponent<RobMemberInfo>();
		}
		return robMemberInfo;
	}

	public SociatyPlayer GetUnionPlayer()
	{
		return this.mSociatyPlayer;
	}

	public void SetOnClick(RobMemberInfo.OnClickDelegate onClick)
	{
		this.onClick = onClick;
	}

	private void InitUI()
	{
		this.ui = base.gameObject.GetComponent<membericon>();
		GenericHelper.NGUIOnClickSound(this.ui.btn_member.gameObject, new UIEventListener.VoidDelegate(this.OnHeadClick), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_challenge.gameObject, new UIEventListener.VoidDelegate(this.OnClick), string.Empty);
		this.ui.label_member_power.text = string.Empty;
		this.ui.label_member_name.text = string.Empty;
		base.gameObject.SetActive(false);
	}

	private void OnClick(GameObject go)
	{
		if (this.onClick != null)
		{
			this.onClick(this.mSociatyPlayer);
		}
	}

	public void UpdateConfig(SociatyPlayer player)
	{
		this.InitUI();
		this.mSociatyPlayer = player;
		if (this.mSociatyPlayer == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		this.ui.label_member_power.text = string.Format(MLString.RobMemberPower, this.mSociatyPlayer.fight_point);
		this.ui.label_member_name.text = this.mSociatyPlayer.nickname;
		this.ui.label_challenge.text = MLString.RobStarChallenge;
		this.ui.label_member_level.text = player.level.ToString();
		this.ui.texture_member_icon.mainTexture = ResManager.LoadTexture(player.icon);
		// Stars fill from the third sprite downward: perStarNum 1 lights only star3, 2 lights
		// star2 and star3, 3 or more lights all three, and 0 leaves all three dark.
		this.ui.sprite_star1.spriteName = ((this.mSociatyPlayer.perStarNum >= 3) ? "star" : "dark_star");
		this.ui.sprite_star2.spriteName = ((this.mSociatyPlayer.perStarNum >= 2) ? "star" : "dark_star");
		this.ui.sprite_star3.spriteName = ((this.mSociatyPlayer.perStarNum >= 1) ? "star" : "dark_star");
		base.gameObject.SetActive(true);
	}

	/// <summary>
	/// Sends lineup kind 17 with the member's id and opens a chat-disabled panel under
	/// StateUnionWarBossRank; nothing is sent until UpdateConfig has stored a player.
	/// </summary>
	private void OnHeadClick(GameObject go)
	{
		if (this.mSociatyPlayer == null)
		{
			return;
		}
		LeadBoardLineupRequest request = new LeadBoardLineupRequest();
		request.user_id = this.mSociatyPlayer.id;
		request.kind = 17;
		WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request, delegate(LeadBoardLineupResponse response)
		{
			TStatePlayerInfo tstatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateUnionWarBossRank.share, response, -1, 1, false, false, null);
			tstatePlayerInfo.DisableChat();
		}, true, true, 100f);
	}

	public delegate void OnClickDelegate(SociatyPlayer unionConfig);
}
