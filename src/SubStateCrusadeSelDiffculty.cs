/*
 * Runs the crusade difficulty selection panel: on entry it shows a hero animation and a random
 * line for the astaroth label. It then looks for one difficulty widget under the panel, attaches a
 * CrusadeDiffItem to it once and refreshes it on every entry. The item receives startPopUp and
 * endPopUp as callbacks, which keep isPopUp in step with its dialogs.
 */
using UnityEngine;
using System.Collections.Generic;

using Card2pb;

public class SubStateCrusadeSelDiffculty : SceneState {
    private const  string HERO_MODEL_NAME = "hero11040";
	private HeroImage heroImage;
	
    private uiroot_crusade ui;
    public bool isPopUp = false;

    /// <summary>
    /// Holds each CrusadeDiffItem attached here; an item already on its widget is reused and not
    /// added again.
    /// </summary>
    protected List<CrusadeDiffItem> m_listItem = new List<CrusadeDiffItem>();

    /// <summary>
    /// Assigned on every OnEnter and kept after leaving.
    /// </summary>
    protected static SubStateCrusadeSelDiffculty mShare;
    public static SubStateCrusadeSelDiffculty share { get { return mShare; } }

    public SubStateCrusadeSelDiffculty() {
	}

	public void Init() {        
        AttachUI();
    }

    #region Implemented Methods
    public override void OnEnter() {
        mShare = this;
        Init();
    }

    public override void OnLeave() {
        if (null != mUIRoot) {
            mUIRoot.SetActive(false);
        }
        if (null != ui) {
            ui = null;
        }
    }

    public override void OnUpdate() {}
    #endregion

    private void AttachUI() {
        ui = mUiParent.GetComponent<uiroot_crusade>();
        if (null == ui) {
            return;
        }
        mUIRoot = ui.obj_diff_select;
        if (null == mUIRoot) {
            return;
        }
        mUIRoot.SetActive(true);
		// The hero image is built on the first entry and only replayed afterwards.
		if (null == heroImage) {
        	CreateHeroImage();
        } else {
        	PlayHeroImage();
        }
					
		UILabel label_Astaroth = ui.label_astaroth;
        if (null != label_Astaroth) {
            if (MLString.uiroot_crusade_astaroth_selif.Count > 0) {
                // An empty list or an empty entry leaves the placeholder key text on the label.
                int index = Random.Range(0, MLString.uiroot_crusade_astaroth_selif.Count);
                label_Astaroth.text = MLString.uiroot_crusade_astaroth_selif[index];
            }
            else {
				label_Astaroth.text = string.Empty;
            }
            if (string.IsNullOrEmpty(label_Astaroth.text)) {
				label_Astaroth.text = "※uiroot_crusade_astaroth_selif_1";
            }
        }
		
        // The loop runs once, for i = 1, so only widget_CrusadeDiff_1 is handled, as
        // DifficultyType 1.
        for (int i = 1; i < 2; i++) {
            Transform t = mUIRoot.gameObject.transform.Find("widget_CrusadeDiff_" + i);
            if (null != t) {
                CrusadeDiffItem crusadeDiffItem = t.gameObject.GetComponent<CrusadeDiffItem>();
                if (null == crusadeDiffItem) {
                    crusadeDiffItem = CrusadeDiffItem.Attach(t.gameObject, (StateCrusade.DifficultyType)i, startPopUp, endPopUp);
                    if (null == crusadeDiffItem) {
                        Debug.LogError("create crusade diff item error, index is " + i);
                        // If attaching fails, the error is logged and the loop stops.
                        break;
                    }
                    m_listItem.Add(crusadeDiffItem);
                }
                // OnUpdate runs on both new and reused items, so the widget refreshes on every
                // entry.
                crusadeDiffItem.OnUpdate();                
            }
        }
    }

    public void startPopUp() {
        isPopUp = true;
    }
    public void endPopUp() {
        isPopUp = false;
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null) {
    }
	
	private void CreateHeroImage() {
		GameObject target = GenericHelper.FindChildByPartName(mUiParent, "pgo_diff_Pivot", true, false);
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
	
	private void PlayHeroImage() {
		if (null != heroImage) {
			GameObject target = GenericHelper.FindChildByPartName(mUiParent, "pgo_diff_Pivot", true, false);
	      	heroImage.Change(target, HERO_MODEL_NAME, true, 1.0f, "_normal");
		}
	}
}
