/*
 * Shows a popup when a PvP score change moves the player into a differently named stage. OnEnter
 * publishes the instance through share and builds the hidden UI, and InitUI reveals it only if the
 * stage changed. Tapping the mask destroys the popup, which releases the UI and clears resources.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateRealDegreeChange : WidgetState
{
	private ui_realtime_degree_change ui;

	protected static StateRealDegreeChange mshare;

	public static StateRealDegreeChange share
	{
		get
		{
			return mshare;
		}
	}

	public static StateRealDegreeChange Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null)
	{
		StateRealDegreeChange stateRealDegreeChange = CreateWidget<StateRealDegreeChange>(state_parent, ui_parent, data, action_destroy_me);
		return stateRealDegreeChange;
	}

	public override void OnEnter()
	{
		mshare = this;
		CreateUI();
	}

	public void InitUI(int change)
	{
		int cur_score = GameRuntimeData.userinfo.pvp_integral;
		// For example, a score of 1050 after a change of +100 gives 950; if those scores fall in
		// bands with different names, the current band's name is shown.
		int pre_score = cur_score - change;
		List<Card2pb.PvpStage> pvpStage = GameInfoDatabase.info.pvpStage;
		// Find returns the first band containing the score, or null when none does, and in that
		// case nothing is shown.
		Card2pb.PvpStage curStage = pvpStage.Find((Card2pb.PvpStage e) => e.min_points <= cur_score && e.max_points >= cur_score);
		Card2pb.PvpStage preStage = pvpStage.Find((Card2pb.PvpStage e) => e.min_points <= pre_score && e.max_points >= pre_score);
		if (curStage != null && preStage != null && curStage.name() != preStage.name())
		{
			ui.label_degree_change.text = string.Format(MLString.RealTime_DegreeChange, curStage.name());
			mUIRoot.SetActive(true);
		}
	}

	private void CreateUI()
	{
		CreateUIRoot("ui_realtime_degree_change");
		ui = mUIRoot.GetComponent<ui_realtime_degree_change>();
		ui.label_click.text = MLString.Text00468;
		GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, OnBtnClose);
		mUIRoot.SetActive(false);
	}

	public override void OnUpdate()
	{
	}

	private void OnBtnClose(GameObject go)
	{
		DestroyMe();
	}

	public override void OnLeave()
	{
		if (null != mUIRoot)
		{
			Object.Destroy(mUIRoot);
		}
		ResManager.ClearUp();
	}
}
