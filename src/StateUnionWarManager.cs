/*
 * Owns the four union war sub-states. It creates them on enter, forwards updates to the current
 * one and releases them all on leave. It also holds data shared by the states, such as
 * isNoStrikeHint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
using DG.Tweening;

public class StateUnionWarManager : Scene2State
{
	public static StateUnionWarManager Instance { get; private set; }

	public Card2pb.comeInfoBattleResponse toBattleResponse { get; set; }

	public bool isNoStrikeHint = false;

	private void Awake()
	{
		Instance = this;
	}

	public override void OnEnter()
	{
		stateList = new Dictionary<Type, BaseState2>();
		AddState<StateUnionWarEntry>(new StateUnionWarEntry());
		AddState<StateUnionWarBattleField>(new StateUnionWarBattleField());
		AddState<StateUnionWarBattleMarch>(new StateUnionWarBattleMarch());
		AddState<StateUnionWarBattleTower>(new StateUnionWarBattleTower());
	}

	public void ToUnionWarEntry()
	{
		ChangeState2<StateUnionWarEntry>();
	}

	public override void OnUpdate()
	{

		if (Current != null)
		{
			Current.OnUpdate();
		}
	}

	public override void OnLeave()
	{
		// All tweens are killed before the states are left and released, so no tween callbacks
		// reach released UI.
		DOTween.Clear();
		if (Current != null)
		{
			Current.OnLeave();
		}
		Current = null;
		foreach (BaseState2 state in stateList.Values)
		{
			state.Release();
		}
		stateList.Clear();
		GC.Collect();
	}
}
