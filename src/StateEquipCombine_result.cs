/*
 * OnEnter copies the response's newEquip into mEquips, computes the row count and sets up
 * wrap_list_item. Its OnInitializeItem fills each recycled row from mEquips on demand. Create
 * attaches the back key to OnBackKey, which shares OnBtnClose with the close button; both end in
 * DestroyMe.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Result of the one-key combine (Equip/allSynthesis) on ui_new/ui_equip_combine_result: the new
/// equipment of the AllEquipSynthesisResponse, three per row, in the recycled rows of
/// wrap_list_item (equip_combine_item: reward icon slots only; the material slots and the cost are
/// hidden). Btn_close or the back key closes it and runs the callback given to Create.
/// </summary>
public class StateEquipCombine_result : WidgetState
{
	private const int PerRow = 3;

	private ui_equip_combine_result ui;

	/// <summary>
	/// Filled once in OnEnter and read by every row fill.
	/// </summary>
	private List<UserEquip> mEquips = new List<UserEquip>();

	private int mRowCount;

	public static StateEquipCombine_result Create(GameObject parentObj, SceneState state, AllEquipSynthesisResponse response, Action<int> callback)
	{
		StateEquipCombine_result widget = WidgetState.CreateWidget<StateEquipCombine_result>(state, parentObj, response, callback);
		WidgetStateBackKey.Attach(widget.gameObject, new Action<Action, Action>(widget.OnBackKey));
		return widget;
	}

	public override void OnEnter()
	{
		AllEquipSynthesisResponse response = this.m_data as AllEquipSynthesisResponse;
		if (response != null && response.newEquip != null)
		{
			this.mEquips.AddRange(response.newEquip);
		}
		// Rounds up: 7 equips give (7 + 2) / 3 = 3 rows, and 0 equips give 0.
		this.mRowCount = (this.mEquips.Count + PerRow - 1) / PerRow;
		base.CreateUIRoot(ResNameUI.ui_equip_combine_result);
		this.ui = this.mUIRoot.GetComponent<ui_equip_combine_result>();
		if (this.ui == null)
		{
			// Without the component nothing is wired or filled; only the back key still closes.
			return;
		}
		GenericHelper.NGUIOnClickSound(this.ui.btn_close.gameObject, new UIEventListener.VoidDelegate(this.OnBtnClose), string.Empty);
		if (this.ui.wrap_list_item != null)
		{
			// Rows are numbered downwards: realIndex runs 0, -1, ... -(rows-1).
			this.ui.wrap_list_item.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
			// 3 rows give minIndex -2; with no equips Max keeps one row, index 0, which
			// OnInitializeItem then hides.
			this.ui.wrap_list_item.minIndex = -Mathf.Max(this.mRowCount, 1) + 1;
			this.ui.wrap_list_item.maxIndex = 0;
			this.ui.wrap_list_item.gameObject.SetActive(true);
			this.ui.wrap_list_item.ResetScrollView();
		}
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		this.OnBtnClose(null);
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// realIndex -2 gives row 2.
		int row = -realIndex;
		if (row < 0 || row >= this.mRowCount)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		equip_combine_item item = go.GetComponent<equip_combine_item>();
		if (item == null)
		{
			return;
		}
		// Rows are recycled, so the unused parts are hidden on every fill.
		StateEquipCombine_result.SetActive(item.obj_icon_mat_1, false);
		StateEquipCombine_result.SetActive(item.obj_icon_mat_2, false);
		StateEquipCombine_result.SetActive(item.obj_icon_mat_3, false);
		if (item.label_money != null)
		{
			item.label_money.gameObject.SetActive(false);
		}
		GameObject[] slots = new GameObject[] { item.obj_icon_reward_1, item.obj_icon_reward_2, item.obj_icon_reward_3 };
		for (int i = 0; i < slots.Length; i++)
		{
			// Row 2, slot 1 gives index 7; with 7 equips (0 to 6) that slot is hidden.
			int index = row * PerRow + i;
			if (slots[i] == null)
			{
				continue;
			}
			if (index >= this.mEquips.Count)
			{
				slots[i].SetActive(false);
				continue;
			}
			slots[i].SetActive(true);
			Transform iconChild = slots[i].transform.Find("icon");
			// Icons go on the slot's icon child when there is one, otherwise on the slot itself.
			Icons icons = Icons.Get((iconChild != null) ? iconChild.gameObject : slots[i]);
			icons.Init(new RewardInfo(new UserEquipData(this.mEquips[index])));
		}
	}

	private static void SetActive(GameObject go, bool active)
	{
		if (go != null)
		{
			go.SetActive(active);
		}
	}

	private void OnBtnClose(GameObject go)
	{
		this.DestroyMe();
	}
}
