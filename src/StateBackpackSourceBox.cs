/*
 * Records itself as the shared instance on entry and passes each update on to its current child
 * state, if it has one.
 */
using UnityEngine;


public class StateBackpackSourceBox : SceneState {

	protected static StateBackpackSourceBox mShare;

	public StateBackpackSourceBox(){
	
	}

	public override void OnEnter()
	{
        mShare = this;
	}

	public override void OnLeave()
	{
        base.OnLeave();
	}
	
	public override void OnUpdate()
	{
		if(current){
			current.OnUpdate();
		}
	}
	
	public static StateBackpackSourceBox share{ get {return mShare;}}
}
