/*
 * Plays the win effect for a friend battle and, after 1.5 seconds, hands control to the battle
 * manager's analysis step; nothing is sent to the server here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class VictoryInitFriend : SceneState
{
	protected static VictoryInitFriend mShare = null;

	public VictoryInitFriend() { }

	public override void OnEnter()
	{
		mShare = this;

        GenericHelper.CreateUIEffects("uistatus_zdsl", 3f);
        StartCoroutine(ToShowPvp());
	}

    private IEnumerator ToShowPvp()
    {
        yield return new WaitForSeconds(1.5f);
        StateBattleManager.share.ToBattleAnalyzing();
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        // Forwards updates to an active child, if there is one.
        if (current)
        { 
            current.OnUpdate();
        }
    }



    public static VictoryInitFriend share { get { return mShare; } } 
}
