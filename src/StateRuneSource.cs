/*
 * Shows the source popup for the rune in GameRuntimeData.currentRune. OnEnter builds the
 * source_popbox root, wires the close button and lets SourceBoxAdapter fill it against the hero
 * scene root. Closing by button or item click returns StateHeroRune to no child, and closing stage
 * info refreshes StateHeroRune.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class StateRuneSource : SceneState
{
	protected static StateRuneSource mShare = null;
	
	protected source_popbox ui = null;
	
	private GameObject but_cancel;
	
	private Dictionary<GameObject, Card2pb.StoryStage> levelPair;
	private UISprite[] levels;
	private const int MAX_LEVEL = 3;

	private UserRune m_ur;

	public StateRuneSource()
	{
	}
	
	public void Init()
	{
		Transform trans = mUIRoot.transform.Find("Anchor_Right/Panel");
		if (trans)
		{
			// Places the panel directly, with no tween.
			trans.localPosition = new Vector3(42f, -1663 , 0);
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
		m_ur = GameRuntimeData.FindUserRune (GameRuntimeData.currentRune);
		if(m_ur == null)
		{
			m_ur = new UserRune ();
			m_ur.item_id = GameRuntimeData.currentRune;
		}
		GameObject uiEquipRoot = GenericHelper.FindChildByName(mUiParent, "ui_scene_hero(Clone)", false);
		SourceBoxAdapter adapter = SourceBoxAdapter.Attach(mUIRoot, uiEquipRoot, this);

		BackpackItem userItem = BackpackItem.GetBackpackItem(m_ur);
		// The adapter and its callbacks are set only when a backpack item exists for the rune.
		if(userItem != null)
		{
			adapter.Init(userItem);
			adapter.OnItemClickAction = ()=>{
				OnButCancel(null);
			};
			adapter.OnStageInfoCloseAction = ()=>{
				StateHeroRune.share.UpdateUI();
			};
		}
	}
	
	private void OnButCancel(GameObject go)
	{
		StateHeroRune.share.ToNull();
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
	
	public static StateRuneSource share
	{
		get { return mShare; }
	}
	
	protected void CreateUI()
	{
		CreateUIRoot("ui_heroes/source_popbox");
		ui = uiroot.GetComponent<source_popbox>();
	}
}
