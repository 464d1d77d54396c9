using Card2pb;

/// <summary>
/// Reports a rob-star win (SociatyRobStar/robPvpBattle, victory 1) and shows the stars robbed.
/// </summary>
public class VictoryInitRob : VictoryInitReport
{
    protected override void Report()
    {
        RobPvpBattleRequest request = new RobPvpBattleRequest();
        request.player_id = (int)GameRuntimeData.RobStarEnemyId;
        request.victory = 1;
        WWWRequestHelper.SendSecurityRequest<RobPvpBattleRequest, RobPvpBattleResponse>(WWWURL.game_url + "SociatyRobStar/robPvpBattle", request, r =>
        {
            BattleStatus.RobPvpBattleResponse = r;
            StateBattleVictory.share.ToVictoryShowRob();
        }, "1");
    }
}
