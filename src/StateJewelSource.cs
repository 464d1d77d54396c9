/*
 * Shows the source popup for the equipment returned by StateEquipNew.share.GetCurrentEquip.
 * OnEnter builds the source_popbox root, wires the close button and lets SourceBoxAdapter fill it
 * against the equipment scene root. Closing by button or by clicking an item asks
 * StateEquipEnchase to switch to no child, when that state exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateJewelSource : SceneState
{
	protected static StateJewelSource mShare = null;

	protected source_popbox ui = null;

	private GameObject but_cancel;

	private Dictionary<GameObject, Card2pb.StoryStage> levelPair;
	private UISprite[] levels;
	private const int MAX_LEVEL = 3;

	public StateJewelSource()
	{
	}

	public void Init()
	{
		Transform trans = mUIRoot.transform.Find("Anchor_Center/Panel");
		if (trans)
		{
			TweenPosition tp = trans.gameObject.GetComponent<TweenPosition>();
			// The tween slides the panel from x 488.1 to 438.1 at a fixed y.
			tp.from = new Vector3(488.1f, -1687.9f , 0);
			tp.to = new Vector3(438.1f, -1687.9f , 0);
		}
	}

	public void reposion1()
	{
		Transform trans = mUIRoot.transform.Find("Anchor_Center/Panel");
		if (trans)
		{
			TweenPosition tp = trans.gameObject.GetComponent<TweenPosition>();
			// Changes only the end point to x 573.6 and enables the tween so it plays from its
			// current from value.
			tp.to = new Vector3(573.6f, -1687.9f , 0);
			tp.enabled = true;
		}
	}

	public override void OnUpdate()
	{
	}

	private void InitUI()
	{
		but_cancel = GenericHelper.FindChildByName(mUIRoot, "button_close", false);
		GenericHelper.NGUIOnClickSound(but_cancel, OnButCancel);

		UpdateUI();
	}

	
	public void UpdateUI()
	{
		// The equipment scene root is found by its clone name directly under mUiParent.
		GameObject uiEquipRoot = GenericHelper.FindChildByName(mUiParent, "ui_scene_equip(Clone)", false);
		SourceBoxAdapter adapter = SourceBoxAdapter.Attach(mUIRoot, uiEquipRoot, this);
		EquipData ed = StateEquipNew.share.GetCurrentEquip();
		adapter.Init(ed.equip);
		adapter.OnItemClickAction = ()=>{
			OnButCancel(null);
		};
		adapter.OnStageInfoCloseAction = ()=>{
		};
	}

	private void OnButCancel(GameObject go)
	{
		// Closing does nothing when no StateEquipEnchase instance has entered.
		if (StateEquipEnchase.share != null)
		{
			StateEquipEnchase.share.ToNull();
		}
	}

	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		InitUI();
		Init();
	}

	public override void OnLeave ()
	{
		base.OnLeave();
		ui = null;
	}

	public static StateJewelSource share
	{
		get { return mShare; }
	}

	protected void CreateUI()
	{
		CreateUIRoot("ui_heroes/source_popbox");
		ui = uiroot.GetComponent<source_popbox>();
	}
}
