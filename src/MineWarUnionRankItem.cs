/*
 * Fills one union row of a mine ranking list from a MineRank entry. The union name passes through
 * TStateChatNoticeNew.onNoticeChange, and the level and score are written as plain numbers. Ranks
 * 1 to 3 show a rank-specific texture in place of the label, and every other rank shows the
 * number. OnHeadClick requests a lineup for the stored entry's id.
 */
using UnityEngine;

public class MineWarUnionRankItem : MonoBehaviour
{
	private minewarunionrankitem ui;

	private Card2pb.MineRank mcontainer = new Card2pb.MineRank();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<minewarunionrankitem>();
	}

	public void InitItem(Card2pb.MineRank container)
	{
		// Stored before drawing so OnHeadClick uses the latest entry.
		this.mcontainer = container;
		this.InitUI();
		this.ui.label_playername.text = TStateChatNoticeNew.onNoticeChange(container.sociaty_name);
		this.ui.label_unionlevel.text = container.level.ToString();
		this.ui.label_totalscore.text = container.score.ToString();
		// Rank 2 hides the label and loads its texture; rank 7 hides the texture and shows "7".
		if (container.rank == 1)
		{
			this.ui.label_rank.gameObject.SetActive(false);
			this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
			this.ui.texture_ranknum.gameObject.SetActive(true);
		}
		else if (container.rank == 2)
		{
			this.ui.label_rank.gameObject.SetActive(false);
			this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
			this.ui.texture_ranknum.gameObject.SetActive(true);
		}
		else if (container.rank == 3)
		{
			this.ui.label_rank.gameObject.SetActive(false);
			this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
			this.ui.texture_ranknum.gameObject.SetActive(true);
		}
		else
		{
			this.ui.label_rank.gameObject.SetActive(true);
			this.ui.texture_ranknum.gameObject.SetActive(false);
			this.ui.label_rank.text = container.rank.ToString();
		}
	}

	private void OnHeadClick(GameObject go)
	{
		// Returns early only when the stored entry is null.
		if (this.mcontainer == null)
		{
			return;
		}
		Card2pb.LeadBoardLineupRequest leadBoardLineupRequest = new Card2pb.LeadBoardLineupRequest();
		leadBoardLineupRequest.user_id = this.mcontainer.id;
		leadBoardLineupRequest.kind = 13;
		// Sends kind 13 with the stored id. The response opens a player info panel with chat
		// disabled.
		WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(WWWURL.getLineup, leadBoardLineupRequest, delegate(Card2pb.LeadBoardLineupResponse response)
		{
			TStatePlayerInfo tStatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateUnionWarBossRank.share, response, -1, 1, false, false, null);
			tStatePlayerInfo.DisableChat();
		}, true, true, 100f);
	}
}
