using Card2pb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sweep result dialogs' shared part (ui_new/ui_widget_sweep_result): one row per reward of the
/// StoryCleanResponse, plus a row for the extra reward, revealed one after the other. Tapping a row
/// sets isskipsweep, which skips the remaining waits. Closing runs the callback given to Create.
/// The row's component is the subclass's.
/// </summary>
public abstract class WidgetStateSweepResultBase : WidgetState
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

	/// <summary>
	/// Set by a tap on a row: the rows still to come are shown without waits.
	/// </summary>
	public static bool isskipsweep;

	private const float RowSpacing = 10f;

	protected StoryCleanResponse mResponse;

	private ui_widget_sweep_result ui;

	private GameObject mItemTemplate;

	private UIScrollView mScrollView;

	private List<Component> mItems = new List<Component>();

	/// <summary>
	/// The number the first row shows; the next rows count on from it.
	/// </summary>
	protected virtual int FirstRowNumber()
	{
		return 1;
	}

	/// <summary>
	/// Sets the row component of the clone go up with info; returns it, and its height.
	/// </summary>
	protected abstract Component InitRow(GameObject go, RewardInfo info, out int height);

	/// <summary>
	/// Shows the row at once, or returns its animation to play.
	/// </summary>
	protected abstract IEnumerator ShowRow(Component row, bool immediately);

	public override void OnEnter()
	{
		WidgetStateSweepResultBase.isskipsweep = false;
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
		int first = this.FirstRowNumber();
		for (int i = 0; i < this.mResponse.reward.Count; i++)
		{
			y = this.AddRow(new RewardInfo(first + i, this.mResponse.reward[i]), y);
		}
		RandReward other = this.mResponse.otherReward;
		if (other != null && RewardUtils.Convert(other).Count > 0)
		{
			this.AddRow(new RewardInfo(first + this.mResponse.reward.Count, other), y);
			if (this.ui != null && this.ui.mltext_ewaijiangli != null)
			{
				this.ui.mltext_ewaijiangli.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Clones the row template at height y and returns the height of the next row.
	/// </summary>
	private float AddRow(RewardInfo info, float y)
	{
		GameObject go = NGUITools.AddChild(this.mItemTemplate.transform.parent.gameObject, this.mItemTemplate);
		go.name = "Item_" + info.mIndex;
		go.transform.localPosition = new Vector3(this.mItemTemplate.transform.localPosition.x, y, 0f);
		go.SetActive(true);
		int height;
		this.mItems.Add(this.InitRow(go, info, out height));
		return y - height - RowSpacing;
	}

	private IEnumerator PlayRows()
	{
		// Rows build their widgets in Start, so one frame passes before the first is revealed.
		yield return new WaitForEndOfFrame();
		for (int i = 0; i < this.mItems.Count; i++)
		{
			Component row = this.mItems[i];
			if (row == null)
			{
				continue;
			}
			IEnumerator play = this.ShowRow(row, WidgetStateSweepResultBase.isskipsweep);
			if (play != null)
			{
				yield return base.StartCoroutine(play);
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
		WidgetStateSweepResultBase.isskipsweep = false;
		this.DestroyMe();
	}
}
