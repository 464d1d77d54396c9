/*
 * Fills one row of the world boss player ranking from a PlayerContainer and opens that player's
 * lineup when the head is clicked. StateWorldBossRank passes startPopUp and endPopUp as the two
 * actions, so the screen's back key is held off from the click until the player-info popup's end
 * action runs.
 */
using System;
using Card2pb;
using UnityEngine;

public class WorldBossRankItem : MonoBehaviour
{
	private scoreweekrankitem ui;

	private PlayerContainer muserinfo;

	private Action startAction;

	private Action endAction;

	public void InitUI()
	{
		ui = base.gameObject.GetComponent<scoreweekrankitem>();
	}

	public void InitItem(PlayerContainer userinfo, Action _startAction = null, Action _endAction = null)
	{
		muserinfo = userinfo;
		InitUI();
		HttpIconManager.Get().LoadIcon(ui.texture_icon, userinfo.head);
		ui.label_playername.text = userinfo.name;
		ui.label_area.text = userinfo.sociaty_name;
		ui.label_level.text = userinfo.level.ToString();
		ui.label_totalscore.text = string.Format(MLString.TextZongJiFen, userinfo.score);
		ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
		// An enable_vip of 0 in the base config clears the VIP text on every row.
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
			ui.label_vip.text = string.Empty;
		}
		// Ranks 1 to 3 show a texture and hide the number label; any other rank, including 0,
		// shows the number.
		if (userinfo.rank == 1)
		{
			ui.label_rank.gameObject.SetActive(false);
			ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
			ui.texture_ranknum.gameObject.SetActive(true);
		}
		else if (userinfo.rank == 2)
		{
			ui.label_rank.gameObject.SetActive(false);
			ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
			ui.texture_ranknum.gameObject.SetActive(true);
		}
		else if (userinfo.rank == 3)
		{
			ui.label_rank.gameObject.SetActive(false);
			ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
			ui.texture_ranknum.gameObject.SetActive(true);
		}
		else
		{
			ui.label_rank.gameObject.SetActive(true);
			ui.texture_ranknum.gameObject.SetActive(false);
			ui.label_rank.text = userinfo.rank.ToString();
		}
		GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick);
		// A recycled row replaces the actions of its previous player with those passed here.
		startAction = _startAction;
		endAction = _endAction;
	}

	/// <summary>
	/// Does nothing until InitItem has set a player. Otherwise it runs startAction, requests the
	/// lineup with kind 15 and opens TStatePlayerInfo with endAction and chat disabled.
	/// </summary>
	private void OnHeadClick(GameObject go)
	{
		if (muserinfo == null)
		{
			return;
		}
		if (startAction != null)
		{
			startAction();
		}
		LeadBoardLineupRequest leadBoardLineupRequest = new LeadBoardLineupRequest();
		leadBoardLineupRequest.user_id = muserinfo.id;
		leadBoardLineupRequest.kind = 15;
		WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, leadBoardLineupRequest, delegate(LeadBoardLineupResponse response)
		{
			TStatePlayerInfo tStatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateWorldBossRank.share, response, -1, 1, false, false, endAction);
			tStatePlayerInfo.DisableChat();
		}, true, true, 100f);
	}
}
