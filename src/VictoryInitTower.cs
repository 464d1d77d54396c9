/*
 * Reports the cleared tower floor and ends the battle. If a reward came back, the battle ends only
 * after the reward popup.
 */
using Card2pb;

/// <summary>
/// Reports a cleared tower floor (Story/crossTower), shows its reward, then goes back to the tower.
/// </summary>
public class VictoryInitTower : VictoryInitReport
{
    protected override void Report()
    {
        StoryCleanRequest request = new StoryCleanRequest();
        request.story_id = GameRuntimeData.currentStage;
        WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(WWWURL.crossTower, request, r =>
        {
            // Only the first reward is shown. A null response, a false status or an empty reward
            // quits at once.
            if (r != null && r.status && r.reward != null && r.reward.Count > 0)
            {
                RewardShow.NoteOwnRewardCard(r.reward[0]);
                // Quit is handed to the reward popup, so the battle ends after the popup is done.
                RewardShow.Create(StateManager.share.ngui_2d_root).Init(r.reward[0], Quit);
            }
            else
            {
                Quit();
            }
        }, true, true, 100f);
    }

    private void Quit()
    {
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
    }
}
