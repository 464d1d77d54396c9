using System;

/// <summary>
/// The arena's ranking, a child of StateArenaPVP: the ranking list of the arena being played
/// (peak arena or normal); closing it returns to the arena.
/// </summary>
public class ArenaRank : SceneState
{
	private Rankinglistpanel mPanel;
	private bool mLeaving;

	public override void OnEnter()
	{
		RankinglistItem.kind = GameRuntimeData.IsTopArena ? LeadBoardKind.PeakArenaRank : LeadBoardKind.ArenaRank;
		mPanel = Rankinglistpanel.Create(this, uiParent, false, null, OnPanelClosed);
	}

	private void OnPanelClosed(int eventid)
	{
		mPanel = null;
		RankinglistItem.kind = LeadBoardKind.ArenaRank;
		if (!mLeaving && StateArenaPVP.share != null && StateArenaPVP.share.current == this)
		{
			StateArenaPVP.share.ToStateMain(null);
		}
	}

	public override void OnLeave()
	{
		if (mPanel != null)
		{
			Rankinglistpanel panel = mPanel;
			mPanel = null;
			mLeaving = true;
			panel.DestroyMe();
			mLeaving = false;
		}
		base.OnLeave();
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (mPanel != null)
		{
			mPanel.OnBackKey(leftAction, rightAction);
		}
	}
}
