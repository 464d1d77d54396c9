/*
 * Reports a guild war win. The new guild war sends the result, the server time and the heroes used
 * to newBattle; the old one sends only the result and the enemy. Both branches show the
 * construction and morale from the response.
 */
using Card2pb;

/// <summary>
/// Reports a guild war win (Sociaty/battle, or Sociaty/newBattle in the new guild war) and shows
/// the construction and morale it brought.
/// </summary>
public class VictoryInitUnionWar : VictoryInitReport
{
    protected override void Report()
    {
        if (BattleStatus.battleType == BattleType.NewUnionWar)
        {
            // The win flag is set before the request is sent, not in its callback.
            BattleStatus.IsNewUnionWarWin = true;
            newBattleRequest request = new newBattleRequest();
            request.is_win = 1;
            request.is_vs_user = 1;
            request.enemy_id = GameRuntimeData.Unionwarenemyid;
            request.time = GameRuntimeData.userinfo.now_server_time;
            // Every hero of the fight is copied into the request.
            foreach (ChallengeCard card in NewUnionWarBattleDataHelper.Heroes)
            {
                request.player.Add(card);
            }
            WWWRequestHelper.SendRequest2<newBattleRequest, newBattleResponse>(WWWURL.newBattle, request, r =>
            {
                StateBattleVictory.share.ToShowUnionWar(r.construct, r.morale);
            }, false);
        }
        else
        {
            SociatyBattleRequest request = new SociatyBattleRequest();
            request.is_win = 1;
            request.enemy_id = GameRuntimeData.Unionwarenemyid;
            request.is_vs_user = 1;
            // Set when the old guild war is reported.
            GameRuntimeData.isshowenemylist = true;
            WWWRequestHelper.SendRequest2<SociatyBattleRequest, SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle, request, r =>
            {
                StateBattleVictory.share.ToShowUnionWar(r.construct, r.morale);
            });
        }
    }
}
