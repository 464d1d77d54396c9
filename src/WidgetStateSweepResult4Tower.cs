using Card2pb;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Result dialog of a tower sweep (Story/cleanTower), on the sweep-result prefab: one
/// SweepResultItem4Tower row per swept floor, titled with the floor number (see
/// WidgetStateSweepResultBase). Closing runs the callback given to Create (StateTower then rebuilds
/// the enemies of the current floor).
/// </summary>
public class WidgetStateSweepResult4Tower : WidgetStateSweepResultBase
{
	public static WidgetStateSweepResult4Tower Create(GameObject parentObj, SceneState state, StoryCleanResponse response, Action<int> callback)
	{
		WidgetStateSweepResult4Tower widget = WidgetState.CreateWidget<WidgetStateSweepResult4Tower>(state, parentObj, response, callback);
		WidgetStateBackKey.Attach(widget.gameObject, new Action<Action, Action>(widget.OnBackKey));
		return widget;
	}

	/// <summary>
	/// The swept floors end at the last cleared one (farm_exp, stage ids counted from 7000000), so
	/// the first row is floor lastCleared - count + 1.
	/// </summary>
	protected override int FirstRowNumber()
	{
		int count = this.mResponse.reward.Count;
		int lastCleared = Mathf.Max(7000000, GameRuntimeData.userinfo.farm_exp) - 7000000;
		return (lastCleared >= count) ? (lastCleared - count + 1) : 1;
	}

	protected override Component InitRow(GameObject go, RewardInfo info, out int height)
	{
		SweepResultItem4Tower row = go.GetComponent<SweepResultItem4Tower>();
		if (row == null)
		{
			row = go.AddComponent<SweepResultItem4Tower>();
		}
		bool huodongDouble = this.mResponse.double_reward.Count > 0;
		row.Init(info, huodongDouble);
		height = row.Height;
		return row;
	}

	protected override IEnumerator ShowRow(Component row, bool immediately)
	{
		SweepResultItem4Tower item = (SweepResultItem4Tower)row;
		if (!immediately)
		{
			return item.PlayAnimation();
		}
		item.ShowResultImmediately();
		return null;
	}
}
