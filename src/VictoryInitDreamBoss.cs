/*
 * Reports a cleared dream boss stage and moves on to its result screen. After the win effect and a
 * 0.5 second pause it sends the stage, rewards, play time, star count and dialog answer. The
 * response is then stored in BattleStatus and the parent switches to the dream boss show child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class VictoryInitDreamBoss : SceneState
{
	protected static VictoryInitDreamBoss mShare = null;

	public VictoryInitDreamBoss() { }

	public override void OnEnter()
	{
		mShare = this;

        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(ShowVictoryEffect());
	}

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    private IEnumerator ShowVictoryEffect()
    {
        yield return new WaitForSeconds(0.5f);

        WWWRequest wr = null;
        // Truncated to whole seconds, so 83.9 seconds becomes 83.
        int totalSeconds = (int)(BattleManager.share.getPlayTime).TotalSeconds;

        CrossStoryRequest request = new CrossStoryRequest();
        // The converted rewards are also written back to the battle manager, so getReward holds
        // the same value that was sent.
        BattleManager.share.getReward = RewardUtils.Convert(BattleManager.share.getRewardDetails);
        request.reward = BattleManager.share.getReward;
        request.time = totalSeconds;
        request.score = BattleManager.share.starConditionHelper.GetStarNum();
        BattleManager.share.starConditionHelper.GetStars(request.star_condition);

        request.story_id = GameRuntimeData.currentStage;
        // The answer list is rebuilt to hold only the current dialog answer.
        request.answer.Clear();
        request.answer.Add(DialogManager.answer);

        wr = WWWRequestHelper.SendRequest2<CrossStoryRequest, CrossStoryResponse>(WWWURL.cross, request, PVERequestCallback, false, true, 100f);

        // The indicator appears only if no reply has come within a second, so quick replies show
        // no waiting screen.
        yield return new WaitForSeconds(1f);

        if (wr != null && wr.state == WWWRequest.State.Started)
        {
            TStateNetworkWaiting.Create(wr);
        }
    }


    private void PVERequestCallback(CrossStoryResponse response)
    {
        // Cancels the pending wait so no waiting indicator is created after the reply has arrived.
        StopAllCoroutines();

        BattleStatus.CrossStoryResponse = response;

        StateBattleVictory.share.ToVictoryShowDreamBoss();
    }

	public static VictoryInitDreamBoss share { get { return mShare; } }
}
