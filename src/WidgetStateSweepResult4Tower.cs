using Card2pb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Result dialog of a tower sweep (Story/cleanTower), on the sweep-result prefab. One
/// SweepResultItem4Tower row per swept floor, titled with the floor number, revealed one after
/// the other; the skip flag is the one of WidgetStateSweepResult. Closing runs the callback given
/// to Create (StateTower then rebuilds the enemies of the current floor).
/// </summary>
public class WidgetStateSweepResult4Tower : WidgetState
{
	/// <summary>
	/// What one row shows: its number, experience, gold and the other rewards as icons.
	/// </summary>
	public class RewardInfo
	{
		public int mIndex;

		public int mExp;

		public int mGoldCount;

		public List<RandRewardDetail> detaillist = new List<RandRewardDetail>();

		/// <summary>
		/// Experience and gold go to the labels; the rest of the reward becomes the icon list.
		/// </summary>
		public RewardInfo(int index, RandReward reward)
		{
			this.mIndex = index;
			if (reward == null)
			{
				return;
			}
			this.mExp = (reward.userExp > 0) ? reward.userExp : reward.exp;
			this.mGoldCount = reward.money;
			foreach (RandRewardDetail detail in RewardUtils.Convert(reward))
			{
				RewardType type = (RewardType)detail.type;
				if (type == RewardType.Gold || type == RewardType.Exp || type == RewardType.UserExp)
				{
					continue;
				}
				this.detaillist.Add(detail);
			}
		}
	}

	private const float RowSpacing = 10f;

	private StoryCleanResponse mResponse;

	private ui_widget_sweep_result ui;

	private GameObject mItemTemplate;

	private UIScrollView mScrollView;

	private List<SweepResultItem4Tower> mItems = new List<SweepResultItem4Tower>();

	public static WidgetStateSweepResult4Tower Create(GameObject parentObj, SceneState state, StoryCleanResponse response, Action<int> callback)
	{
		WidgetStateSweepResult4Tower widget = WidgetState.CreateWidget<WidgetStateSweepResult4Tower>(state, parentObj, response, callback);
		WidgetStateBackKey.Attach(widget.gameObject, new Action<Action, Action>(widget.OnBackKey));
		return widget;
	}

	public override void OnEnter()
	{
		WidgetStateSweepResult.isskipsweep = false;
		this.mResponse = (StoryCleanResponse)this.m_data;
		this.CreateUI();
	}

	public override void OnLeave()
	{
		if (null != this.mUIRoot)
		{
			UnityEngine.Object.Destroy(this.mUIRoot);
		}
	}

	public override void OnUpdate()
	{
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		this.OnBtnClose(null);
	}

	private void CreateUI()
	{
		base.CreateUIRoot(ResNameUI.ui_widget_sweep_result);
		this.ui = this.mUIRoot.GetComponent<ui_widget_sweep_result>();
		GameObject btnClose = GenericHelper.FindChildByName(this.mUIRoot, "Btn_Close", false);
		if (btnClose != null)
		{
			GenericHelper.NGUIOnClickSound(btnClose, new UIEventListener.VoidDelegate(this.OnBtnClose), string.Empty);
		}
		if (this.ui != null && this.ui.mltext_saodangwancheng != null)
		{
			this.ui.mltext_saodangwancheng.gameObject.SetActive(false);
		}
		if (this.ui != null && this.ui.mltext_ewaijiangli != null)
		{
			this.ui.mltext_ewaijiangli.gameObject.SetActive(false);
		}
		Transform scroll = this.mUIRoot.transform.Find("Scroll View");
		if (scroll == null)
		{
			return;
		}
		this.mScrollView = scroll.GetComponent<UIScrollView>();
		Transform item = scroll.Find("Item");
		if (item == null)
		{
			return;
		}
		this.mItemTemplate = item.gameObject;
		this.mItemTemplate.SetActive(false);
		this.BuildRows();
		base.StartCoroutine(this.PlayRows());
	}

	private void BuildRows()
	{
		if (this.mResponse == null)
		{
			return;
		}
		float y = this.mItemTemplate.transform.localPosition.y;
		int count = this.mResponse.reward.Count;
		// The swept floors end at the last cleared one (farm_exp, stage ids counted from 7000000),
		// so row i is floor lastCleared - count + i + 1.
		int lastCleared = Mathf.Max(7000000, GameRuntimeData.userinfo.farm_exp) - 7000000;
		int firstFloor = (lastCleared >= count) ? (lastCleared - count + 1) : 1;
		for (int i = 0; i < count; i++)
		{
			y = this.AddRow(new WidgetStateSweepResult4Tower.RewardInfo(firstFloor + i, this.mResponse.reward[i]), y);
		}
		RandReward other = this.mResponse.otherReward;
		if (other != null && RewardUtils.Convert(other).Count > 0)
		{
			this.AddRow(new WidgetStateSweepResult4Tower.RewardInfo(firstFloor + count, other), y);
			if (this.ui != null && this.ui.mltext_ewaijiangli != null)
			{
				this.ui.mltext_ewaijiangli.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Clones the row template at height y and returns the height of the next row.
	/// </summary>
	private float AddRow(WidgetStateSweepResult4Tower.RewardInfo info, float y)
	{
		GameObject go = NGUITools.AddChild(this.mItemTemplate.transform.parent.gameObject, this.mItemTemplate);
		go.name = "Item_" + info.mIndex;
		go.transform.localPosition = new Vector3(this.mItemTemplate.transform.localPosition.x, y, 0f);
		go.SetActive(true);
		SweepResultItem4Tower row = go.GetComponent<SweepResultItem4Tower>();
		if (row == null)
		{
			row = go.AddComponent<SweepResultItem4Tower>();
		}
		bool huodongDouble = this.mResponse.double_reward.Count > 0;
		row.Init(info, huodongDouble);
		this.mItems.Add(row);
		return y - (float)row.Height - RowSpacing;
	}

	private IEnumerator PlayRows()
	{
		// Rows build their widgets in Start, so one frame passes before the first is revealed.
		yield return new WaitForEndOfFrame();
		for (int i = 0; i < this.mItems.Count; i++)
		{
			SweepResultItem4Tower row = this.mItems[i];
			if (row == null)
			{
				continue;
			}
			if (WidgetStateSweepResult.isskipsweep)
			{
				row.ShowResultImmediately();
			}
			else
			{
				yield return base.StartCoroutine(row.PlayAnimation());
			}
		}
		if (this.ui != null && this.ui.mltext_saodangwancheng != null)
		{
			this.ui.mltext_saodangwancheng.gameObject.SetActive(true);
		}
		if (this.mScrollView != null)
		{
			this.mScrollView.ResetPosition();
		}
	}

	private void OnBtnClose(GameObject go)
	{
		WidgetStateSweepResult.isskipsweep = false;
		this.DestroyMe();
	}
}
