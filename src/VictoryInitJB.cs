/*
 * Reports a finished gold rush run and opens its result screen. After 0.5 seconds it sends the
 * wave, gold and a signature through the security request path. It then passes the returned waves,
 * gold and experience to the parent's ToShowGoldRush.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Card2pb;

public class VictoryInitJB : SceneState
{
	protected static VictoryInitJB mShare = null;

	public VictoryInitJB() { }

	public override void OnEnter()
	{
		mShare = this;
        StartCoroutine(ShowVictoryEffect());
	}

	private IEnumerator ShowVictoryEffect()
	{
		yield return new WaitForSeconds(0.5f);

        GoldRushStoryCrossRequest request = new GoldRushStoryCrossRequest();
        // Subtraction binds tighter than XOR, so the wave sent is (goldrushwave - 1) XOR the
        // user's sun value. The signature below is computed from this same number together with
        // the user id.
        request.wave = BattleStatus.goldrushwave - 1 ^ GameRuntimeData.userinfo.sun;
        request.gold = BattleManager.share.moneyCount;
        request.sign = WWWRequestHelper.hash((BattleStatus.goldrushwave - 1) ^ GameRuntimeData.userinfo.sun, (int)GameRuntimeData.userinfo.id);
        WWWRequest wr = WWWRequestHelper.SendSecurityRequest<GoldRushStoryCrossRequest, GoldRushStoryCrossResponse>(WWWURL.goldRushCross, request, GoldRushCallback, "1");

        // Gives the reply a second before the waiting indicator is shown.
        yield return new WaitForSeconds(1f);

        if (wr != null && wr.state == WWWRequest.State.Started)
        {
            TStateNetworkWaiting.Create(wr);
        }
    }


    private void GoldRushCallback(GoldRushStoryCrossResponse response)
    {
        // Stops the pending one-second wait so the waiting indicator does not appear after the
        // reply.
        StopAllCoroutines();
        if (response != null && response.status)
        {
            StateBattleVictory.share.ToShowGoldRush(response.max_wave, response.wave, response.gold, response.exp_num);
        }
        else
        {
            // A missing or failed reply still opens the result screen, with all four values at
            // zero.
            StateBattleVictory.share.ToShowGoldRush(0, 0, 0, 0);
        }
    }

	public override void OnUpdate()
	{
	}

	public override void OnLeave()
	{
		base.OnLeave();
	}

	public static VictoryInitJB share { get { return mShare; } }

}
