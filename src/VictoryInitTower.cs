using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// Reports a cleared tower floor (Story/crossTower), shows its reward, then goes back to the tower.
/// </summary>
public class VictoryInitTower : SceneState
{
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
        StoryCleanRequest request = new StoryCleanRequest();
        request.story_id = GameRuntimeData.currentStage;
        WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(WWWURL.crossTower, request, r =>
        {
            if (r != null && r.status && r.reward != null && r.reward.Count > 0)
            {
                RewardShow.NoteOwnRewardCard(r.reward[0]);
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
