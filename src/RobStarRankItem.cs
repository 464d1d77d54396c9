/*
 * Fills one row of a guild ranking list with the guild's name, level, total score and rank.
 */
using Card2pb;
using UnityEngine;

public class RobStarRankItem : MonoBehaviour
{
	private robstarrankitem ui;

	private RobRank mcontainer = new RobRank();

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<robstarrankitem>();
	}

	public void InitItem(RobRank container)
	{
		this.mcontainer = container;
		this.InitUI();
		// The guild name passes through TStateChatNoticeNew.onNoticeChange before it is displayed.
		this.ui.label_playername.text = TStateChatNoticeNew.onNoticeChange(container.sociaty_name);
		this.ui.label_unionlevel.text = container.level.ToString();
		this.ui.label_totalscore.text = container.score.ToString();
		// Ranks 1 to 3 swap the numeric label for a medal texture; any other rank, including 0,
		// shows the number as text.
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
}
