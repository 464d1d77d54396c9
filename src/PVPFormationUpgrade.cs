/*
 * Shows a popup comparing the nine position bonuses of the player's current formation level with
 * those of the next level, and asks the server for the upgrade. Create adds the prefab and Init
 * binds the labels and the two buttons. Show fills every label from the formation table and keeps
 * the next level's row in nextTeamFor. OnBtnUpgrade checks the player's level and gold against
 * that row and sends the request; on success it calls Show again to rebuild the labels and
 * nextTeamFor. Closing runs the optional callback and destroys the popup.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System;
using Card2pb;

public class PVPFormationUpgrade : MonoBehaviour
{
	private UILabel label_upgradetitle;
	private GameObject uiroot;
	private ui_battle_line_upgrade ui;
	private BattleType mBattleType;
	private string title;
	private Action mCallback;
	private Formation nextTeamFor;
	private GroupType mGroupType;

	/// <summary>
	/// Returns null when the parent is null or the prefab could not be added. Otherwise it reuses a
	/// PVPFormationUpgrade already on the prefab root or adds one, so Init always runs on the root
	/// object.
	/// </summary>
	public static PVPFormationUpgrade Create(GameObject ui_parent, Action callback = null)
	{
		if(ui_parent == null)
		{
			return null;
		}
		GameObject root = NGUITools.AddChildEx(ui_parent, "ui_new/ui_battle_line_upgrade");
		if(root == null)
		{
			return null;
		}
		PVPFormationUpgrade upgrade = root.GetComponent<PVPFormationUpgrade>();
		if(upgrade == null)
		{
			upgrade = root.AddComponent<PVPFormationUpgrade>();
		}
		upgrade.Init(root, callback);
		return upgrade;
	}

	private void Init(GameObject go, Action aCallback)
	{
		uiroot = go;
		ui = go.GetComponent<ui_battle_line_upgrade>();
		label_upgradetitle = ui.label_upgradetitle;
		label_upgradetitle.text = MLString.label_upgradetitle;
		mCallback = aCallback;
		// Both buttons are bound once here, so Show can be called again without binding them a
		// second time.
		GenericHelper.NGUIOnClickSound(ui.btn_upgradecancel.gameObject, OnBtnClose, string.Empty);
		GenericHelper.NGUIOnClickSound(ui.btn_upgradeconfirm.gameObject, OnBtnUpgrade, string.Empty);
	}

	public void Show()
	{
		// Rows are matched by their level field: a player with formation_level 3 gets the level-3
		// row as current and the level-4 row as next.
		int teamLevel = GameRuntimeData.userinfo.formation_level;
		Formation current = GameInfoDatabase.info.formation.Find(s => s.level == teamLevel);

		UILabel[] propLabels = { ui.label_prop1, ui.label_prop2, ui.label_prop3, ui.label_prop4, ui.label_prop5,
			ui.label_prop6, ui.label_prop7, ui.label_prop8, ui.label_prop9 };
		UILabel[] nextLabels = { ui.label_prop1_next, ui.label_prop2_next, ui.label_prop3_next, ui.label_prop4_next, ui.label_prop5_next,
			ui.label_prop6_next, ui.label_prop7_next, ui.label_prop8_next, ui.label_prop9_next };

		// When there is no row for the current level, the position names, current values and level
		// label keep whatever they showed before; the next-level part below still runs.
		if(current != null)
		{
			UILabel[] positionLabels = { ui.label_position1, ui.label_position2, ui.label_position3, ui.label_position4, ui.label_position5,
				ui.label_position6, ui.label_position7, ui.label_position8, ui.label_position9 };
			string[] positionNames = { MLString.TeamFirstPosition, MLString.TeamSecondPosition, MLString.TeamThirdPosition,
				MLString.TeamFourthPosition, MLString.TeamFifthPosition, MLString.TeamSixthPosition,
				MLString.TeamSeventhPosition, MLString.TeamEighthPosition, MLString.TeamNinthPosition };
			string[] types = { current.site_1_type, current.site_2_type, current.site_3_type, current.site_4_type, current.site_5_type,
				current.site_6_type, current.site_7_type, current.site_8_type, current.site_9_type };

			for(int i = 0; i < positionLabels.Length; ++i)
			{
				// Each position label joins its position name with the GetPro text for the same
				// index, so the nine arrays must stay in the same site order.
				positionLabels[i].text = positionNames[i] + GetPro(types[i]);
			}

			string[] values = { current.site_1_value.ToString(), current.site_2_value.ToString(), current.site_3_value.ToString(),
				current.site_4_value.ToString(), current.site_5_value.ToString(), current.site_6_value.ToString(),
				current.site_7_value.ToString(), current.site_8_value.ToString(), current.site_9_value.ToString() };

			for(int i = 0; i < propLabels.Length; ++i)
			{
				propLabels[i].text = values[i];
			}
			ui.label_current.text = string.Format(MLString.EquipRelationCurrentLevel, teamLevel);
		}

		int nextTeamLevel = teamLevel + 1;
		// Kept in a field because OnBtnUpgrade reads the gold cost from it; a null row means there
		// is no next level.
		nextTeamFor = GameInfoDatabase.info.formation.Find(s => s.level == nextTeamLevel);
		if(nextTeamFor != null)
		{
			string[] nextValues = { nextTeamFor.site_1_value.ToString(), nextTeamFor.site_2_value.ToString(), nextTeamFor.site_3_value.ToString(),
				nextTeamFor.site_4_value.ToString(), nextTeamFor.site_5_value.ToString(), nextTeamFor.site_6_value.ToString(),
				nextTeamFor.site_7_value.ToString(), nextTeamFor.site_8_value.ToString(), nextTeamFor.site_9_value.ToString() };

			for(int i = 0; i < nextLabels.Length; ++i)
			{
				nextLabels[i].text = nextValues[i];
			}
			ui.label_money.text = nextTeamFor.gold.ToString();
			ui.label_playerlevel.text = string.Format(MLString.TeamPlayer, nextTeamFor.user_level);
			// Green marks a requirement already met and red one still missing; for example, user
			// level 20 against a required 25 turns the level label red.
			ui.label_playerlevel.color = GameRuntimeData.userinfo.level >= nextTeamFor.user_level ? Color.green : Color.red;
			ui.label_money.color = GameRuntimeData.userinfo.money >= nextTeamFor.gold ? Color.green : Color.red;
		}
		else
		{
			// At the top level every next-value label reads "Max", the gold cost shows 0, and a
			// fixed text replaces the level requirement.
			foreach(UILabel label in nextLabels)
			{
				label.text = "Max";
			}
			ui.label_playerlevel.color = Color.red;
			ui.label_playerlevel.text = "已经达到最大等级";
			ui.label_money.text = "0";
		}

		// The upgrade-button guide comes first; the cancel-button guide is tried only when
		// InitData returns false for the first one.
		if(!GuideManager.Share.InitData(ui.btn_upgradeconfirm.transform, GuideType.Guide_Team_Upgrade))
		{
			GuideManager.Share.InitData(ui.btn_upgradecancel.transform, GuideType.Guide_Team_ClickCancel);
		}
	}

	private string GetPro(string type)
	{
		// Passes the property description as the first format argument and an empty string as the
		// second to the GameConfig.Colon pattern.
		return string.Format(GameConfig.Colon, EquipData.GetPropertyDesc(type), string.Empty);
	}

	private void OnBtnClose(GameObject go)
	{
		if(mCallback != null)
		{
			mCallback();
		}
		// Destroys the object this component sits on, which Create made the prefab root, so the
		// whole popup goes away after the callback.
		Destroy(gameObject);
	}

	private void OnBtnUpgrade(GameObject go)
	{
		// Refused when the formation level has reached the player's level or there is no next row;
		// the gold check runs only after both pass.
		if(GameRuntimeData.userinfo.formation_level >= GameRuntimeData.userinfo.level || nextTeamFor == null)
		{
			FloatTextBox.Create(MLString.TeamUpgradeMaxLevel);
			return;
		}
		if(GameRuntimeData.userinfo.money < nextTeamFor.gold)
		{
			FloatTextBox.Create(MLString.Text_JinBiBuZu);
			return;
		}
		WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.upgradeTeam, response =>
		{
			// Nothing is shown here on a failed status. On success the team figures are
			// recalculated before Show rebuilds the labels.
			if(response.status)
			{
				FloatTextBox.Create(MLString.TeamUpgradeSuccess);
				StateTeam.share.CalculateFightPoint();
				StateTeam.share.UpdateTeamProperty();
				Show();
			}
		}, true, true, 100f);
	}
}
