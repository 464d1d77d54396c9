/*
 * Supplies the row setup and reveal steps for the sweep result list. InitRow fits a
 * SweepResultItem to each row and reports its height. ShowRow either returns the row's animation
 * to run or shows the result at once and returns null.
 */
using Card2pb;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Result dialog of a story sweep: one SweepResultItem row per sweep run, numbered from 1 (see
/// WidgetStateSweepResultBase).
/// </summary>
public class WidgetStateSweepResult : WidgetStateSweepResultBase
{
	public static WidgetStateSweepResult Create(GameObject parentObj, SceneState state, StoryCleanResponse response, Action<int> callback)
	{
		WidgetStateSweepResult widget = WidgetState.CreateWidget<WidgetStateSweepResult>(state, parentObj, response, callback);
		WidgetStateBackKey.Attach(widget.gameObject, new Action<Action, Action>(widget.OnBackKey));
		return widget;
	}

	protected override Component InitRow(GameObject go, RewardInfo info, out int height)
	{
		SweepResultItem row = go.GetComponent<SweepResultItem>();
		if (row == null)
		{
			// A row without the component gets one added.
			row = go.AddComponent<SweepResultItem>();
		}
		// Rows are marked doubled while the sweep choice widget exists and lists at least one
		// double item type.
		bool huodongDouble = WidgetStateSweepChoice.share != null && WidgetStateSweepChoice.share.doublehuodongitemtypelist.Count > 0;
		row.Init(info, huodongDouble);
		height = row.Height;
		return row;
	}

	protected override IEnumerator ShowRow(Component row, bool immediately)
	{
		SweepResultItem item = (SweepResultItem)row;
		if (!immediately)
		{
			return item.PlayAnimation();
		}
		item.ShowResultImmediately();
		return null;
	}
}
