/*
 * Shows the win screen after a score-ring battle from BattleStatus.scorePvpResponse and the user's
 * score fields. It shows the day score and this battle's change. It then picks one of three panels
 * for the reward area, checked in this order: a weekly tier crossed in this battle with its reward
 * items, a winning-streak reward, or a hint. The hint gives the points to the next tier or says
 * that all tiers are done. The tier table depends on scorepvp_group. The OK button always leads to
 * the generic battle analysis.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Card2pb;

public class VictoryShowScore: SceneState {
	protected static VictoryShowScore mShare;
	protected uiroot_win_pve_2d ui;
	
	public override void OnEnter() {
		mShare = this;
		this.CreateUI();
		Transform trans = uiroot.transform.Find("Panel_Title/win_show/star");
		trans.gameObject.SetActive(false);

		// Only ScoreRing battles fill the match widget; other types just get the hidden star row
		// and the OK button.
		if (BattleStatus.battleType == BattleType.ScoreRing) {
			GameObject go=GenericHelper.FindChildByName(mUIRoot,"widget_matchwin_1",true);
			if (go!=null){
				go.SetActive(true);
				GameObject line1 = GenericHelper.FindChildByName(go, "line1", true);
				UILabel label_title_1 = GenericHelper.FindChildWidgetByName<UILabel>(line1, "label_title_1", false);
				label_title_1.text =  MLString.Score;
				UILabel label_1a = GenericHelper.FindChildWidgetByName<UILabel>(line1, "label_1a", false);
				// The top line shows the day score, while the tier checks below use the week
				// score.
				label_1a.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_integral.ToString();
				UILabel label_1b = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_1b", false);
				// Example: an add_score of 12 shows "↑12", and 0 shows "0".
				if (BattleStatus.scorePvpResponse.add_score > 0) {
					label_1b.text = "↑" + BattleStatus.scorePvpResponse.add_score.ToString();
				}else if(BattleStatus.scorePvpResponse.add_score < 0){
					label_1b.text = "↓" + BattleStatus.scorePvpResponse.add_score.ToString();
				}else {
					label_1b.text = BattleStatus.scorePvpResponse.add_score.ToString();
				}


				GameObject dropItem = GenericHelper.FindChildByName(go, "pgo_dropitem", true);
				GameObject lianshengDropItem = GenericHelper.FindChildByName(go, "pgo_liansheng_dropitem", true);
				lianshengDropItem.SetActive(false);
				UILabel needtimes = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_needtimes", true);
				UILabel curtimes = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_curtimes", true);
				UILabel lianshengtimes = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_lianshengtimes", true);
				lianshengtimes.gameObject.SetActive(false);
				RewardPvpScoreArena[] rewardPvpScores;
                // Group 1 reads reward type 3 and group 2 reads type 4. Any other group gets an
                // empty table, so no tier can be crossed and the next-tier search finds none.
                if(GameRuntimeData.userinfo.scorepvp_group==1)
                {
				    rewardPvpScores= GameInfoDatabase.FindRewardPvpScoresByType(3);
                }else if(GameRuntimeData.userinfo.scorepvp_group==2)
                {
                    rewardPvpScores= GameInfoDatabase.FindRewardPvpScoresByType(4);
                }else{
                    rewardPvpScores=new RewardPvpScoreArena[0];
                }
				bool reached = false;
				for (int i = 0; i < rewardPvpScores.Length; i++) {
					var reward = rewardPvpScores [i];

					// A tier counts as reached in this battle when the week score before it, week
					// minus add_score, was below dan and the score now is at or above dan.
					// Example: week 1050 with add_score 80 gives 970 before, so a dan of 1000 is
					// crossed and 1100 is not. The first crossed tier in table order is shown, and
					// the loop stops there.
					if (GameRuntimeData.userinfo.scorepvp_week_integral - BattleStatus.scorePvpResponse.add_score < reward.dan 
						&& GameRuntimeData.userinfo.scorepvp_week_integral >= reward.dan) {
						curtimes.gameObject.SetActive (true);
						dropItem.SetActive (true);
						needtimes.gameObject.SetActive (false);
						curtimes.text = string.Format(MLString.scoreringcurtime,reward.dan);
						// The tier's reward_id is looked up, and each detail is wrapped in a
						// RewardInfo for display.
						List<RandRewardDetail> ls = GameInfoDatabase.FindReward(reward.reward_id);
						GameObject item0 = GenericHelper.FindChildByName(dropItem, "item0", true);
						GameObject item1 = GenericHelper.FindChildByName(dropItem, "item1", true);
						GameObject item2 = GenericHelper.FindChildByName(dropItem, "item2", true);
						GameObject item3 = GenericHelper.FindChildByName(dropItem, "item3", true);
						GameObject item4 = GenericHelper.FindChildByName(dropItem, "item4", true);
						item0.SetActive(false);
						item1.SetActive(false);
						item2.SetActive(false);
						item3.SetActive(false);
						item4.SetActive(false);
						for(int j=0;j<ls.Count;j++){
							GameObject itemGo = null;
							// Only five slots exist, so details past the fifth are skipped.
							if (j > 4) {
								continue;
							}
							switch (j) {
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
							RewardInfo data = new RewardInfo(ls[j]);
							UISprite rim = itemGo.GetComponent<UISprite>();
							if (null != rim) {
								rim.spriteName = data.RimName;
							}
							if (data.ImageIsTexture) {
								UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(itemGo, "Texture_image", true);
								texture.gameObject.SetActive(true);
								texture.mainTexture = ResManager.LoadTexture(data.ImageName);
							} else {
								UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(itemGo, "sprite_image", true);
								sprite.gameObject.SetActive(true);
								sprite.spriteName = data.ImageName;
							}
							if (data.ObjectNum > 0) {
								UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(itemGo, "amount", true);
								label.gameObject.SetActive(true);
								label.text = data.ObjectNum.ToString();
							}
						}
						reached = true;
						break;
					} 
				}
				// With no crossed tier, a winning-streak reward takes the panel; the next-tier
				// hint appears only when there is none.
				if (!reached) {
					bool isliansheng=false;
					//检查是否有连胜奖励
					RandReward lianshengReward=BattleStatus.scorePvpResponse.winning_streak_reward;
					if(lianshengReward!=null){
						List<RandRewardDetail> ls=RewardUtils.Convert(lianshengReward);
						// A non-null streak reward whose converted list is empty counts as no
						// streak reward.
						if(ls.Count>0){
							isliansheng=true;
							curtimes.gameObject.SetActive (false);
							dropItem.SetActive (false);
							needtimes.gameObject.SetActive (false);
							lianshengDropItem.SetActive(true);
							lianshengtimes.gameObject.SetActive(true);
							// The streak line shows the stored scorepvp_winning_streak count from
							// user info.
							lianshengtimes.text=string.Format(MLString.scoreringvictorytimesinfo,GameRuntimeData.GameUserInfo.userInfo.scorepvp_winning_streak);
							GameObject item0 = GenericHelper.FindChildByName(lianshengDropItem, "item0", true);
							GameObject item1 = GenericHelper.FindChildByName(lianshengDropItem, "item1", true);
							GameObject item2 = GenericHelper.FindChildByName(lianshengDropItem, "item2", true);
							GameObject item3 = GenericHelper.FindChildByName(lianshengDropItem, "item3", true);
							GameObject item4 = GenericHelper.FindChildByName(lianshengDropItem, "item4", true);
							item0.SetActive(false);
							item1.SetActive(false);
							item2.SetActive(false);
							item3.SetActive(false);
							item4.SetActive(false);
							for(int j=0;j<ls.Count;j++){
								GameObject itemGo = null;
								if (j > 4) {
									continue;
								}
								switch (j) {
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
								RewardInfo data = new RewardInfo(ls[j]);
								UISprite rim = itemGo.GetComponent<UISprite>();
								if (null != rim) {
									rim.spriteName = data.RimName;
								}
								if (data.ImageIsTexture) {
									UITexture texture = GenericHelper.FindChildWidgetByName<UITexture>(itemGo, "Texture_image", true);
									texture.gameObject.SetActive(true);
									texture.mainTexture = ResManager.LoadTexture(data.ImageName);
								} else {
									UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(itemGo, "sprite_image", true);
									sprite.gameObject.SetActive(true);
									sprite.spriteName = data.ImageName;
								}
								if (data.ObjectNum > 0) {
									UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(itemGo, "amount", true);
									label.gameObject.SetActive(true);
									label.text = data.ObjectNum.ToString();
								}
							}
						}
					}	
					if(!isliansheng){
						// cha stays -1 when no tier has a dan at or above the week score, which
						// selects the finished text.
						int cha = -1;
						for (int i = 0; i < rewardPvpScores.Length; i++) {
							var reward = rewardPvpScores [i];
							// Takes the first tier in table order with dan >= week score. Example:
							// week 1050 with tiers 1000 and 1500 gives cha 450, and a week score
							// equal to a dan gives 0.
							if (reward.dan >=GameRuntimeData.userinfo.scorepvp_week_integral ) {
								cha = reward.dan - GameRuntimeData.userinfo.scorepvp_week_integral;
								break;
							}
						}
						if (cha < 0) {
							curtimes.gameObject.SetActive (false);
							dropItem.SetActive (false);
							needtimes.gameObject.SetActive (true);
							needtimes.text = MLString.scoreringfinishtime;
						} else {
							curtimes.gameObject.SetActive (false);
							dropItem.SetActive (false);
							needtimes.gameObject.SetActive (true);
							needtimes.text = string.Format(MLString.scoreringneedtime,cha);
						}
					}
				}
			}
		}

		ui.btn_ok.gameObject.SetActive(true);
		GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, OnNext);
	}


	/// <summary>
	/// Every outcome of this screen leads to the generic battle analysis.
	/// </summary>
	private void OnNext(GameObject go) {
		
		StateBattleManager.share.ToBattleAnalyzing();
	}
	

	public override void OnLeave() {
		base.OnLeave();
		this.ui = null;
	}
	
	public override void OnUpdate() {
		// The frame update is forwarded only when current tests true.
		if(this.current)
			this.current.OnUpdate();
	}
	
	public static VictoryShowScore share {
		get { return mShare; }
	}
	
	protected void CreateUI ()
	{
		this.CreateUIRoot("uiroot_win_pve_2d");
		this.ui = uiroot.GetComponent<uiroot_win_pve_2d>();
	}
}
