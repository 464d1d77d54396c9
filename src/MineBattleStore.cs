/*
 * Acts as the crystal-mine shop state: it sets the shop type when entered, clears its item list
 * after leaving, and passes each frame's update to its current child state, if there is one.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class MineBattleStore : StateBaseShop
{
	public override void OnEnter()
	{
		// The shop type is set before base.OnEnter is called, so it is already in place during
		// that call.
		this.mShopType = ShopType.CrystalMineShop;
		base.OnEnter();
	}

	public override void OnLeave()
	{
		base.OnLeave();
		this.ResetItemList();
	}

	public override void OnUpdate()
	{
		if (this.current)
		{
			this.current.OnUpdate();
		}
	}

	
	public static MineBattleStore share
	{
		get
		{
			return MineBattleStore.mShare;
		}
	}

	
	protected void CreateUI()
	{
		this.CreateUIRoot("ui_new/ui_scene_arena_shop");
		this.ui = this.uiroot.GetComponent<ui_scene_arena_shop>();
	}

	
	protected static MineBattleStore mShare;

	
	protected ui_scene_arena_shop ui;
}
