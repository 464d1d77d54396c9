/*
 * Shows the result of a fragment synthesis: the response passed in as m_data fills the equip icon
 * and its name from the first converted entry, a reward display appears when the response carries
 * a reward, and OK or the back key closes the widget.
 */
using Card2pb;
using UnityEngine;

public class WidgetEquipPartCombineOk : WidgetState
{
	private ui_panel_equippart_combine_ok ui;

	private FragmentSynthesissResponse response;

	private EquipData combineequipdata;

	private CommonTip mEquipTip;

	public override void OnEnter()
	{
		CreateUIRoot("ui_new/ui_panel_equippart_combine_ok");
		ui = mUIRoot.GetComponent<ui_panel_equippart_combine_ok>();
		// m_data must be a FragmentSynthesissResponse; the cast throws otherwise.
		response = (FragmentSynthesissResponse)m_data;
		var list = RewardInfo.Convert(response.equip_array);
		Icons icons = Icons.Get(ui.pgo_equipitem);
		if (list.Count > 0)
		{
			icons.Init(list[0]);
			icons.EnableCollider();
			icons.ShowObjectNum();
			icons.EnableCollider();
		}
		// onPress fires on both press and release, which Ontips uses to show and hide the tip.
		UIEventListener.Get(ui.pgo_equipitem).onPress += Ontips;
		// This reads list[0] only when the list has an entry.
		if (list.Count > 0)
		{
			ui.label_info.text = list[0].ObjectName;
		}
		if (response.reward != null)
		{
			RewardShow rewardShow = RewardShow.Create(StateManager.share.ngui_2d_root);
			rewardShow.Init(response.reward);
		}
		GenericHelper.NGUIOnClickSound(ui.but_ok.gameObject, OnCloseResultWindow);
		WidgetStateBackKey.Attach(base.gameObject, OnBackKey);
	}

	private void OnCloseResultWindow(GameObject go)
	{
		DestroyMe();
	}

	public void Ontips(GameObject go, bool ispress)
	{
		if (ispress)
		{
			// The tip object is created on the first press and reused; OnLeave destroys it.
			if (mEquipTip == null)
			{
				mEquipTip = CommonTip.Create();
			}
			mEquipTip.gameObject.SetActive(value: true);
			mEquipTip.UpdateUI(Icons.Get(go).RewardInfo);
		}
		else if (mEquipTip != null)
		{
			mEquipTip.gameObject.SetActive(value: false);
		}
	}

	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
		if (mEquipTip != null)
		{
			Object.Destroy(mEquipTip.gameObject);
			mEquipTip = null;
		}
	}

	public override void OnUpdate()
	{
	}

	public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
	{
		DestroyMe();
	}
}
