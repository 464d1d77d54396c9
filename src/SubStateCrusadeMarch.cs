/*
 * Runs the crusade march panel: on entry it shows the march hero animation, a random line for the
 * lyra label and either a march button or a sweep view. Its behaviour depends on StateCrusade's
 * IsAuto flag, the current challenge's status and batch, and the player's sweep tickets. Non-auto
 * play waits for the march button. Auto play shows how many tickets a sweep would use and, when a
 * sweep is possible, starts marching after half a second without waiting for a tap. Sweeps may
 * need a gem confirmation, then rebuild CrusadeDataHelper.CrusadeHeroes from the lineup before
 * calling StateCrusade.CrusadeMarch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Card2pb;

public class SubStateCrusadeMarch : SceneState {
    private const string HERO_MODEL_NAME = "hero11070";
	private HeroImage heroImage;
	
    private uiroot_crusade ui;
    /// <summary>
    /// Declared for popup tracking; the shown code never changes it from false.
    /// </summary>
    public bool isPopUp = false;

    /// <summary>
    /// Assigned on every OnEnter and kept after leaving.
    /// </summary>
    protected static SubStateCrusadeMarch mShare;
    public static SubStateCrusadeMarch share { get { return mShare; } }

    public SubStateCrusadeMarch() {
    }

    #region Implemented Methods
    public override void OnEnter() {
        mShare = this;
        Init();
    }

    public void Init() {
        AttachUI();
    }

    public override void OnLeave() {
        if (null != mUIRoot) {
            mUIRoot.SetActive(false);
        }
        if (null != ui) {
            ui = null;
        }
    }

    public override void OnUpdate() {
    }
    #endregion

    private void AttachUI() {
        ui = mUiParent.GetComponent<uiroot_crusade>();
        if (null == ui) {
            return;
        }
        mUIRoot = ui.obj_panel_march;
        if (null == mUIRoot) {
            return;
        }
        // The panel stays inactive when StateCrusade or the current challenge is missing, because
        // SetActive(true) comes after these checks.
        if (null == StateCrusade.share) {
            return;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }

        mUIRoot.SetActive(true);

        // The hero image is built once and only replayed on later entries.
        if (null == heroImage) {
        	CreateHeroImage();
        } else {
        	PlayHeroImage();
        }

        UILabel label_darkl_lyra = ui.label_darkl_lyra;
        if (null != label_darkl_lyra) {
            if (MLString.uiroot_crusade_lyra_selif.Count > 0) {
                // Random.Range with int arguments excludes the maximum, so the index is always
                // valid; an empty list or an empty entry falls back to the placeholder key text.
                int index = Random.Range(0, MLString.uiroot_crusade_lyra_selif.Count);
                label_darkl_lyra.text = MLString.uiroot_crusade_lyra_selif[index];
            }
            else {
                label_darkl_lyra.text = string.Empty;
            }
            if (string.IsNullOrEmpty(label_darkl_lyra.text)) {
                label_darkl_lyra.text = "※uiroot_crusade_lyra_selif_1";
            }
        }

        StateCrusade.share.UpdateUI();

        ui.label_march.text = MLString.textCrusadeMarchGo;
        ui.label_sweep.text = MLString.textCrusadeMarchSweep;

        // Without auto the march button is always bound; the auto branch binds it only in the
        // cases listed below.
        if(!StateCrusade.share.IsAuto) {
            ui.btn_march.gameObject.SetActive(true);
            GenericHelper.NGUIOnClickSound(ui.btn_march.gameObject, OnBtnMarch, string.Empty);

            ui.label_march.gameObject.SetActive(true);
            ui.label_sweep.gameObject.SetActive(false);
        } else {
            ui.label_march.gameObject.SetActive(false);
            ui.label_sweep.gameObject.SetActive(true);

            int num = GameRuntimeData.GetItemCount(GameInfoDatabase.sweepTicketItemID);
            int battleNumber = 0;
            if(target.status != 3) {
                // Example: if MAX_WAVE were 15 and batch 13, 3 battles remain; with
                // sweep_voucher_num 2 that needs 6 tickets, so owning 10 shows 6 and owning 4
                // shows 4.
                battleNumber = StateCrusade.MAX_WAVE - target.batch + 1;
            }

            int sweepNumber = battleNumber * target.sweep_voucher_num;

            num = num <= sweepNumber ? num : sweepNumber;

            ui.texture_sweep.gameObject.SetActive(true);
            ui.sprite_gem.gameObject.SetActive(false);
            ui.label_sweep_num.text = num.ToString();

            // A tappable button is shown when status is 3, on the first march entry, or when
            // sweeping is not allowed; otherwise the button is hidden and AutoMove marches on its
            // own.
            if(target.status == 3 || StateCrusade.share.FirstInStateMarch || !StateCrusade.share.CanSweep(StateCrusade.share.DiffType)) {
                ui.btn_march.gameObject.SetActive(true);
                GenericHelper.NGUIOnClickSound(ui.btn_march.gameObject, OnBtnMarch, string.Empty);
            } else {
                ui.btn_march.gameObject.SetActive(false);
                StartCoroutine(AutoMove());
            }
        }
    }

    private void BeginSweep() {
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }
        // The list is cleared first so heroes from an earlier sweep do not carry over.
        CrusadeDataHelper.CrusadeHeroes.Clear();
        List<Lineup> challengers = GameRuntimeData.GameUserInfo.userInfo.challengeline;
        foreach (var lineup in challengers) {
            // Lineup positions above 5 are skipped.
            if(lineup.position>5)continue;
			UserCardData ucd = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
            if (null == ucd) {
                continue;
            }
            // Each hero starts at hp 100 and ep 0; the hp is overwritten from the challenge's
            // user_cards when a matching id is found, so heroes without a record stay at 100.
            ChallengeCard newchallcadr = new ChallengeCard();
            newchallcadr.id = ucd.card_id;
            newchallcadr.hp = 100;
            newchallcadr.ep = 0;
            CrusadeDataHelper.CrusadeHeroes.Add(newchallcadr);
            
            foreach(var cc in target.user_cards){
                if(ucd.card_id == cc.id){
                    newchallcadr.hp = cc.hp;
                    break;
                }
            }
        }
		// Clearing FirstInStateMarch means a later entry in auto mode can skip the button and
		// march by itself.
		StateCrusade.share.FirstInStateMarch = false;
		StateCrusade.share.CrusadeMarch();
    }

    private void OnBtnMarch(GameObject go) {
        if (null == StateCrusade.share) {
            return;
        }
        UserChallenge target = StateCrusade.share.GetCurDifficultyUserChallenge();
        if (null == target) {
            return;
        }

        // Status 3 only shows a tip, with one text for BRONZE and another for every other
        // difficulty, and never marches.
        if (target.status == 3) {
            string hintMsg = string.Empty;
            if (StateCrusade.share.DiffType == StateCrusade.DifficultyType.BRONZE) {
                hintMsg = MLString.textCrusadeMarchHint3;
            }
            else {
                hintMsg = MLString.textCrusadeMarchHint4;
            }
            if (!string.IsNullOrEmpty(hintMsg)) {
                TopbarPanel.PopupTip(string.Empty, hintMsg);
            }
        }
        else if(StateCrusade.share.IsAuto) {
            // When sweeping is not allowed, the dialog's right button leads to recharge.
            if(!StateCrusade.share.CanSweep(StateCrusade.share.DiffType)) {                
                    MessageBoxMgr.instance.PopDialog(
                        string.Empty,
                        MLString.TextCrusadeNOSweep,
                        MLString.Text_QuXiao,
                        MLString.quchongzhi, null,
                        StateCrusade.share.GoRecharge, null);               
            } else{
                int needGem = StateCrusade.share.GetSweepNeedGem(StateCrusade.share.DiffType);
                // A positive gem cost asks for confirmation before BeginSweep; a cost of 0 or
                // below sweeps at once.
                if(needGem > 0) {                    
                    string msg = string.Format(MLString.TextCrusadeSweepGem, needGem);
                    MessageBoxMgr.instance.PopDialog(
                        string.Empty,
                        msg,
                        MLString.Text_QuXiao,
                        MLString.TextCrusadeGoSweep, null,
                        BeginSweep, null);
                } else {
                    BeginSweep();
                }
            }
        }
        else {            
			StateCrusade.share.FirstInStateMarch = false;
			StateCrusade.share.CrusadeMarch();
		}
    }

    private IEnumerator AutoMove() {
        // The half second delay lets the panel appear before the march starts.
        yield return new WaitForSeconds(0.5f);
        StateCrusade.share.CrusadeMarch();
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null) {
        if (!isPopUp) {
        }
    }
	
	/// <summary>
	/// Reuses a HeroImage already on the pivot or adds one, so repeated creation does not stack
	/// components.
	/// </summary>
	private void CreateHeroImage() {
		GameObject target = GenericHelper.FindChildByPartName(mUiParent, "pgo_march_Pivot", true, false);
		if (null == target) {
			return;
		}
		heroImage = target.GetComponent<HeroImage>();
		if (null == heroImage) {
			heroImage = target.AddComponent<HeroImage>();
		}
        heroImage.type = HeroImage.Type.ANIMATION;
		heroImage.Init(target, HERO_MODEL_NAME, true, 1.0f, "_normal", true, 3005);
	}
	
	/// <summary>
	/// Swaps the model on the existing HeroImage; without a HeroImage nothing happens.
	/// </summary>
	private void PlayHeroImage() {
		if (null != heroImage) {
			GameObject target = GenericHelper.FindChildByPartName(mUiParent, "pgo_march_Pivot", true, false);
	      	heroImage.Change(target, HERO_MODEL_NAME, true, 1.0f, "_normal");
		}
	}
}
