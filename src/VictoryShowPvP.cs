/*
 * Fills the arena-victory panel of the shared win screen after a PvP battle, then leads to battle
 * analysis. OnEnter reads prevArenaRank and reward, so the caller sets them before the state is
 * entered. It shows the best rank, the current rank with its gain, and the three reward amounts.
 * It adds a double-reward mark when operation 102 lists an "arena" config. OnNext either hands
 * reward to a RewardShow popup, whose callback is ToAnalyzing, or calls ToAnalyzing at once when
 * there is no reward.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class VictoryShowPvP : SceneState {
	public int prevArenaRank;
	public RandReward reward;
	public int peakArenaRank;
	public int peakreward;
	private arenawin ui_arena;

	/// <summary>
	/// Set on each OnEnter and read through share, so it points at the most recently entered
	/// instance.
	/// </summary>
	protected static VictoryShowPvP mShare;
	protected uiroot_win_pve_2d ui;	
	
	public override void OnEnter() {
		mShare = this;
		this.CreateUI();

		Transform trans = uiroot.transform.Find("Panel_Title/win_show/star");
		trans.gameObject.SetActive(false);

		ui.widget_arenawin_1.SetActive(true);

		ui_arena = ui.widget_arenawin_1.GetComponent<arenawin>();

		ui.btn_ok.gameObject.SetActive(true);
		GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnNext);
		
		ui_arena.label_title_1.text = MLString.ZuiGaoPaiMing;
		// The top-arena flag picks which pair of user ranks fills the current and best lines.
		if (GameRuntimeData.IsTopArena) {
			ui_arena.label_title_2.text = MLString.dangqiandianfengpaiming;
			ui_arena.label_2a.text = GameRuntimeData.userinfo.peak_arena_rank.ToString();
			// The change is prevArenaRank minus the current rank, and only a positive result gets
			// an arrow. Example: prevArenaRank 52, current 40 gives "↑12"; a zero or negative
			// difference leaves the label empty.
			int curRank = prevArenaRank - GameRuntimeData.userinfo.peak_arena_rank;
			ui_arena.label_2b.text = curRank <= 0 ? string.Empty : string.Format("↑{0}", curRank);
			ui_arena.label_1a.text = GameRuntimeData.userinfo.peak_arena_highest_rank.ToString();
		} else {
			ui_arena.label_title_2.text = MLString.DangQianPaiMing;
			ui_arena.label_2a.text = GameRuntimeData.userinfo.arena_rank.ToString();
			// Same gain rule as the peak branch, but measured against arena_rank instead of
			// peak_arena_rank.
			int curRank = prevArenaRank - GameRuntimeData.userinfo.arena_rank;
			ui_arena.label_2b.text = curRank <= 0 ? string.Empty : string.Format("↑{0}", curRank);
			ui_arena.label_1a.text = GameRuntimeData.userinfo.arena_highest_rank.ToString();
		}


		ui_arena.label_title_3.text = MLString.goldrush_reward;
		// The amounts stay 0 when reward is null, so the coin and money labels then show the
		// MLString.Text00091 text and the yb label is hidden.
		int yb = 0;
		int coin = 0;
		int money = 0;
		if (reward != null) {
			yb = reward.yb;
			coin = reward.stardust;
			money = reward.money;
		}
		if (yb == 0) {
			ui_arena.label_3a.gameObject.SetActive(false);
		} else {
			ui_arena.label_3a.text = yb == 0 ? MLString.Text00091 : yb.ToString();
		}
		ui_arena.label_3b.text = coin == 0 ? MLString.Text00091 : coin.ToString();
		ui_arena.label_3c.text = money == 0 ? MLString.Text00091 : money.ToString();

		bool doubleReward = false;
		Operation operation = WidgetStateHuodong.FindOperationById(102);
		if (operation != null) {
			List<Card2pb.RewardInfo> infos = operation.reward_info;
			// The first reward_info whose config list contains "arena" sets the flag, and the
			// search stops there.
			foreach (var info in infos) {
				List<string> configs = info.config;
				int times = info.multiple;
				bool contains = false;
				foreach (var config in configs) {
					if (config == "arena") {
						contains = true;
						break;
					}
				}
				if (contains) {
					doubleReward = true;
					break;
				}
			}
		}
		if (doubleReward) {
			ui_arena.sprite_double.gameObject.SetActive(true);
			ui_arena.label_3b_double.text = "UP";
		}
	}

	private void OnNext(GameObject go) {
		if (reward != null) {
			// The win UI root is destroyed before RewardShow is created under the shared 2D root,
			// and RewardShow is given ToAnalyzing as its callback.
			if (mUIRoot != null) {
				GameObject.Destroy(mUIRoot);
				mUIRoot = null;
			}
			RewardShow rewardShow = RewardShow.Create(StateManager.share.ngui_2d_root, false, false, string.Empty);
			rewardShow.from = "arenapvp";
			rewardShow.Init(reward, ToAnalyzing);
		} else {
			ToAnalyzing();
		}
	}

	private void ToAnalyzing() {
		StateBattleManager.share.ToBattleAnalyzing();
	}

	public override void OnUpdate() {}
	
	public override void OnLeave() {
		base.OnLeave();
		this.ui = null;
	}

	public static VictoryShowPvP share {
		get { return mShare; }
	}
	
	protected void CreateUI ()
	{
		this.CreateUIRoot("uiroot_win_pve_2d");
		this.ui = uiroot.GetComponent<uiroot_win_pve_2d>();
	}
}
