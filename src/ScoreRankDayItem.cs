/*
 * Fills one player row of the daily score ranking and opens the player's lineup on a portrait tap.
 * InitItem stores the PlayerContainer, then sets the icon, name, level, score, VIP, rank display
 * and a dan status line, and finally hooks the head button. OnHeadClick reads the stored container
 * to build the request and to pass its rank to the player info panel.
 */
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;

public class ScoreRankDayItem : MonoBehaviour
{
	private scoreweekrankitem ui;

	private PlayerContainer mcontainer = new PlayerContainer();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<scoreweekrankitem>();
	}

	public void InitItem(PlayerContainer container)
	{
		this.InitUI();
		this.mcontainer = container;
		HttpIconManager.Get().LoadIcon(this.ui.texture_icon, container.head);
		this.ui.label_playername.text = container.name;
		this.ui.label_level.text = container.level.ToString();
		this.ui.label_totalscore.text = container.score.ToString();
		UILabel uilabel = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.gameObject, "label_texttoday", true);
		if (uilabel != null)
		{
			uilabel.text = MLString.TextTodaysJifen2;
		}
		// The VIP text is cleared when the base config sets enable_vip to 0.
		this.ui.label_vip.text = string.Format("VIP {0}", container.vip);
		if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
		{
			this.ui.label_vip.text = string.Empty;
		}
		// Ranks 1 to 3 show medal textures, rank 0 shows the no-rank text, and any other value
		// shows the number.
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
		else if (container.rank == 0)
		{
			this.ui.label_rank.gameObject.SetActive(true);
			this.ui.texture_ranknum.gameObject.SetActive(false);
			this.ui.label_rank.text = MLString.zanwupaiming;
		}
		else
		{
			this.ui.label_rank.gameObject.SetActive(true);
			this.ui.texture_ranknum.gameObject.SetActive(false);
			this.ui.label_rank.text = container.rank.ToString();
		}
		// dan_status 1 and 2 give yellow text, 3 gives white and 4 gives red; any other value
		// leaves the area label's text and color as they were.
		if (container.dan_status == 1)
		{
			this.ui.label_area.text = string.Format(MLString.TextPingji, MLString.TextShuangbeiJJ);
			this.ui.label_area.color = Color.yellow;
		}
		else if (container.dan_status == 2)
		{
			this.ui.label_area.text = string.Format(MLString.TextPingji, MLString.TextNormalJJ);
			this.ui.label_area.color = Color.yellow;
		}
		else if (container.dan_status == 3)
		{
			this.ui.label_area.text = string.Format(MLString.TextPingji, MLString.TextBaochiJJ);
			this.ui.label_area.color = Color.white;
		}
		else if (container.dan_status == 4)
		{
			this.ui.label_area.text = string.Format(MLString.TextPingji, MLString.TextJiangJJ);
			this.ui.label_area.color = Color.red;
		}
		GenericHelper.NGUIOnClickSound(this.ui.btn_head.gameObject, new UIEventListener.VoidDelegate(this.OnHeadClick), string.Empty);
	}

	/// <summary>
	/// The request carries the player's id and area. The response's user is copied into a
	/// LeadBoardLineupResponse, the type TStatePlayerInfo.Create takes here. The panel then opens
	/// under StateScoreRankList with the stored rank and chat disabled.
	/// </summary>
	private void OnHeadClick(GameObject go)
	{
		if (this.mcontainer == null)
		{
			return;
		}
		GetPvpRankLineupRequest request = new GetPvpRankLineupRequest();
		request.user_id = this.mcontainer.id;
		request.area = this.mcontainer.area;
		WWWRequestHelper.SendRequest2<GetPvpRankLineupRequest, GetPvpRankLineupResponse>(WWWURL.getPvpRankLineup, request, delegate(GetPvpRankLineupResponse response)
		{
			LeadBoardLineupResponse mdata = new LeadBoardLineupResponse();
			mdata.user = response.user;
			TStatePlayerInfo tstatePlayerInfo = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateScoreRankList.share, mdata, this.mcontainer.rank, 1, false, true, null);
			tstatePlayerInfo.DisableChat();
		}, true, true, 100f);
	}
}
