/*
 * Registers itself as the shared instance when entered and builds the arena rank panel from its UI
 * root. While a current object is set, it forwards each frame's update to it.
 */
using UnityEngine;

public class ArenaMatchingRank : SceneState
{
	protected static ArenaMatchingRank mShare;
    protected panel_arena_rank ui;
	public ArenaMatchingRank()
	{

	}
	
	public override void OnEnter() 
	{
		mShare =this;
        CreateUI();
	}
	
	public override void OnLeave()
	{
		base.OnLeave ();
        ui = null;
	}
	
	public override void OnUpdate()
	{
        if (current)
        {
            current.OnUpdate();
        }
	}

	public static ArenaMatchingRank share
	{
		get
		{
			return mShare;
		}
	}

    protected void CreateUI() 
	{
        CreateUIRoot("panel_arena_rank");
        this.ui = this.uiroot.GetComponent<panel_arena_rank>();
	}
}
