/*
 * Shows another player's level, name and union tag, and fills three EnemyMineInfo widgets with
 * that player's mine lines. Attach gets or adds the component. Init must run next: it binds the
 * three widgets and hands each one the same goto callback. UpdateInfo can then be called with each
 * GetMineByUseridResponse. Each widget gets the line whose line_id matches its slot, plus an
 * unlock flag computed from the lockline config entry at the same index.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class MineRevengePanel : MonoBehaviour
{
	private ui_mine_battle ui;

	private Action<int> gotoAction;

	private EnemyMineInfo[] enemyMineInfos;

	/// <summary>
	/// Reuses an existing component, so repeated calls never stack duplicates; a null object yields
	/// null.
	/// </summary>
	public static MineRevengePanel Attach(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		MineRevengePanel mineRevengePanel = go.GetComponent<MineRevengePanel>();
		if (mineRevengePanel == null)
		{
			mineRevengePanel = go.AddComponent<MineRevengePanel>();
		}
		return mineRevengePanel;
	}

	public void Init(ui_mine_battle ui, Action<int> gotoAction)
	{
		this.ui = ui;
		this.gotoAction = gotoAction;
		// Array order fixes the slot index: UpdateInfo pairs index 0 with line_id 13 and
		// lockline[0], index 1 with 14 and lockline[1], and index 2 with 15 and lockline[2].
		this.enemyMineInfos = new EnemyMineInfo[]
		{
			EnemyMineInfo.Attach(ui.widget_enemymine_1),
			EnemyMineInfo.Attach(ui.widget_enemymine_2),
			EnemyMineInfo.Attach(ui.widget_enemymine_3)
		};
		EnemyMineInfo[] infos = this.enemyMineInfos;
		for (int i = 0; i < infos.Length; i++)
		{
			EnemyMineInfo enemyMineInfo = infos[i];
			enemyMineInfo.SetGotoAction(this.gotoAction);
		}
	}

	public void UpdateInfo(Card2pb.GetMineByUseridResponse response)
	{
		if (response == null)
		{
			return;
		}
		this.ui.label_level.text = "Lv" + response.level;
		this.ui.label_player_name.text = response.nickname;
		// A null or empty union name clears the label instead of showing bare brackets; "Guild"
		// becomes "[Guild]".
		if (string.IsNullOrEmpty(response.sociaty_name))
		{
			this.ui.label_player_union.text = string.Empty;
		}
		else
		{
			this.ui.label_player_union.text = "[" + response.sociaty_name + "]";
		}
		Card2pb.MineAllConfig mineAllConfig = GameInfoDatabase.gameinfoConfig.mineAllConfig;
		List<Card2pb.Lockline> lockline = mineAllConfig.lockline;
		List<Card2pb.MineLine> playerMineInfo = response.playermineinfo;
		// A missing list becomes empty, so every Find returns null and each widget receives a null
		// line.
		if (playerMineInfo == null)
		{
			playerMineInfo = new List<Card2pb.MineLine>();
		}
		List<Card2pb.MineLine> lines = playerMineInfo;
		Card2pb.MineLine firstLine = lines.Find((Card2pb.MineLine x) => x.line_id == 13);
		// The config's lockline list must hold at least three entries, or the indexing here
		// throws.
		bool firstUnlocked = this.IsUnlock(lockline[0], response.level, response.vip);
		this.enemyMineInfos[0].UpdateInfo(firstLine, firstUnlocked);
		Card2pb.MineLine secondLine = lines.Find((Card2pb.MineLine x) => x.line_id == 14);
		bool secondUnlocked = this.IsUnlock(lockline[1], response.level, response.vip);
		this.enemyMineInfos[1].UpdateInfo(secondLine, secondUnlocked);
		Card2pb.MineLine thirdLine = lines.Find((Card2pb.MineLine x) => x.line_id == 15);
		bool thirdUnlocked = this.IsUnlock(lockline[2], response.level, response.vip);
		this.enemyMineInfos[2].UpdateInfo(thirdLine, thirdUnlocked);
	}

	private bool IsUnlock(Card2pb.Lockline lockLine, int level, int vip)
	{
		// Either threshold is enough: with lockline level 30 and vip 3, a level 20 player at vip 3
		// is unlocked.
		return level >= lockLine.level || vip >= lockLine.vip;
	}
}
