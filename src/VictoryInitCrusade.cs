/*
 * Reports a won crusade fight to the server and then leaves the battle. OnEnter plays the win
 * effect and starts a coroutine that waits 1.5 seconds and sends the result. The callback pads the
 * exit so at least 2.5 seconds pass after the send, applies the crusade difficulty, and quits to
 * the default scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class VictoryInitCrusade : SceneState
{
	protected static VictoryInitCrusade mShare = null;
	/// <summary>
	/// Minimum gap in seconds between sending the result and quitting.
	/// </summary>
	private const float EXIT_BASE_SECONDS = 2.5f;

	/// <summary>
	/// Send time, read by WaitExit to work out the remaining pause.
	/// </summary>
	private System.DateTime apiStartTime;

	public VictoryInitCrusade() { }

	public override void OnEnter()
	{
		mShare = this;

        GenericHelper.CreateUIEffects("uistatus_challenge_win", 3f);
        StartCoroutine(ShowVictoryEffect());
	}

	private IEnumerator ShowVictoryEffect()
	{
		//api send
		yield return new WaitForSeconds(1.5f);

		ChallengeResultRequest request = new ChallengeResultRequest();
        request.cards = CrusadeDataHelper.CrusadeHeroes;
        // The crusade heroes go with type 1 and the difficulty index as rank.
        request.type = 1;
        request.rank = BattleStatus.CrusadeDifficultyIndex;
        
        apiStartTime = System.DateTime.Now;
		WWWRequest wr = WWWRequestHelper.SendRequest2<ChallengeResultRequest, PublicResponse>(WWWURL.challengeResult,
			request,
			PVERequestCallback,
			false,
			true,
			100f
		);

        // The waiting indicator is added only if the request is still running right after the
        // send.
        if(wr != null && wr.state == WWWRequest.State.Started)
		{
			TStateNetworkWaiting.Create(wr);
		}

	}

	/// <summary>
	/// The response content is not read; any reply leads to the exit.
	/// </summary>
	private void PVERequestCallback(PublicResponse response)
	{
		StartCoroutine(WaitExit());
	}

	private IEnumerator WaitExit()
	{
		// Example: a reply after 0.8 seconds leaves 1.7 seconds to wait. A reply after 3 seconds
		// gives a negative value and no wait.
		var diffSec = EXIT_BASE_SECONDS - (float)System.DateTime.Now.Subtract(apiStartTime).TotalSeconds;
		if(diffSec > 0f)
		{
			yield return new WaitForSeconds(diffSec);
		}

        //设置难度
        if (null != StateCrusade.share)
        {
            // The difficulty index is cast straight to the enum, so both must use the same
            // numbering.
            StateCrusade.share.SetDifficultyType((StateCrusade.DifficultyType)BattleStatus.CrusadeDifficultyIndex);
        }

		StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);

        yield break;
	}

	public override void OnUpdate()
	{
	}

	public override void OnLeave()
	{
		base.OnLeave();
	}

	public static VictoryInitCrusade share { get { return mShare; } }


    
}
