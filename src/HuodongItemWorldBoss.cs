/*
 * Shows the world-boss activity entry. When the entry is selected, UpdateUI replaces the
 * right-side panel with a new prefab instance and asks the server for the friend world-boss list.
 * The response supplies the boss count, and RefreshUI then fills the labels and wires two buttons.
 * Each button closes the activity widget before moving to level select or the world-boss screen.
 */
using System;
using UnityEngine;
using Card2pb;

public class HuodongItemWorldBoss : HuodongItem
{
	private GameObject m_worldbossPanel;
	private huodong_worldboss_event m_worldboss;
	private int IntBossCount;
	protected override void ClickMe(GameObject go)
	{
		base.ClickMe(go);
	}

	/// <summary>
	/// The base cleanup does not remove the right-side panel, so it is destroyed here as well.
	/// </summary>
	public override void DestroyMe()
	{
		base.DestroyMe();
		UnityEngine.Object.Destroy(m_worldbossPanel);
	}

	public override void DestroyPanel()
	{
		if (m_worldbossPanel)
		{
			UnityEngine.Object.Destroy(m_worldbossPanel);
			m_worldbossPanel = null;
		}
	}
	
	protected override void UpdateUI()
	{
		// The old panel is always destroyed first, so selecting again does not stack panels, and a
		// deselected entry is just cleared.
		UnityEngine.Object.Destroy(m_worldbossPanel);
		
		if (huodongInfo.isSelect == true)
		{
			var prefab = ResManager.LoadNGUIRes("ui_new/huodong_WorldBoss_event");
			m_worldbossPanel = NGUITools.AddChild(m_parentUI.pgo_right_panel,prefab);
			m_worldboss = m_worldbossPanel.GetComponent<huodong_worldboss_event>();

			GetWorldBossCount ();
		}
	}

	void RefreshUI()
	{
		m_worldboss.label_bossnum.text = IntBossCount.ToString();
		// The description reads m_opts[0], so the activity needs at least one option.
		m_worldboss.label_desc.text = TStateChatNoticeNew.onNoticeChange(m_opts[0].title);
		
		GenericHelper.NGUIOnClickSound(m_worldboss.btn_gotoadventure.gameObject, OnBtnGotoAdventure,string.Empty);
		GenericHelper.NGUIOnClickSound(m_worldboss.btn_gotoworldboss.gameObject, OnBtnGotoWorldBoss,string.Empty);
	}

	void OnBtnGotoAdventure(GameObject go)
	{
		WidgetStateHuodong.share.DestroyMe();
		LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
	}

	void OnBtnGotoWorldBoss(GameObject go)
	{
		WidgetStateHuodong.share.DestroyMe();
		StateMainMenu.share.ToMoshenLeaving();
	}

	void GetWorldBossCount()
	{
		WWWRequestHelper.SendRequest2<GetFriendWorldBossResponse> (WWWURL.GetFriendWorldBoss, 
			delegate (GetFriendWorldBossResponse r) {
				// A null response leaves the panel without its count and without working buttons.
				if (r != null) {
					this.IntBossCount = r.friendworldboss.Count;
					this.RefreshUI ();
				}
			}, true, true, 100f
		);
	}
}
