/*
 * Shows the win screen after a real-time battle, driven by BattleStatus.RealTimeResponse. OnEnter
 * builds the 2D UI and adds a 3D root only when victory rewards exist. It then reveals the
 * realtimewin widget and starts PlayReward. PlayReward plays the reward animation, waits half a
 * second and calls ShowReward. ShowReward opens a score-change popup and fills up to five reward
 * slots. The OK button picks the real-time or the generic analysis screen by battle type, and
 * OnLeave destroys the 3D root.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Card2pb;

public class VictoryShowRT : SceneState {

	protected static VictoryShowRT mShare;
	protected uiroot_win_pve_2d ui;
	private realtimewin ui_real;
	private GameObject root3d;
	private const string ANIM_WIN_REWARD = "ui_win_reward";

	
	public override void OnEnter() {
		mShare = this;
		this.CreateUI();
		// The 3D root is added only when the converted victory rewards are non-empty; PlayReward
		// and OnLeave both check root3d for null.
		if (BattleStatus.RealTimeResponse != null && BattleStatus.RealTimeResponse.victory_reward != null) {
			List<RewardInfo> rewards = RewardInfo.Convert(BattleStatus.RealTimeResponse.victory_reward);
			if (rewards!=null && rewards.Count>0) {
				root3d = NGUITools.AddChildEx(StateManager.share.ngui_3d_root,"uiroot_win_pve_3d");
			}
		}

		Transform trans = uiroot.transform.Find ("Panel_Title/win_show/star");
		trans.gameObject.SetActive (false);

		// ui_real is assigned and PlayReward started only when this widget is found, and
		// ShowReward relies on ui_real being set.
		GameObject go = GenericHelper.FindChildByName (mUIRoot, "widget_realtimewin_1", true);
		if (go != null) {
			go.SetActive (true);
			ui_real=go.GetComponent<realtimewin>();
			for (int i = 1; i < GameInfoDatabase.info.rewardArena.Count; i++) {
				RewardArena r=GameInfoDatabase.info.rewardArena[i];
				if (r.type != 11) {
				}
			}
			// The count labels and the item strip stay hidden until ShowReward runs after the
			// delay.
			ui_real.label_curtimes.gameObject.SetActive (false);
			ui_real.label_needtimes.gameObject.SetActive (false);
			ui_real.pgo_dropitem.gameObject.SetActive (false);
			this.StartCoroutine(PlayReward());
		}



		ui.btn_ok.gameObject.SetActive (true);
		GenericHelper.NGUIOnClickSound (ui.btn_ok.gameObject, OnNext);
	}


	private IEnumerator WaitNextChange(int add)
	{
		yield return new WaitForSeconds(0.5f);
		// The pre-battle score is rebuilt as the current pvp_integral minus add. Each stage lookup
		// takes the first PvpStage whose min_points to max_points range, both ends inclusive,
		// contains the score, or null if none does.
		int cur_score = GameRuntimeData.userinfo.pvp_integral;
		int pre_score = cur_score - add;
		List<PvpStage> mRewardList=GameInfoDatabase.info.pvpStage;
		PvpStage curstage=mRewardList.Find(delegate (PvpStage e){return e.min_points<=cur_score&&e.max_points>=cur_score;});
		PvpStage prestage=mRewardList.Find(delegate (PvpStage e){return e.min_points<=pre_score&&e.max_points>=pre_score;});
	}

	private void OnNext(GameObject go) {
		// Both 3v3 real-time types go to the real-time analysis screen; every other battle type
		// goes to the generic one.
		if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength) {
			StateBattleManager.share.ToRealTimeAnalyzing ();
		} else {
			StateBattleManager.share.ToBattleAnalyzing();
		}
	}

	private IEnumerator PlayReward() {
		if (root3d != null) {
			Animator anim = root3d.GetComponent<Animator>();
			if (anim != null) 
				anim.Play(ANIM_WIN_REWARD);
			
		}

		// The items are filled in 0.5 seconds after the animation starts, or 0.5 seconds after
		// entry when there is no 3D root.
		yield return new WaitForSeconds(0.5f);
		// 显示文字奖励
		ShowReward();
	}

	private void ShowReward() {
		if (BattleStatus.RealTimeResponse != null) {
			// Any score change, positive, zero or negative, opens a StateRealDegreeChange popup on
			// the top panel with the signed add_score.
			if (BattleStatus.RealTimeResponse.add_score >= 0) {
				StateRealDegreeChange.Create(StateMainMenu.share, StateManager.share.ngui_top_panel, true).InitUI(BattleStatus.RealTimeResponse.add_score);
			}
			if ( BattleStatus.RealTimeResponse.add_score < 0) {
				StateRealDegreeChange.Create(StateMainMenu.share, StateManager.share.ngui_top_panel, true).InitUI(BattleStatus.RealTimeResponse.add_score);
			}
			ui_real.pgo_dropitem.SetActive (true);
			ui_real.label_curtimes.gameObject.SetActive (false);
			ui_real.label_needtimes.gameObject.SetActive (false);
			List<RewardInfo> rewardInfo = RewardInfo.Convert(BattleStatus.RealTimeResponse.victory_reward);
			GameObject item0 = GenericHelper.FindChildByName(ui_real.pgo_dropitem, "item0", true);
			GameObject item1 = GenericHelper.FindChildByName(ui_real.pgo_dropitem, "item1", true);
			GameObject item2 = GenericHelper.FindChildByName(ui_real.pgo_dropitem, "item2", true);
			GameObject item3 = GenericHelper.FindChildByName(ui_real.pgo_dropitem, "item3", true);
			GameObject item4 = GenericHelper.FindChildByName(ui_real.pgo_dropitem, "item4", true); 
			// All five slots are hidden first so that only slots holding a reward become visible.
			item0.SetActive(false);
			item1.SetActive(false);
			item2.SetActive(false);
			item3.SetActive(false);
			item4.SetActive(false);

			if (rewardInfo != null && rewardInfo.Count > 0) {
				for (int i = 0; i < rewardInfo.Count; i++) {
					GameObject itemGo = null;
					// Only five slots exist, so rewards at index 5 and above are skipped; with
					// seven rewards, item0 to item4 show the first five.
					if (i > 4) {
						continue;
					}
					switch (i) {
					case 0:
						itemGo = item0;
						break;
					case 1:
						itemGo = item1;
						break;
					case 2:
						itemGo = item2;
						break;
					case 3:
						itemGo = item3;
						break;
					case 4:
						itemGo = item4;
						break;
					default:
						break;
					}
					itemGo.SetActive(true);
					RewardInfo data = rewardInfo[i];
					UISprite rim = itemGo.GetComponent<UISprite>();
					if (null != rim)
					{
						rim.spriteName = data.RimName;
					}

					// A reward icon is either a loaded texture or an atlas sprite, and only the
					// matching child is activated.
					if (data.ImageIsTexture) {
						UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(itemGo, "Texture_image", true);
						texture.gameObject.SetActive(true);
						texture.mainTexture = ResManager.LoadTexture(data.ImageName);
					} else {
						UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(itemGo, "sprite_image", true);
						sprite.gameObject.SetActive(true);
						sprite.spriteName = data.ImageName;
						sprite.MakePixelPerfect();
					}

					if (data.ObjectNum > 0) {
						UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(itemGo, "amount", true);
						label.gameObject.SetActive(true);
						label.text = data.ObjectNum.ToString();
						//【活动1】镇妖塔战斗胜利奖励声望翻倍
						DateTime date=MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);

						Operation op = WidgetStateHuodong.FindOperationById(117);
						if (op != null) {
							List<Card2pb.RewardInfo> infos = new List<Card2pb.RewardInfo>();
							if (op.reward_info != null) {
								infos = op.reward_info;
							}
							if (infos.Count > 0) {
								foreach (var info in infos) {
									// The label is multiplied only for MedalCoin rewards when the
									// server hour h satisfies original_price <= h < now_price.
									// Example: a window of 20 to 22, server hour 21, ObjectNum 50
									// and times 2 show "100", while hour 22 keeps "50". Each
									// matching entry rewrites the label from ObjectNum, so the
									// multiples do not compound.
									if (date.Hour >= info.original_price&&date.Hour<info.now_price&&data.ObjectType==RewardType.MedalCoin) {
										label.text=(data.ObjectNum*info.times).ToString();
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public override void OnUpdate() {}
	
	public override void OnLeave() {
		base.OnLeave();
		this.ui = null;
		// root3d was added under ngui_3d_root, outside this state's UI root, so it is destroyed
		// here and cleared so that a repeat call does nothing.
		if (root3d != null) {
			GameObject.Destroy(root3d);
			root3d = null;
		}
	}
	
	public static VictoryShowRT share {
		get { return mShare; }
	}
	
	protected void CreateUI ()
	{
		this.CreateUIRoot("uiroot_win_pve_2d");
		this.ui = uiroot.GetComponent<uiroot_win_pve_2d>();
	}
}
