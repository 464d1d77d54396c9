/*
 * Shows the experience panel and runs two child states side by side: StateTrainInfo for card
 * details and StateTrainPotion for potions. OnEnter activates pgo_panel_exp, caches the fight
 * point label and enters both children. OnLeave leaves the children and hides the panel.
 * UpdateFightPoint writes the current card's fight point into that label.
 */
using UnityEngine;

public class SubStateTrainExp : SceneState
{
	private SceneState m_leftState;

	private SceneState m_rightState;

	private StateTrainInfo m_stateTrainInfo;

	private StateTrainPotion m_stateTrainPotion;

	/// <summary>
	/// Static so UpdateFightPoint can run without an instance; it holds the label from the latest
	/// OnEnter.
	/// </summary>
	private static UILabel label_fight;

	protected static SubStateTrainExp mShare;

	public static SubStateTrainExp share
	{
		get
		{
			return SubStateTrainExp.mShare;
		}
	}

	public override void OnEnter()
	{
		SubStateTrainExp.mShare = this;
		this.mUIRoot = GenericHelper.FindChildByName(this.mUiParent, "pgo_panel_exp", true);
		if (this.mUIRoot != null)
		{
			this.mUIRoot.SetActive(true);
		}
		SubStateTrainExp.label_fight = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "fightpoint", true);
		this.AddState();
	}

	public override void OnLeave()
	{
		if (this.m_rightState != null)
		{
			this.m_rightState.OnLeave();
		}
		if (this.m_leftState != null)
		{
			this.m_leftState.OnLeave();
		}
		if (this.mUIRoot != null)
		{
			this.mUIRoot.SetActive(false);
		}
	}

	public override void OnUpdate()
	{
		SubStateTrainExp.UpdateFightPoint();
	}

	/// <summary>
	/// The info state is entered first, then the potion state; OnLeave leaves them in the reverse
	/// order.
	/// </summary>
	private void AddState()
	{
		this.m_stateTrainInfo = this.AddChild<StateTrainInfo>(this.mUIRoot);
		this.m_stateTrainPotion = this.AddChild<StateTrainPotion>(this.mUIRoot);
		this.m_leftState = this.m_stateTrainInfo;
		this.m_leftState.OnEnter();
		this.m_rightState = this.m_stateTrainPotion;
		this.m_rightState.OnEnter();
	}

	public static void UpdateFightPoint()
	{
		StateDebug.Assert(SubStateTrainExp.label_fight != null, "fightpoint not found !");
		SubStateTrainExp.label_fight.text = MLString.Text00731 + GameRuntimeData.currentUserCardData.FightPoint;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
