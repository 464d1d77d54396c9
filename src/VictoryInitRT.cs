using Card2pb;

/// <summary>
/// After a real-time win, fetches the chest count and score change (ChallengeMatch/chestNum) and
/// shows them.
/// </summary>
public class VictoryInitRT : VictoryInitReport
{
    protected override void Report()
    {
        WWWRequestHelper.SendRequest2<chestNumResponse>(WWWURL.chestNum, r =>
        {
            BattleStatus.RealTimeResponse = r;
            StateBattleVictory.share.ToVictoryShowRT();
        });
    }
}
