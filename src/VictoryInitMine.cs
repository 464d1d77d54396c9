/*
 * Reports a won mine battle as an occupation claim and opens the mine result screen. After 0.5
 * seconds it sends the mine, enemy and line ids from MineInfoPanel with victory set to 1. A
 * non-null reply switches the parent to the mine show child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;


public class VictoryInitMine : SceneState
{
	protected static VictoryInitMine mShare = null;

	public VictoryInitMine() { }

	public override void OnEnter()
	{
		mShare = this;

        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(ShowVictoryEffect());
	}

    private IEnumerator ShowVictoryEffect()
    {
        yield return new WaitForSeconds(0.5f);

        OccupyMineRequest request = new OccupyMineRequest();
        request.id = MineInfoPanel.mineId;
        request.enemy_id = MineInfoPanel.enemyId; 
        request.line_id = MineInfoPanel.lineId;
        request.victory = 1;
        WWWRequest wr = WWWRequestHelper.SendRequest2<OccupyMineRequest, OccupyMineResponse>(WWWURL.occupyMine, request, OnOccupyCallback, false, true, 100f);


        // Gives the reply a second before the waiting indicator is shown.
        yield return new WaitForSeconds(1f);

        if (wr != null && wr.state == WWWRequest.State.Started)
        {
            TStateNetworkWaiting.Create(wr);
        }
    }

    private void OnOccupyCallback(OccupyMineResponse response)
    {
        // On a null reply the method returns before stopping coroutines. The pending wait still
        // runs, the waiting indicator may appear, and the state does not advance.
        if (null == response) return;

        StopAllCoroutines();

        StateBattleVictory.share.ToVictoryShowMine();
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

	public static VictoryInitMine share { get { return mShare; } }
}
