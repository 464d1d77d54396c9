/*
 * Fills one row of a real-time battle result panel from a TeamBattleResult: a card icon with rim
 * and star sprites from a PlayerProperty, damage and kill count, a score coloured by its sign, a
 * fill bar scaled against the top damage, and an MVP marker. Attach returns the object's existing
 * component or adds one. SetData first hides the row through InitUI and shows it again only when
 * both the result and its card are found. Clicking the icon requests that player's lineup from the
 * server and opens a player info panel with chat disabled.
 */
using UnityEngine;
using GameProto;
using Card2pb;
using Pathfinding;
/// <summary>
/// Tealtime统计战斗实时排名各将,各级输出百分比
/// </summary>
public class TealTimeAnalyzeItem : MonoBehaviour
{
	private realteamitem ui;
	private int dmg;
	private int topDmg;
	private float timeDelay;
	private float timePass;
	private bool CanUpdate;
	private UISprite spriteBar;
	public float totalTime = 2f;

	/// <summary>
	/// Returns null for a null object; otherwise it reuses an existing component, so repeated calls
	/// never stack duplicates on one object.
	/// </summary>
	public static TealTimeAnalyzeItem Attach(GameObject go)
	{
		if(go == null)
		{
			return null;
		}

		var item = go.GetComponent<TealTimeAnalyzeItem>();

		if(item == null)
		{
			item = go.AddComponent<TealTimeAnalyzeItem>();
		}

		return item;
	}

	private void InitUI()
	{
		ui = gameObject.GetComponent<realteamitem>();
		// Every SetData call starts with the row hidden; only the path that finds a card
		// reactivates it.
		gameObject.SetActive(false);
	}

	public void SetData(TeamBattleResult result, int topDamage, PlayerProperty pp)
	{
		InitUI();

		if(result == null)
		{
			gameObject.SetActive(false);
			return;
		}
	
		dmg = result.TotalDamage;
		topDmg = topDamage;
		timeDelay = 0;
		timePass = 0;

		Card card;
		card = GameInfoDatabase.FindCard(result.CardID);
		// A missing card definition leaves the row hidden and clears the stored values through
		// ResetData, so CanUpdate stays false.
		if(card == null)
		{
			ResetData();
			return;
		}

		gameObject.SetActive(true);

		var icon = Icons.Get(ui.btn_icon.gameObject);
		icon.Init(new RewardInfo(card));

		GameObject rim = GenericHelper.FindChildByName(ui.btn_icon.gameObject, "sprite_rim_normal", true);
		GameObject star = GenericHelper.FindChildByName(ui.btn_icon.gameObject, "sprite_star_normal", true);
		var pp2 = pp;
		if (pp2 != null)
		{
			// Only positive values replace the sprite names, e.g. color 3 gives "bg_3" and upgrade
			// 2 gives "star2"; zero or negative values keep the prefab's sprites.
			if (pp2.color > 0)
			{
				rim.GetComponent<UISprite>().spriteName = "bg_" + pp2.color;
			}
			if (pp2.upgrade > 0)
			{
				star.GetComponent<UISprite>().spriteName = "star" + pp2.upgrade;
			}
		}

		ui.sprite_bar.fillAmount = 0;
		ui.label_dmg.text = result.TotalDamage.ToString();
		var resultf = StateRealTimeAnalyzing.mTeamBattleFinish;
		if(resultf != null)
		{
			if(resultf.TeamNo == BattleStatus.TeamNo)
			{
                // Score text uses NGUI colour tags: green with a plus sign when positive, white
                // when zero, red with a minus sign before the absolute value when negative, so -5
                // becomes "[FF0000]-5[-]".
                if(result.Score > 0)
                {
                    ui.label_scorenum.text = string.Format("[00FF00]+{0}[-]", result.Score);
                }else if(result.Score == 0)
                {
                    ui.label_scorenum.text = "[FFFFFF]0[-]";
                }
                else if(result.Score < 0)
                {
                    ui.label_scorenum.text = string.Format("[FF0000]-{0}[-]", Mathf.Abs(result.Score));
                }
            }
			else
			{
                if(result.Score > 0)
                {
                    ui.label_scorenum.text = string.Format("[00FF00]+{0}[-]", result.Score);
                }
                else if(result.Score == 0)
                {
                    ui.label_scorenum.text = "[FFFFFF]0[-]";
                }
                else if(result.Score < 0)
                {
                    ui.label_scorenum.text = string.Format("[FF0000]-{0}[-]", Mathf.Abs(result.Score));
                }
			}
		}
		else
        {
            if(result.Score > 0)
            {
                ui.label_scorenum.text = string.Format("[00FF00]+{0}[-]", result.Score);
            }
            else if(result.Score == 0)
            {
                ui.label_scorenum.text = "[FFFFFF]0[-]";
            }
            else
            {
                ui.label_scorenum.text = string.Format("[FF0000]-{0}[-]", Mathf.Abs(result.Score));
            }
		}
		
		ui.label_skillnum.text = result.KillNum.ToString();
		// Bar fill is this row's damage over the top damage, e.g. 1500 of 3000 gives 0.5, and the
		// top row itself fills completely.
		ui.sprite_bar.fillAmount = (float)result.TotalDamage / (float)topDmg;
		if(result.IsMVP)
		{
			ui.texture_mvp.gameObject.SetActive(true);
			// The share event fires only under the fenvevia third-party setting and only when the MVP
			// row belongs to the local user.
			if(Config.Get().ThirdParty == ThirdPartyType.fenvevia 
            && result.UserID == GameRuntimeData.userinfo.id)
			{
				SocialNetworkHelper.FB_EventShare(1, null, MLString.ShareReal_MVP);
			}
		}
		else
		{
			ui.texture_mvp.gameObject.SetActive(false);
		}

		//增加对头像的点击。
		GenericHelper.NGUIOnClickSound(ui.btn_icon.gameObject, (GameObject go) => {
			// The lambda captures result, so the click uses this row's UserID.
			OnHeadClick(result.UserID);
		});

		CanUpdate = true;
	}


	public void ResetData()
	{
        if (gameObject == null) return;
        dmg = 0;
        topDmg = 0;
        timeDelay = 0;
        timePass = 0;
        CanUpdate = false;
	}

	/// <summary>
	/// 弹出玩家的卡牌信息
	/// </summary>
	/// <param name="userid">Userid.</param>
	void OnHeadClick(long userid)
	{
		// Non-positive user IDs send no request.
		if(userid <= 0)
		{
			return;
		}

		LeadBoardLineupRequest req = new LeadBoardLineupRequest();
		req.user_id = userid;
		// The lineup is fetched under the campaign leaderboard kind.
		req.kind = (int)ServerLeaderboardID.CAMPAIGN;

		WWWRequest request = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, (response) => {
			
			// The info panel is built from the server response under the shared NGUI 2D root.
			TStatePlayerInfo playerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateRealTimeAnalyzing.share, response, -1, 1, false, false);
			playerInfo.DisableChat();
		}, true, true, 100f);
    }
}
