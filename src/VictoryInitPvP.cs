using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reports an arena win (ChallengeMatch/pvpSettlement, or peakArenaSettlement for the peak arena)
/// and then shows the rank change.
/// </summary>
public class VictoryInitPvP : SceneState
{
    private int mPrevRank;

    public override void OnEnter()
    {
        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(Report());
    }

    public override void OnUpdate()
    {
    }

    private IEnumerator Report()
    {
        yield return new WaitForSeconds(0.5f);
        PvpRequest request = new PvpRequest();
        request.player_id = GameRuntimeData.currentPVP;
        request.victory = true;
        request.area = GameRuntimeData.peakarenaarea;
        if (GameRuntimeData.IsTopArena)
        {
            mPrevRank = GameRuntimeData.userinfo.peak_arena_rank;
            WWWRequestHelper.SendSecurityRequest<PvpRequest, WorshipForPeakArenaResponse>(WWWURL.peakArenaSettlement, request, r => Show(), "1");
        }
        else
        {
            mPrevRank = GameRuntimeData.userinfo.arena_rank;
            WWWRequestHelper.SendSecurityRequest<PvpRequest, PublicResponse>(WWWURL.pvpSettlement, request, r => Show(), "1");
        }
    }

    private void Show()
    {
        StateBattleVictory.share.ToShowPvP(mPrevRank, null);
    }
}
