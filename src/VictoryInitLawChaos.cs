/*
 * Reports a won law and chaos battle and opens its result screen. After the win effect and 0.5
 * seconds it sends the stage id and keeps the converted first reward group in lawchaosrewardlist.
 * One frame later it switches the parent to the law and chaos show child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class VictoryInitLawChaos : SceneState
{
    protected static VictoryInitLawChaos mShare = null;
    /// <summary>
    /// Public so other code can read it through share. It is not cleared on entry, so it keeps its
    /// previous value when a reply carries no rewards.
    /// </summary>
    public List<RandRewardDetail> lawchaosrewardlist = new List<RandRewardDetail>();

	public VictoryInitLawChaos() { }

	public override void OnEnter()
	{
		mShare = this;
        GenericHelper.CreateUIEffects("uistatus_win", 3f);
        StartCoroutine(ShowVictoryEffect());
	}

    private IEnumerator ShowVictoryEffect()
    {
        yield return new WaitForSeconds(0.5f);

        // Any other battle type sends nothing, and this state then does not move on by itself.
        if (BattleStatus.battleType == BattleType.LawChaosBattle)
        {
            StoryCleanRequest request = new StoryCleanRequest();
            request.story_id = GameRuntimeData.currentStage;
            WWWRequest wr = WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(WWWURL.crossLawchaosBattle, request, RequestCallback,false,true,100f);

            yield return new WaitForSeconds(1f);

            if (wr != null && wr.state == WWWRequest.State.Started)
            {
                TStateNetworkWaiting.Create(wr);
            }
        }

    }

    private void RequestCallback(StoryCleanResponse response)
    {
        StopAllCoroutines();

        if (response.reward != null && response.reward.Count > 0)
        {
            // Only the first reward group is converted; any later groups are ignored.
            lawchaosrewardlist = RewardUtils.Convert(response.reward[0]);
        }

        StartCoroutine(Victory());

    }


    

    IEnumerator Victory()
    {
        // Waits one frame so the switch happens from the coroutine rather than inside the network
        // callback.
        yield return null;
        StateBattleVictory.share.ToVictoryShowLawChaos();
    }

	public override void OnLeave()
	{
		base.OnLeave();
	}

	public override void OnUpdate()
	{
        if (current) { current.OnUpdate(); }
	}

    public static VictoryInitLawChaos share { get { return mShare; } }
}
