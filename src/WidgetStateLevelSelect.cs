/*
 * Drives the world-map chapter picker: it builds the map UI from a prefab, lets the player switch
 * among three difficulty modes and opens a chosen chapter's stages behind a cloud loading
 * transition. The mode lives in the static StateStageSelect.InHardDiff (0 normal, 1 hard, 2 very
 * hard), and map slot Chapter_i shows chapter id i, i+100 or i+200 to match. OnEnter runs the
 * unlock check, then CreateUI, which wires the buttons and calls UpdateUI; each mode switch reruns
 * UpdateUI. A newly unlocked chapter gets a timed reveal run by the UnlockFXDestroy coroutine, and
 * clicking a locked chapter pops up a tip for the first unmet requirement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class WidgetStateLevelSelect : WidgetState
{
    /// <summary>
    /// Badge of the chapter whose unlock animation is pending. It is hidden while the effect plays
    /// and restored by UnlockFXDestroy, and a non-null value tells LoadSceneCallback that an
    /// animation still has to start.
    /// </summary>
    GameObject mUnlockTag = null;
	/// <summary>
	/// Lock icon shown over that chapter until the effect appears.
	/// </summary>
	GameObject mLockIconTag = null;

	/// <summary>
	/// Set once a chapter is chosen, so closing the widget keeps the mode the player switched to.
	/// </summary>
	bool isClickStage;
	/// <summary>
	/// Mode in effect when the UI was built; OnBtnClose restores it if no chapter was chosen.
	/// </summary>
	int lastChapterMode;

	/// <summary>
	/// Points to the live widget from Create until OnLeave clears it.
	/// </summary>
	public static WidgetStateLevelSelect share;
    public static int LastSelectChapter = 0; // 上次选中的章节，0为没选过或玩家通过剧情点击进入，1为1-1，依次类推

	/// <summary>
	/// Key-opening effect found in the prefab. It is hidden at start, moved onto the newly unlocked
	/// chapter, and destroyed at the end of the animation.
	/// </summary>
	GameObject mUnlockFXObj = null;

    ui_widget_world_map ui;

    /// <summary>
    /// One-shot action run inside the loading transition before the switch to the level-select
    /// scene, then cleared.
    /// </summary>
    public static System.Action ToStageSelectCallBack;

    public static WidgetStateLevelSelect Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
	{
		share = CreateWidget<WidgetStateLevelSelect>(state_parent, ui_parent, data, action_destroy_me);
		// Routes the device back key to OnBackKey, which is ignored while a tip popup is open.
		WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
		return share;
	}

	public override void OnEnter()
	{
		// The unlock check comes first, so the map is built from the state it leaves.
		UserRuntimeData.Share.UnlockCheck();
		CreateUI ();
	}

	public override void OnLeave ()
	{
		// If the chapter-2 guide group has not finished, the current guide step and the group are
		// finished here, so leaving the map never leaves that guide pending.
		if(!GuideManager.Share.IsGroupFinish(GuideType.Guide_bigmap_clickchap2))
		{
			GuideManager.Share.FinishCurrentGuide();
			GuideManager.Share.FinishGuideGroup(GuideType.Guide_bigmap_clickchap2);
		}
		
		base.OnLeave ();
		// Clearing the static share means WidgetStateLevelSelect.share reads null once the widget
		// has left.
		ui = null;
		share = null;

	}

    public override void OnUpdate()
    {
    }

	/// <summary>
	/// Rebuilds every map slot for the current mode. Each Chapter_i, for i from 1 to 100, gets its
	/// name, a difficulty tag and a click handler: OnBtnChapter when open, OnBtnChapterUnlock when
	/// locked. Slots missing from the prefab are skipped, with a warning only when a chapter with
	/// that id exists. The method ends by moving the checkmark to the current mode button.
	/// </summary>
	void UpdateUI()
	{
		GameObject lockSpr = GenericHelper.FindChildByName(ui.btn_hard.gameObject, "lock", true);
		GameObject lockSpr2 = GenericHelper.FindChildByName(ui.btn_very_hard.gameObject, "lock", true);

		// The hard and very hard buttons show their lock sprite while that mode's gating stage is
		// not passed; this method only turns the sprites on.
		if(!IsHardDiffUnlock(StateStageSelect.unlockhardstory_id))
		{
			lockSpr.SetActive(true);
		}

		if(!IsHardDiffUnlock(StateStageSelect.unlockveryhardstory_id))
		{
			lockSpr2.SetActive(true);
		}

		// Looked up again on each call and hidden, so only the slot that matches UnlockChapterID
		// reveals it later.
		mUnlockFXObj = GenericHelper.FindChildByName(mUIRoot, "fx_key_open", true);
		if (mUnlockFXObj != null) {
			mUnlockFXObj.SetActive(false);//初始关闭动画
		}

		UILabel modelText = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_difficulty", true);
		modelText.gameObject.SetActive(false);

		// Very hard: slot i shows chapter i+200, so slot 3 shows chapter 203.
		if (StateStageSelect.InHardDiff == 2) {
            modelText.text = MLString.mapdifficultyv;
			GameObject chaptersRoot = GenericHelper.FindChildByName(mUIRoot, "ChapterRoot", false);
			for (int i=1;i<=100;i++) {

				GameObject go = GenericHelper.FindChildByName(chaptersRoot, "Chapter_" + i, false);

				int chapterid = i+200;
				
				ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid);

				if(null == go){
					if (chapter != null) {
						Logger.Out(GetType(), LogLevel.WARNING, "Can't find map object Chapter_" + i);
					}
					continue;
				}

				UILabel textName = GenericHelper.FindChildWidgetByName<UILabel>(go, "Name", false);
				textName.text = chapter != null ? chapter.StoryChapter.name() : string.Empty;


				UILabel difilabel = GenericHelper.FindChildWidgetByName<UILabel>(go, "dif", true);
				difilabel.gameObject.SetActive(true);
				difilabel.text = MLString.VeryHardModel1;

				GameObject newBadge = GenericHelper.FindChildByName(go, "ActiveObj", false);

				// A very hard chapter opens only if four things hold: the chapter exists and
				// IsUnlock is true, the last stage of normal chapter i is passed, the last stage
				// of hard chapter i+100 is passed, and, for i above 1, the last stage of very hard
				// chapter i+199 is passed. For slot 3, the stages that end chapters 3, 103 and 202
				// must all be passed.
				bool previousChapterNormalPass = false;

				ChapterInfo previousChapterNormal = GameRuntimeData.StoryInfo.GetChapterInfo(i);
					
				StageInfo laststage1 = chapter == null ? null : GameRuntimeData.StoryInfo.GetStageInfo(previousChapterNormal.EndStageID);

				if (laststage1 != null && laststage1.IsPass) {
					previousChapterNormalPass=true;

				}
				bool previousChapterHardPass = false;
				
				ChapterInfo previousChapterHard = GameRuntimeData.StoryInfo.GetChapterInfo(i+100);
				
				StageInfo laststage2 = chapter == null ? null : GameRuntimeData.StoryInfo.GetStageInfo(previousChapterHard.EndStageID);
				
				if (laststage2 != null && laststage2.IsPass) {
					previousChapterHardPass=true;
					
				}
				// Slot 1 has no previous chapter in this mode, so it starts open.
				bool previousMapOpen = true;
				if(i>1 && chapter != null)
				{
					ChapterInfo previousChapter = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-1);

					StageInfo laststage = GameRuntimeData.StoryInfo.GetStageInfo(previousChapter.EndStageID);

					if (laststage == null || (!laststage.IsPass)) {
						previousMapOpen = false;
					}
				}

                // The lock icon is reset for each slot before the decision, because UpdateUI
                // reruns on every mode switch.
                GameObject lockIcon = GenericHelper.FindChildByName(go, "LockIcon", true);
                lockIcon.SetActive(false);

				if (chapter == null || !chapter.IsUnlock() || !previousChapterNormalPass || !previousChapterHardPass || !previousMapOpen) {
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + (i), OnBtnChapterUnlock, "");
                    lockIcon.SetActive(true);
                }
				else{
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + (i), OnBtnChapter, "");
					
					// Open chapters get a gold gradient on their name.
					textName.gradientTop = new Color(1f, 0.9373f, 0.5647f);
					textName.gradientBottom = new Color(0.8117f, 0.6666f, 0.24f);

                    // For a newly unlocked chapter, the effect is placed at the lock icon's
                    // position and then reparented to the slot, since Unity keeps the world
                    // position when the parent changes. The badge stays hidden behind the lock
                    // icon until UnlockFXDestroy reveals it.
                    if(UserRuntimeData.Share.UnlockChapterID == chapterid)
					{
						Transform thisTransform = mUnlockFXObj.transform;
						thisTransform.parent = lockIcon.transform;
						thisTransform.localPosition = Vector3.zero;
						thisTransform.parent = go.transform;

						newBadge.SetActive (false);
						lockIcon.SetActive (true);

						mUnlockTag = newBadge;
						mLockIconTag = lockIcon;

						// Inside StateLevelSelectScene the animation waits for LoadSceneCallback;
						// anywhere else it starts now.
						if(!(stateParent is StateLevelSelectScene))
						{
							StartCoroutine (UnlockFXDestroy ());
						}
					}
				}
			}
		} else if(StateStageSelect.InHardDiff == 1){
            // Hard: slot i shows chapter i+100.
            modelText.text = MLString.mapdifficultyh;
			GameObject chaptersRoot = GenericHelper.FindChildByName(mUIRoot, "ChapterRoot", false);
			for (int i=1;i<=100;i++) {
				
				GameObject go = GenericHelper.FindChildByName(chaptersRoot, "Chapter_" + i, false);
				
				int chapterid = i+100;
				
				ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid);
				
				if(null == go){
					if (chapter != null) {
						Logger.Out(GetType(), LogLevel.WARNING, "Can't find map object Chapter_" + i);
					}
					continue;
				}
				
				UILabel textName = GenericHelper.FindChildWidgetByName<UILabel>(go, "Name", false);
				textName.text = chapter != null ? chapter.StoryChapter.name() : string.Empty;
				
				
				UILabel difilabel = GenericHelper.FindChildWidgetByName<UILabel>(go, "dif", true);

				difilabel.gameObject.SetActive(true);
				difilabel.text = MLString.HardModel;
				GameObject newBadge = GenericHelper.FindChildByName(go, "ActiveObj", false);
				
				// A hard chapter opens only if it exists and IsUnlock is true, the last stage of
				// normal chapter i is passed, and, for i above 1, the last stage of hard chapter
				// i+99 is passed.
				bool previousChapterNormalPass = false;
				
				ChapterInfo previousChapterNormal = GameRuntimeData.StoryInfo.GetChapterInfo(i);
				
				StageInfo laststage1 = chapter == null ? null : GameRuntimeData.StoryInfo.GetStageInfo(previousChapterNormal.EndStageID);
				
				if (laststage1 != null && laststage1.IsPass) {
					previousChapterNormalPass=true;
					
				}

				bool previousMapOpen = true;
				if(i>1 && chapter != null)
				{
					ChapterInfo previousChapter = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-1);
					
					StageInfo laststage = GameRuntimeData.StoryInfo.GetStageInfo(previousChapter.EndStageID);
					
					if (laststage == null || (!laststage.IsPass)) {
						previousMapOpen = false;
					}
				}

				GameObject lockIcon = GenericHelper.FindChildByName(go, "LockIcon", true);
                lockIcon.SetActive(false);
                if (chapter == null || !chapter.IsUnlock() || !previousChapterNormalPass || !previousMapOpen) {
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + (i), OnBtnChapterUnlock, "");
                    lockIcon.SetActive(true);
				}
				else{
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + (i), OnBtnChapter, "");
					
					textName.gradientTop = new Color(1f, 0.9373f, 0.5647f);
					textName.gradientBottom = new Color(0.8117f, 0.6666f, 0.24f);

					if(UserRuntimeData.Share.UnlockChapterID == chapterid)
					{
						Transform thisTransform = mUnlockFXObj.transform;
						thisTransform.parent = lockIcon.transform;
						thisTransform.localPosition = Vector3.zero;
						thisTransform.parent = go.transform;

						newBadge.SetActive (false);
						lockIcon.SetActive (true);

						mUnlockTag = newBadge;
						mLockIconTag = lockIcon;

						if(!(stateParent is StateLevelSelectScene))
						{
							StartCoroutine (UnlockFXDestroy ());
						}
					}
				}
			}
		} else {
            // Normal: slot i shows chapter i. The gate is IsUnlock plus the player's level
            // reaching the chapter's locklevel, not the end stage of the previous chapter.
            modelText.text = MLString.mapdifficultye;

			//reinitialize this mode also.
			GameObject chaptersRoot = GenericHelper.FindChildByName(mUIRoot, "ChapterRoot", false);
			for (int i=1;i<=100;i++) {
				
				GameObject go = GenericHelper.FindChildByName(chaptersRoot, "Chapter_" + i, false);
				
				ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(i);				
				
				if(null == go){
					if (chapter != null) {
						Logger.Out(GetType(), LogLevel.WARNING, "Can't find map object Chapter_" + i);
					}
					continue;
				}
				
				UILabel textName = GenericHelper.FindChildWidgetByName<UILabel>(go, "Name", false);
				textName.text = chapter != null ? chapter.StoryChapter.name() : string.Empty;

				UILabel difilabel = GenericHelper.FindChildWidgetByName<UILabel>(go, "dif", true);
				
				difilabel.gameObject.SetActive(true);
				difilabel.text = "(" + MLString.TextPutong + ")";
				GameObject newBadge = GenericHelper.FindChildByName(go, "ActiveObj", false);
                GameObject lockIcon = GenericHelper.FindChildByName(go, "LockIcon", true);
                lockIcon.SetActive(false);

				if (chapter == null || !chapter.IsUnlock() || GameRuntimeData.userinfo.level<chapter.StoryChapter.locklevel) {
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + i, OnBtnChapterUnlock, "");
                    lockIcon.SetActive(true);
				}
				else{
					GenericHelper.NGUIOnClickSound(newBadge, "Btn_" + i, OnBtnChapter, "");
					
					textName.gradientTop = new Color(1f, 0.9373f, 0.5647f);
					textName.gradientBottom = new Color(0.8117f, 0.6666f, 0.24f);

                    if(UserRuntimeData.Share.UnlockChapterID == i)
					{
						Transform thisTransform = mUnlockFXObj.transform;
						thisTransform.parent = lockIcon.transform;
						thisTransform.localPosition = Vector3.zero;
						thisTransform.parent = go.transform;

						newBadge.SetActive (false);
						lockIcon.SetActive (true);

						mUnlockTag = newBadge;
						mLockIconTag = lockIcon;

						if(!(stateParent is StateLevelSelectScene))
						{
							StartCoroutine (UnlockFXDestroy ());
						}
					}
					// Starts the chapter-2 guide on slot 2's badge once the given stage is passed.
					if (i == 2)
					{
						StageInfo stageInfo1 = GameRuntimeData.StoryInfo.GetStageInfo(1207);
						if (stageInfo1 != null && stageInfo1.IsPass)
						{
							if (GuideManager.Share.InitData(newBadge.transform, GuideType.Guide_bigmap_clickchap2)) {}
						}
					}
				}
			}

		}

        // Exactly one checkmark shows, on the button of the current mode.
        GameObject badgeObject1 = GenericHelper.FindChildByName(ui.btn_normal.gameObject, "checkmark", true);
        GameObject badgeObject2 = GenericHelper.FindChildByName(ui.btn_hard.gameObject, "checkmark", true);
        GameObject badgeObject3 = GenericHelper.FindChildByName(ui.btn_very_hard.gameObject, "checkmark", true);

		badgeObject1.SetActive(StateStageSelect.InHardDiff == 0);
		badgeObject2.SetActive(StateStageSelect.InHardDiff == 1);
		badgeObject3.SetActive(StateStageSelect.InHardDiff == 2);
	}

	/// <summary>
	/// Builds the prefab UI and wires the back button and the three mode buttons. It then records
	/// the mode at opening for OnBtnClose and fills the map.
	/// </summary>
	void CreateUI()
	{
		CreateUIRoot("ui_new/ui_widget_world_map");

		ui = mUIRoot.GetComponent<ui_widget_world_map>();

        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_normal.gameObject, OnBtnEasy);
        GenericHelper.NGUIOnClickSound(ui.btn_hard.gameObject, OnBtnHard);
        GenericHelper.NGUIOnClickSound(ui.btn_very_hard.gameObject, OnBtnVeryHard);

		lastChapterMode = StateStageSelect.InHardDiff;
		UpdateUI();
	}

	/// <summary>
	/// Starts the pending unlock animation once the scene has loaded; it does nothing if UpdateUI
	/// marked no chapter.
	/// </summary>
	public void LoadSceneCallback()
	{
		if (null != mUnlockTag) {
            StartCoroutine(UnlockFXDestroy());
		}
	}

	/// <summary>
	/// Turns the clicked slot into a chapter id. GetItemIndex reads the slot number from the button
	/// name, then the mode offset is added, so Btn_4 in hard mode gives 104.
	/// </summary>
	void OnBtnChapter(GameObject go)
	{
		isClickStage = true;
		int chapterid = GenericHelper.GetItemIndex (go.name);
		if (StateStageSelect.InHardDiff == 2) {
			chapterid = chapterid + 200;
		} else if (StateStageSelect.InHardDiff == 1) {
			chapterid = chapterid + 100;
		}
		ToStageSelect (chapterid);
	}

	/// <summary>
	/// True while a lock tip is open; it blocks the back key until closePopUp runs as the tip's
	/// close callback.
	/// </summary>
	bool isPopUp = false;

	/// <summary>
	/// Explains why a locked slot cannot open by showing a tip for the first unmet requirement it
	/// finds, then returning.
	/// </summary>
	void OnBtnChapterUnlock(GameObject go)
	{
		isPopUp = true;
		int chapterid = GenericHelper.GetItemIndex (go.name);

		// Very hard checks the previous very hard chapter first (ids above 201), then the hard
		// chapter in the same slot, chapterid-100.
		if (StateStageSelect.InHardDiff == 2) {
			chapterid = chapterid + 200;
			bool previousChapterHardPass = false;
			ChapterInfo previousChapterHard = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-100);
			
			StageInfo laststage2 = GameRuntimeData.StoryInfo.GetStageInfo(previousChapterHard.EndStageID);
			
			if (laststage2 != null && laststage2.IsPass) {
				previousChapterHardPass=true;
				
			}
			
			ChapterInfo previousChapterHardC = null;
			bool previousMapOpenHard = true;
			if(chapterid>201)
			{
				previousChapterHardC = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-1);
				
				StageInfo lastStageHard = GameRuntimeData.StoryInfo.GetStageInfo(previousChapterHardC.EndStageID);
				
				if (lastStageHard == null || (!lastStageHard.IsPass)) {
					previousMapOpenHard = false;
				}
			}


			if(!previousMapOpenHard)
			{
				string district = string.Format(MLString.lockhardchapter3,previousChapterHardC.StoryChapter.name());
				TopbarPanel.PopupTip(string.Empty,district,closePopUp);
				return;
			}

			if (!previousChapterHardPass)
			{
				TopbarPanel.PopupTip (string.Empty, MLString.veryHardNeedPassAllHard,closePopUp);
				return;
			}

		} else if (StateStageSelect.InHardDiff == 1) {
			// Hard checks the normal chapter in the same slot first, then the previous hard
			// chapter (ids above 101).
			chapterid = chapterid + 100;
			bool previousChapterNormalPass = false;
			ChapterInfo previousChapterNormal = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-100);
			
			StageInfo laststage1 = GameRuntimeData.StoryInfo.GetStageInfo(previousChapterNormal.EndStageID);
			
			if (laststage1 != null && laststage1.IsPass) {
				previousChapterNormalPass=true;

			} 

			ChapterInfo previousChapterNormalC = null;
			bool previousMapOpen1 = true;
			if(chapterid>101)
			{
				previousChapterNormalC = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-1);
				
				StageInfo lastStageNormal = GameRuntimeData.StoryInfo.GetStageInfo(previousChapterNormalC.EndStageID);
				
				if (lastStageNormal == null || (!lastStageNormal.IsPass)) {
					previousMapOpen1 = false;
				}
			}

			if(!previousChapterNormalPass)
			{
				string district = string.Format(MLString.locknormalchapter,previousChapterNormal.StoryChapter.name());
				TopbarPanel.PopupTip(string.Empty,district,closePopUp);
				return;
			}

			if (!previousMapOpen1)
			{
				string district = string.Format(MLString.lockhardchapter2,previousChapterNormalC.StoryChapter.name());
				TopbarPanel.PopupTip(string.Empty,district,closePopUp);
				return;
			}
		}else{
			// Normal: the previous chapter's last stage must be passed; if it is, the tip names
			// the level this chapter needs.
			if(chapterid>1)
			{
				bool previousChapterNormalPass = false;
				ChapterInfo previousChapterNormal = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid-1);
				
				StageInfo laststage1 = GameRuntimeData.StoryInfo.GetStageInfo(previousChapterNormal.EndStageID);
				
				if (laststage1 != null && laststage1.IsPass) {
					previousChapterNormalPass=true;
					
				}
				if(!previousChapterNormalPass)
				{
					string district = string.Format(MLString.locknormalchapter,previousChapterNormal.StoryChapter.name());
					TopbarPanel.PopupTip(string.Empty,district,closePopUp);
					return;
				}
			}

			ChapterInfo chapter = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid);

			string clientText = string.Format(MLString.chapterunlock, chapter.StoryChapter.locklevel);
			TopbarPanel.PopupTip(string.Empty,clientText,closePopUp);
		}
	}

	/// <summary>
	/// Undoes a mode switch made without choosing a chapter. If the map opened in normal (0) and
	/// the player switched to hard (1), closing sets InHardDiff back to 0.
	/// </summary>
	void OnBtnClose(GameObject go)
	{
		if (!isClickStage && lastChapterMode != StateStageSelect.InHardDiff) {
			StateStageSelect.InHardDiff = lastChapterMode;
		}
		DestroyMe();
	}

	/// <summary>
	/// Records the chosen chapter in LastSelectChapter and moves to its stages behind the cloud
	/// loading screen.
	/// </summary>
	void ToStageSelect(int chapterId)
	{
		// Already in the level-select scene: choosing the chapter already shown just closes the
		// map, while another chapter reloads the stage view.
		if(stateParent is StateLevelSelectScene)
		{
			if (WidgetStateLevelSelect.LastSelectChapter == chapterId)
            {
                DestroyMe();
            }
            else
            {
                WidgetStateLevelSelect.LastSelectChapter = chapterId;
                LoadingUI_Cloud.Create(
                    () => {
                        StateLevelSelectScene.share.ToSelectStage(true);
						DestroyMe();
                    });
            }
		}
		else
		{
            // From anywhere else, the pending callback runs once and is cleared before the scene
            // switch with the camera.
            WidgetStateLevelSelect.LastSelectChapter = chapterId;
            LoadingUI_Cloud.Create(() =>
		    {
                // 此版本去掉选关界面，跳转主线剧情关卡时会自动进入关卡信息界面
                if (ToStageSelectCallBack != null)
                {
                    ToStageSelectCallBack();
                    ToStageSelectCallBack = null;
                }
                StateManager.share.ToLevelSelectSceneWithCamera();
				DestroyMe();
		    });
		}
	}

    /// <summary>
    /// Static entry for jumping to a chapter without this widget. A null action keeps any callback
    /// already stored, and that callback still runs.
    /// </summary>
    public static void ToStageSelectDirect(int chapterId, System.Action action = null)
    {
        WidgetStateLevelSelect.LastSelectChapter = chapterId;
        if (action != null)
        {
            ToStageSelectCallBack = action;
        }
        LoadingUI_Cloud.Create(
            () => {
                if (ToStageSelectCallBack != null)
                {
                    ToStageSelectCallBack();
                    ToStageSelectCallBack = null;
                }
			    StateManager.share.ToLevelSelectSceneWithCamera();
            });
    }

    /// <summary>
    /// Shows the hidden widget again, replacing the pending callback only when one is given.
    /// </summary>
    public void UpdateInfo(System.Action action = null)
    {
        if (action != null)
            ToStageSelectCallBack = action;
        this.gameObject.SetActive(true);
    }

	/// <summary>
	/// Plays the unlock reveal over 2.6 seconds. UnlockChapterID is cleared first so a rebuild does
	/// not replay it. After 0.5 s the effect appears and the lock icon hides, after 1.1 s more the
	/// badge returns, and 1.0 s later the effect is destroyed.
	/// </summary>
	IEnumerator UnlockFXDestroy()
	{
		UserRuntimeData.Share.UnlockChapterID = 0;
		yield return new WaitForSeconds (0.5f);

		mUnlockFXObj.SetActive (true);
		mLockIconTag.SetActive (false);

		yield return new WaitForSeconds (1.1f);

		if (mUnlockTag != null) {
			mUnlockTag.SetActive (true);
			mUnlockTag = null;
		}

		yield return new WaitForSeconds (1.0f);
		Destroy (mUnlockFXObj);
	}

	/// <summary>
	/// Enters very hard only when its gating stage is passed; reselecting the current mode does
	/// nothing.
	/// </summary>
	void OnBtnVeryHard(GameObject go)
	{
		if(StateStageSelect.InHardDiff == 2){
			return;
		}
		if(!IsHardDiffUnlock(StateStageSelect.unlockveryhardstory_id))
		{
			TopbarPanel.PopupTip(string.Empty,MLString.VeryHardModelneedpass,null);
			return;
		}

		StateStageSelect.InHardDiff = 2;
		RefreshUI ();
	}

	void OnBtnHard(GameObject go)
	{
		if(StateStageSelect.InHardDiff == 1){
			return;
		}
		if(!IsHardDiffUnlock(StateStageSelect.unlockhardstory_id))
		{
			TopbarPanel.PopupTip(string.Empty,MLString.HardModelneedpass35,null);
			return;
		}
		
		StateStageSelect.InHardDiff = 1;
		RefreshUI ();
	}

	/// <summary>
	/// True when the given stage is passed.
	/// </summary>
	bool IsHardDiffUnlock(int storyid)
	{
		StageInfo stage = GameRuntimeData.StoryInfo.GetStageInfo (storyid);
		if (stage.IsPass) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Normal mode has no gate.
	/// </summary>
	void OnBtnEasy(GameObject go)
	{
		if(StateStageSelect.InHardDiff == 0){
			return;
		}
		StateStageSelect.InHardDiff = 0;
		RefreshUI ();
	}

	void RefreshUI()
	{
		UpdateUI();
	}

	public void closePopUp()
	{
		isPopUp = false;
	}

	/// <summary>
	/// The back key acts as the close button unless a tip is showing.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if(!isPopUp)
		OnBtnClose(null);
	}
}
