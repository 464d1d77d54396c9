/*
 * Reports an arena win to the server and then shows the rank change. The peak arena and the normal
 * arena use different URLs and response types, and each remembers its own rank before reporting.
 */
using Card2pb;

/// <summary>
/// Reports an arena win (ChallengeMatch/pvpSettlement, or peakArenaSettlement for the peak arena)
/// and then shows the rank change.
/// </summary>
public class VictoryInitPvP : VictoryInitReport
{
    private int mPrevRank;

    protected override void Report()
    {
        PvpRequest request = new PvpRequest();
        request.player_id = GameRuntimeData.currentPVP;
        request.victory = true;
        request.area = GameRuntimeData.peakarenaarea;
        if (GameRuntimeData.IsTopArena)
        {
            // The rank is read before the request goes out, so ToShowPvP receives the rank held
            // before this settlement.
            mPrevRank = GameRuntimeData.userinfo.peak_arena_rank;
            // Show runs from the response callback without looking at the response.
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
