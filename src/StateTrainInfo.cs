/*
 * Fills the training panel's property box with the current card's icon, level, experience and
 * thirteen property rows. CreateUI captures GameRuntimeData.currentUserCardData once, so showing
 * another card takes a fresh OnEnter. UpdateUI rewrites the labels and bar from that captured card
 * and refreshes each row. OnEnter publishes the instance as share and OnLeave clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateTrainInfo : SceneState
{
	public static StateTrainInfo share;

	private UserCardData m_ucd;

	private UILabel m_labelLv;

	private UILabel m_labelExp;

	private UIProgressBar m_expBar;

	private List<TrainHeroPropItem> m_propList = new List<TrainHeroPropItem>();

	public override void OnEnter()
	{
		StateTrainInfo.share = this;
		this.CreateUI();
		this.UpdateUI();
	}

	public override void OnLeave()
	{
		this.ClearPropList();
		this.m_labelExp = null;
		this.m_labelLv = null;
		this.m_expBar = null;
		StateTrainInfo.share = null;
	}

	public override void OnUpdate()
	{
	}

	private void CreateUI()
	{
		this.m_ucd = GameRuntimeData.currentUserCardData;
		// Binds to the existing property_box child; a missing label or bar is tolerated by the
		// null checks in UpdateUI.
		this.mUIRoot = GenericHelper.FindChildByName(this.mUiParent, "property_box", false);
		GameObject child = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon", false);
		RewardInfo info = new RewardInfo(this.m_ucd);
		if (child != null)
		{
			Icons.Get(child).Init(info);
		}
		this.m_labelLv = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_level", false);
		this.m_labelExp = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_exp", false);
		child = GenericHelper.FindChildByName(this.mUIRoot, "bar_exp", false);
		if (child != null)
		{
			this.m_expBar = child.GetComponent<UIProgressBar>();
		}
		this.ClearPropList();
		this.SetPropList();
	}

	public void UpdateUI()
	{
		if (this.m_labelLv != null)
		{
			this.m_labelLv.text = "Lv." + this.m_ucd.level;
		}
		if (this.m_labelExp != null)
		{
			// Example: exp 30 with GetCardLevelEXP(level) 120 shows 30/120 and sets the bar to
			// 0.25.
			this.m_labelExp.text = string.Format("{0}/{1}", this.m_ucd.exp, GameConfig.GetCardLevelEXP(this.m_ucd.level));
		}
		if (this.m_expBar != null)
		{
			this.m_expBar.value = (float)this.m_ucd.exp / (float)GameConfig.GetCardLevelEXP(this.m_ucd.level);
		}
		this.UpdatePropList();
	}

	/// <summary>
	/// Stops each row's coroutines and clears its add label but keeps the row objects, which belong
	/// to the scene.
	/// </summary>
	public void ClearPropList()
	{
		foreach (TrainHeroPropItem trainHeroPropItem in this.m_propList)
		{
			trainHeroPropItem.StopAllCoroutines();
			trainHeroPropItem.ClearAddLabel();
		}
		this.m_propList.Clear();
	}

	private void InitPropItem(int i)
	{
		// D2 pads the index, so rows are named prop_item_01 to prop_item_13.
		string name = string.Format("prop_item_{0:D2}", i);
		GameObject itemObject = GenericHelper.FindChildByName(this.mUIRoot, name, true);
		TrainHeroPropItem trainHeroPropItem = TrainHeroPropItem.Get(itemObject);
		trainHeroPropItem.Init(this.m_ucd, i);
		trainHeroPropItem.gameObject.SetActive(true);
		this.m_propList.Add(trainHeroPropItem);
	}

	private void SetPropList()
	{
		for (int i = 1; i <= 13; i++)
		{
			this.InitPropItem(i);
		}
	}

	public void UpdatePropList()
	{
		foreach (TrainHeroPropItem trainHeroPropItem in this.m_propList)
		{
			trainHeroPropItem.RefreshProp();
		}
	}
}
