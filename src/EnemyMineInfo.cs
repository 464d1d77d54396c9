using System;
using UnityEngine;

/// <summary>
/// One mine line of a rival in the mine revenge panel (prefab part enemymine): the mine it works,
/// whether the line is open, and a button to go to that mine.
/// </summary>
public class EnemyMineInfo : MonoBehaviour
{
	private enemymine ui;
	private Card2pb.MineLine mineLine;
	private bool unlocked;
	private Action<int> gotoAction;

	public static EnemyMineInfo Attach(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		EnemyMineInfo info = go.GetComponent<EnemyMineInfo>();
		if (info == null)
		{
			info = go.AddComponent<EnemyMineInfo>();
		}
		return info;
	}

	private void Awake()
	{
		ui = gameObject.GetComponent<enemymine>();
		if (ui != null && ui.btn_goto != null)
		{
			GenericHelper.NGUIOnClickSound(ui.btn_goto.gameObject, OnGoto);
		}
	}

	public void SetGotoAction(Action<int> action)
	{
		gotoAction = action;
	}

	/// <summary>
	/// Shows the rival's line: the mine's picture and a go button while it works a mine, a lock
	/// while the line is closed.
	/// </summary>
	public void UpdateInfo(Card2pb.MineLine line, bool isUnlocked)
	{
		mineLine = line;
		unlocked = isUnlocked;
		if (ui == null)
		{
			return;
		}
		bool working = unlocked && line != null && line.mine_id > 0;
		Card2pb.MineConfig config = working ? GameInfoDatabase.FindMineConfig(line.mine_id) : null;
		if (ui.pgo_unlock != null)
		{
			ui.pgo_unlock.SetActive(!unlocked);
		}
		if (ui.texture_mine != null)
		{
			ui.texture_mine.mainTexture = ResManager.LoadTexture(config != null ? "mine_" + config.type : "mine_0");
		}
		if (ui.btn_goto != null)
		{
			ui.btn_goto.gameObject.SetActive(working);
		}
	}

	private void OnGoto(GameObject go)
	{
		if (unlocked && mineLine != null && mineLine.mine_id > 0 && gotoAction != null)
		{
			gotoAction(mineLine.mine_id);
		}
	}
}
