/*
 * Shows the result of an equipment synthesis, using the EquipSynthesisResponse passed in as the
 * widget data. A positive new_ueid means an equipment item was made: its icon, name and press
 * tooltip come from the user's equipment table, and any extra reward opens a separate reward
 * panel. Otherwise, the first reward entry's image and name fill the slot. The OK button and the
 * back key both destroy the widget.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Card2pb;

public class WidgetEquipCombineOk : WidgetState
{
	private ui_panel_equip_combine_ok ui;
	private int reward_equip_id;
	private EquipSynthesisResponse response;
	private EquipData combineequipdata;
	private CommonTip mEquipTip;

	public override void OnEnter ()
	{
		CreateUIRoot ("ui_new/ui_panel_equip_combine_ok");
		ui = mUIRoot.GetComponent<ui_panel_equip_combine_ok> ();
		response = m_data as EquipSynthesisResponse;
		if (response.new_ueid > 0) {
			reward_equip_id = response.new_ueid;
			UserEquipData ued = null;
			// If the id is missing, only an error is logged and execution continues with null user
			// equipment.
			GameRuntimeData.GameUserInfo.userEquip.TryGetValue (reward_equip_id, out ued);
			if (ued == null) {
				Debug.LogError ("can not find GameRuntimeData.GameUserInfo.userEquip from id " + reward_equip_id);
			}
			var equ = new EquipData ((UserCardData)null, ued);
			StateEquipCombine.SetEquipIcon (ui.pgo_equipitem.transform, equ, "");
			combineequipdata = equ;
			UIEventListener.Get (ui.pgo_equipitem).onPress += Ontips;

			ui.label_info.text = equ.equip.name ();
			if (response.reward != null) {
				RewardShow rs = RewardShow.Create (StateManager.share.ngui_2d_root, false, false, "");
                rs.Init(response.reward, null);
			}

			GenericHelper.NGUIOnClickSound (ui.but_ok.gameObject, OnCloseResultWindow, string.Empty);
            WidgetStateBackKey.Attach(gameObject, OnBackKey);
		} else {
			List<RandRewardDetail> reward = RewardUtils.Convert (response.reward);
			List<RewardInfo> rinfo = RewardInfo.Convert (response.reward);
			UITexture rewardicon = GenericHelper.FindChildWidgetByName<UITexture> (ui.pgo_equipitem, "icon", true);
			// Only the first reward entry is shown in the slot.
			rewardicon.mainTexture = ResManager.LoadTexture (rinfo [0].ImageName);
			ui.label_info.text = rinfo [0].ObjectName;

			GenericHelper.NGUIOnClickSound (ui.but_ok.gameObject, OnCloseResultWindow, string.Empty);
            WidgetStateBackKey.Attach(gameObject, OnBackKey);
		}
	}

	private void OnCloseResultWindow (GameObject go)
	{
		DestroyMe ();
	}

	public void Ontips (GameObject go, bool ispress)
	{
		if (combineequipdata == null)
			return;
		// Pressing shows the tooltip, which is created once and then reused; releasing hides it.
		if (ispress) {
			if (mEquipTip == null)
				mEquipTip = CommonTip.Create ();
			mEquipTip.gameObject.SetActive (true);
			mEquipTip.UpdateUI (combineequipdata.userequip, null);
		} else if (mEquipTip != null) {
			mEquipTip.gameObject.SetActive (false);
		}
	}


	public override void OnLeave ()
	{
		base.OnLeave ();
		ui = null;
		// The tooltip is destroyed here so that it does not outlive the widget.
		if (mEquipTip != null) {
			UnityEngine.Object.Destroy (mEquipTip.gameObject);
			mEquipTip = null;
		}

	}

	public override void OnUpdate ()
	{
	}

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        OnCloseResultWindow(null);
    }
}
