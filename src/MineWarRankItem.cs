/*
 * Fills one player row of a mine ranking list from a MineRank entry, and opens that player's
 * lineup when the head button is tapped. InitItem stores the entry for the click handler and
 * fetches the minewarrankitem view. It then writes the icon, name, level, total score, VIP and
 * rank. Ranks 1 to 3 replace the numeric label with a rank-specific texture; every other rank
 * shows the number.
 */
using UnityEngine;

public class MineWarRankItem : MonoBehaviour
{
	private minewarrankitem ui;

	/// <summary>
	/// Starts as an empty entry and is replaced by each InitItem call; OnHeadClick reads its id.
	/// </summary>
	private Card2pb.MineRank mcontainer = new Card2pb.MineRank();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<minewarrankitem>();
	}

	public void InitItem(Card2pb.MineRank container)
	{
		this.mcontainer = container;
		// InitItem calls InitUI itself, so callers need not call it first.
		this.InitUI();
		HttpIconManager.Get().LoadIcon(this.ui.texture_icon, container.head);
		this.ui.label_playername.text = container.name;
		if (container.sociaty_name == null)
		{
			this.ui.label_area.text = string.Empty;
		}
		else
		{
			this.ui.label_area.text = TStateChatNoticeNew.onNoticeChange(container.sociaty_name);
		}
		this.ui.label_area.text = string.Empty;
		this.ui.label_level.text = container.level.ToString();
		this.ui.label_totalscore.text = string.Format(MLString.TextZongJiFen, container.score);
		this.ui.label_vip.text = string.Format("VIP:{0}", container.vip);
		// When VIP is switched off in the base config, the text formatted just above is blanked,
		// so the row shows no VIP value.
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
			this.ui.label_vip.text = string.Empty;
		}
		// Only ranks 1, 2 and 3 get a texture; rank 4, and any zero or negative rank, fall through
		// to the numeric label.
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
		// The click is registered on every InitItem call, so the handler always reads the most
		// recent entry.
		GenericHelper.NGUIOnClickSound(this.ui.btn_head.gameObject, new UIEventListener.VoidDelegate(this.OnHeadClick), string.Empty);
	}

	private void OnHeadClick(GameObject go)
	{
		if (this.mcontainer == null)
		{
			return;
		}
		Card2pb.LeadBoardLineupRequest leadBoardLineupRequest = new Card2pb.LeadBoardLineupRequest();
		leadBoardLineupRequest.user_id = this.mcontainer.id;
		leadBoardLineupRequest.kind = 13;
		// Sends the stored id with kind 13. The response is shown in a player info panel parented
		// to the 2D root, with chat disabled.
		WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(WWWURL.getLineup, leadBoardLineupRequest, delegate(Card2pb.LeadBoardLineupResponse response)
		{
			TStatePlayerInfo tStatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateUnionWarBossRank.share, response, -1, 1, false, false, null);
			tStatePlayerInfo.DisableChat();
		}, true, true, 100f);
	}
}
