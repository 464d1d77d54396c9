/*
 * Drives the crusade enemy panel: on entry it binds the refresh and attack buttons, asks
 * StateCrusade to show the enemies and fills the level, name, power and refresh-count labels from
 * the current difficulty's UserChallenge. Attacking first checks the saved challenge lineup
 * against the hp values stored in that challenge and may offer to edit the lineup. It then fills
 * BattleStatus and requests battle card data, and switches to the battle manager when the reply
 * arrives. Refreshing sends a challenge refresh request, throttled through m_fLastTime, and
 * replays the enemy display on success.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;


public class SubStateCrusadeEnemy : SceneState {
    private uiroot_crusade ui;
    /// <summary>
    /// True only while the partial-lineup dialog opened by OnBtnAtk is showing; that dialog's last
    /// callback sets it back to false.
    /// </summary>
    public bool isPopUp = false;

	/// <summary>
	/// Assigned on every OnEnter and never cleared on leave, so share keeps pointing at the most
	/// recently entered instance.
	/// </summary>
	protected static SubStateCrusadeEnemy mShare;
	public static SubStateCrusadeEnemy share { get { return mShare; } }

	/// <summary>
	/// Time of the last accepted refresh tap, in realtimeSinceStartup seconds; -1 means no refresh
	/// is pending, which turns the 5 second throttle in OnBtnF5 off.
	/// </summary>
	private float m_fLastTime = -1f;

    public SubStateCrusadeEnemy() {
	}

	#region Implemented Methods
	public override void OnEnter() {
		mShare = this;
		Init();
    }

    public void Init() {        
		// AttachUI has to run first because it resolves ui and mUIRoot, which UpdateUI and both
		// click handlers read.
		AttachUI();
        StateCrusade.share.UpdateUI();
        // Clears any throttle left from an earlier visit so the first refresh tap after entering
        // is accepted.
        m_fLastTime = -1f;
        StateCrusade.share.ShowEnemies(null);
    }

	public override void OnLeave() {
        // Hides the enemy display that Init asked StateCrusade to show.
        StateCrusade.share.HideEnemies();
		
        if (null != mUIRoot) {
			mUIRoot.SetActive(false);
		}
		if (null != ui) {
			// Dropping the reference makes the next AttachUI fetch the component again.
			ui = null;
		}
    }

    public override void OnUpdate() {}
    #endregion

    private void AttachUI() {
		// If the component or the panel is missing, the method returns early and leaves the
		// buttons unbound and the labels unset.
		ui = uiParent.GetComponent<uiroot_crusade>();
        if (null == ui) {
            return;
        }
        mUIRoot = ui.obj_panel_enemy;
        if (null == mUIRoot) {
            return;
		}
		mUIRoot.SetActive(true);

		GenericHelper.NGUIOnClickSound(ui.btn_f5.gameObject, OnBtnF5, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_attack.gameObject, OnBtnAtk, string.Empty);

		UpdateUI();
    }

    /// <summary>
    /// Returns without touching any label when there is no StateCrusade or no challenge for the
    /// current difficulty.
    /// </summary>
    private void UpdateUI() {
        if (null == StateCrusade.share) {
            return;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }

        UILabel label = ui.label_level;
        if (null != label) {
			label.text = "LV." + target.enemy_info.level;
        }

        label = ui.label_name;
        if (null != label) {
            label.text = target.enemy_info.name;
        }

        label = ui.label_power;
        if (null != label) {
            label.text = string.Format(MLString.Text_ZhanLi0, target.enemy_info.fight_point);
        }

        // Example: enemy 12000 against own 10000 flips the arrow 180 degrees on x and turns it and
        // the power label red; enemy 8000 keeps it upright and green; equal values hide the arrow
        // and make the label white.
        int fightPoint = StateCrusade.share.GetFightPoint();
        if (target.enemy_info.fight_point > fightPoint) {
            ui.sprite_arrow.gameObject.SetActive(true);
            Vector3 v = Vector3.zero;
            v.x = 180f;
            ui.sprite_arrow.transform.eulerAngles = v;
            ui.sprite_arrow.color = Color.red;
            ui.label_power.color = Color.red;
        }
        else if (target.enemy_info.fight_point < fightPoint) {
            ui.sprite_arrow.gameObject.SetActive(true);
            ui.sprite_arrow.transform.eulerAngles = Vector3.zero;
            ui.sprite_arrow.color = Color.green;
            ui.label_power.color = Color.green;
        }
        else {
            ui.sprite_arrow.gameObject.SetActive(false);
            ui.label_power.color = Color.white;
        }

        label = ui.label_f5_time;
        if (null != label) {
            label.text = MLString.Text00103 + target.refresh_num;
        }
    }

    public void OnBtnAtk(GameObject go) {
        // The captain check runs first, so when both checks would hold, only the captain dialog is
        // shown.
        if (IsCaptainDown()) {
            string title = string.Empty;
            string content = MLString.Text00104;
			string buttonLeftName = MLString.Text00105;
            string buttonRightName = MLString.Text00106;
            // Left button only closes the dialog and the right one opens the lineup; this dialog
            // does not set isPopUp.
            TopbarPanel.PopupDialog(title, content, buttonLeftName, buttonRightName, () => {

            }, () => {
                StateCrusade.share.ToLineup();
            });
        } else if (IsAnyMemberDown()) {
            isPopUp = true;

            string title = string.Empty;
            string content = MLString.Text00107;
            string buttonLeftName = MLString.Text00108;
            string buttonRightName = MLString.Text00109;
            // Left goes to the lineup, right fights anyway with the partial team, and the third
            // callback clears isPopUp when the dialog ends.
            TopbarPanel.PopupDialog(title, content, buttonLeftName, buttonRightName, () => {
                StateCrusade.share.ToLineup();
            }, () => {
                ToCrusadeBattle();
            }, () => {
                isPopUp = false;
            });
        } else {
            ToCrusadeBattle();
        }
    }

    public void ToCrusadeBattle() {
        if (null == StateCrusade.share) {
            return;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }

		// Battle flags are set before the request is sent; OnAtk sets them again when the reply
		// arrives.
		BattleStatus.isRealtime = false;
		BattleStatus.CrusadeDifficultyIndex = (int)StateCrusade.share.DiffType;

		GameRuntimeData.currentFriend = 0;
		GameRuntimeData.currentStage = 9999;

        BattleCardsPropertyRequest reqObj = new BattleCardsPropertyRequest();
        reqObj.enemy_id = target.enemy_info.id;
        reqObj.type = "challenge";
        reqObj.battle_type = (int)StateCrusade.share.DiffType;
		// The reply is handled by OnAtk; SetLoadingUI runs straight after sending, not after the
		// reply.
		WWWRequest request = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(
			WWWURL.getBattleCardsProperty, reqObj, OnAtk, 
			true, true, 100f);
        SetLoadingUI();
    }

    private void OnAtk(BattleCardsPropertyResponse response) {
        if (null == response) {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        // The reply goes through BattleManager.JsonResponse before it is stored as battleInfo, so
        // the battle reads the converted response.
        response = BattleManager.share.JsonResponse(response);
		BattleStatus.battleInfo = response;
		BattleStatus.battleType = BattleType.Crusade;
		BattleStatus.isRealtime = false;

		StateManager.share.ToBattleManager();
	}

    private void SetLoadingUI() {
		// Hides the panel behind the loading UI and hands both objects to WWWCleaner's error
		// lists, so a failed request can remove the loader and show the panel again.
		GenericHelper.SetVisibleNGUIObjs(mUIRoot, false);
		LoadingUI loadingUI = LoadingUI.Create(true);
		WWWCleaner.Get.AddErrorDestroyObject(loadingUI.gameObject);
		WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);
	}

    private void OnBtnF5(GameObject go) {
        if (null == StateCrusade.share) {
            return;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }

        // With no refreshes left, only a tip is shown and no request is sent.
        if (target.refresh_num > 0) {
            // Example: an accepted tap at 100 s stores 100; a tap at 103 s is ignored; once the
            // enemy display ends, the value returns to -1 and the next tap passes at once.
            if (m_fLastTime > 0f && Time.realtimeSinceStartup - m_fLastTime < 5) {
                return;
            }
            bool isFull = false;
            // If any enemy card has hp below 100, the player is asked to confirm first; only when
            // every card is at 100 or above does the refresh go out directly.
            foreach (var card in target.enemy_cards) {
                if (card.hp < 100) {
                    isFull = true;
                    break;
                }
            }
            if (isFull) {
                MessageBoxMgr.instance.PopDialog(
                string.Empty,
                MLString.TextCrusadeEnemyConfirm,
                MLString.Text_Fou,
                MLString.Text_Shi, () => {

                }, () => {
                    // The timestamp is stored only on confirm, so declining leaves the throttle
                    // off.
                    m_fLastTime = Time.realtimeSinceStartup;
                    ConfirmToReflash();
                }, null);
                return;
            }

            m_fLastTime = Time.realtimeSinceStartup;            
            ConfirmToReflash();
        }
        else {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00100);
        }
    }

    private void ConfirmToReflash() {
        ChallengeRefreshRequest req = new ChallengeRefreshRequest();
        req.rank = (int)StateCrusade.share.DiffType;
        WWWRequestHelper.SendRequest2<ChallengeRefreshRequest, PublicResponse>(
            WWWURL.challengeRefresh, req, (PublicResponse r) => {                
                // On success the labels are redrawn and the enemies replayed, and the throttle is
                // cleared when that replay ends; on failure it is cleared at once.
                if (r.status) {
                    UpdateUI();
                    StateCrusade.share.ShowEnemies(CallWhenShowEnemyEnd);
                }
                else {
                    Logger.Out("F5 Enemy fail !!", LogLevel.ERROR);
                    CallWhenShowEnemyEnd();
                }
            }, true, true, 100);
    }

    private void CallWhenShowEnemyEnd() {
        m_fLastTime = -1f;
    }

    /// <summary>
    /// True only when every lineup entry that resolves to a user card has a matching ChallengeCard
    /// with hp 0 or below; a missing ChallengeCard counts as alive, and an empty lineup yields
    /// true.
    /// </summary>
    private bool IsCaptainDown() {
        if (null == StateCrusade.share) {
            return false;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return false;
        }

        bool down = true;

        List<Lineup> challengers = GameRuntimeData.GameUserInfo.userInfo.challengeline;
        foreach (var lineup in challengers) {
			UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
            if (null == ucd) {
                continue;
            }
            // ChallengeCard ids are matched against the card_id of the user card, not against the
            // lineup's user card id.
            ChallengeCard target2 = target.user_cards.Find(x => x.id == ucd.card_id);
            if (null == target2) {
                down = false;
            }
            else if (target2.hp > 0) {
                down = false;
            }
            if (!down) {
                break;
            }
        }
        return down;
    }

    /// <summary>
    /// False when no living card exists outside the lineup's living members; otherwise true if any
    /// of positions 1 to 4 counts as down in IsMemberDown.
    /// </summary>
    private bool IsAnyMemberDown() {
        if (null == StateCrusade.share) {
            return false;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return false;
        }

        // Counts cards in cardlist that either have no ChallengeCard or have hp other than 0.
        int alive = 0;
        foreach (var card in GameRuntimeData.cardlist) {
            long card_id = card.card_id;
            ChallengeCard target2 = target.user_cards.Find(x => x.id == card_id);
            if (null != target2 && target2.hp == 0) {
                continue;
            }
            alive++;
        }

        // Counts lineup entries whose ChallengeCard has hp above 0.
        int loser = 0;
        List<Lineup> challengers = GameRuntimeData.GameUserInfo.userInfo.challengeline;
        foreach (var lineup in challengers) {
			UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
            if (null != ucd) {
                ChallengeCard target2 = target.user_cards.Find(x => x.id == ucd.card_id);
                if (null != target2 && target2.hp > 0) {
                    loser++;
                }
            }            
        }

        // Example: 6 cards, 2 of them at hp 0, give alive 4; if the lineup holds 4 living members,
        // loser is 4 and the method returns false, so no dialog is shown.
        if (alive <= loser) {
            return false;
        }

        bool firstDown = false;
        for (int i = 1; i < 5; i++) {
            if (IsMemberDown(i)) {
                firstDown = true;
                break;
            }
        }
        return firstDown;
    }

    /// <summary>
    /// A slot with no lineup entry stays true, so an empty unlocked slot counts as down; a locked
    /// slot or a position above 4 is never down.
    /// </summary>
    private bool IsMemberDown(int position) {
        if (null == StateCrusade.share) {
            return false;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return false;
        }

        bool down = true;
        if (position == 3) {
            // Positions 3 and 4 depend on unlock_hero_level entries 2 and 3; positions 1 and 2 are
            // not gated.
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[2]) {
                down = false;
                return down;
            }
        }
        else if (position == 4) {
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[3]) {
                down = false;
                return down;
            }
        }
        else if (position > 4) {
            down = false;
            return down;
        }

        List<Lineup> challengers = GameRuntimeData.GameUserInfo.userInfo.challengeline;
        foreach (var lineup in challengers) {
            if (lineup.position == position) {
                UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
                if (null != ucd) {
                    ChallengeCard target2 = target.user_cards.Find(x => x.id == ucd.card_id);
                    if (null == target2) {
                        down = false;
                    }
                    else if (target2.hp > 0) {
                        down = false;
                    }
                }
            }
        }
        return down;
    }
}
