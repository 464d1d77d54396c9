/*
 * Runs the chapter stage-select screen. OnEnter reuses the stage UI held by the level select view,
 * or creates it, then wires the buttons, builds the star reward widgets and refreshes the chapter
 * labels. It may then open a level select widget to announce a newly unlocked chapter, and it runs
 * the button-reveal and tutorial guide chain before it reopens any stage info popup. OnUpdate
 * ticks the topbar, the hints, the magic box countdown, a pending button-reveal move and a refresh
 * countdown label. The chosen difficulty persists as InHardDiff (0, 1, 2), and the chapter ids in
 * this code carry an offset of 100 for hard and 200 for very hard, which the difficulty buttons
 * rewrite before they reload the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using Card2pb;

/// <summary>
/// Scene state published through the static share when OnEnter runs. Most members dereference ui,
/// which is bound in OnEnter and set to null in OnLeave, so they may only run between those two
/// calls.
/// </summary>
public class StateStageSelect : SceneState
{
	/// <summary>
	/// Slot indices into mBotleftButList. btnmap is the last value, so btnmap + 1 gives the array
	/// length, and UpdateButListPos places the slots left to right in this order.
	/// </summary>
	public enum BotleftButListOrder
	{
		btnhome = 0,
		btntask,
		btnhero,
		btnmap
	}
	
	/// <summary>
	/// These values match the integers stored in InHardDiff and compared against it in the
	/// difficulty handlers: 0 normal, 1 hard, 2 very hard.
	/// </summary>
	public enum HardDiffType
	{
		easy = 0,
		hard,
		veryhard,
	}
	
	/// <summary>
	/// Stage id passed to IsHardDiffUnlock in InitUI and the difficulty button. Guide offers
	/// Guide_tohard on the hard button once this stage is passed.
	/// </summary>
	public static int unlockhardstory_id = 2307;
    /// <summary>
    /// Once this stage is passed, Guide offers Guide_toveryhard on the very hard button.
    /// </summary>
    public static int unlockveryhardstory_id = 23070;
    
    /// <summary>
    /// Static, so it keeps its value when the state is left and entered again.
    /// CreateStageInfoUI_Main sets it, and at the end of OnEnter a true value reopens the stage
    /// info popup for CurrentChuangguanChooseStageInfo.
    /// </summary>
    public static bool isInStageInfo = false;
    /// <summary>
    /// Also makes OnEnter reopen the stage info popup. Guide clears it whenever one of its later
    /// guides starts, and OnEnter runs Guide before it reads this flag, so a started guide keeps
    /// the popup from opening on that entry.
    /// </summary>
    public static bool toNextStage = false;
	
	/// <summary>
	/// Backed by the current user's setting "InHardDiff" with default 0, so the difficulty survives
	/// restarts. Each get reads the setting again, so code that assigns and then reads sees the new
	/// value at once.
	/// </summary>
	public static int InHardDiff
	{
		get
		{
			return UserSetting.getCurUserSetting().GetInt ("InHardDiff", 0);
		}
		set
		{
			UserSetting.getCurUserSetting().SetInt ("InHardDiff", value);
		}
	}
	
	public float GuideNoticeDelayTime = 0.0f;
    
	/// <summary>
	/// Holds the three StageStarReward widgets. InitStarReward fills it, UpdateUI refreshes it,
	/// OnBackKey scans it for open popups and OnLeave clears it.
	/// </summary>
	private List<StageStarReward> mStarReward = new List<StageStarReward> ();
	/// <summary>
	/// The button waiting to slide from its reveal spot to its slot. CheckButtonUnlockGuide1 sets
	/// it along with the target position and delay below. OnUpdate counts the delay down, starts
	/// the move once it drops below zero, and then nulls this field so the move is issued only
	/// once.
	/// </summary>
	private GameObject UnlockButton = null;
	private Vector3 UnlockButton_targetpos = Vector3.zero;
	private float UnlockButton_delay = 0.0f;
	/// <summary>
	/// Clone of the unlock effect template parented to the revealed button. OnButtonUnlockMoveTo
	/// destroys it when the move ends.
	/// </summary>
	private GameObject Unlockfx = null;
	/// <summary>
	/// The four bottom-left buttons indexed by BotleftButListOrder. InitButList fills it, and
	/// OnButtonUnlockMoveTo writes a button back into its slot after a reveal.
	/// </summary>
	private GameObject[] mBotleftButList;
	
	/// <summary>
	/// Chapter id including the difficulty offset: chapter 3 is 3 in normal, 103 in hard and 203 in
	/// very hard, as the difficulty handlers compute it. mChapterInfo is always reloaded to match
	/// whenever the handlers change this id.
	/// </summary>
	private int mChapterID = 0;
	private ChapterInfo mChapterInfo = null;
    
    /// <summary>
    /// Out targets for UnlockHelper.AdventureUnlock in OnEnter. Only the flag is read.
    /// </summary>
    private bool unlock;
    private string dummy;
    /// <summary>
    /// Star totals for mChapterID, filled by GameRuntimeData.GetStarNum in UpdateUI and returned by
    /// GetStarNow.
    /// </summary>
    private int mStarNumAll = 0;
    private int mStarNumNow = 0;
    
    /// <summary>
    /// Passed by ref to GameRuntimeData.CheckValueChanged, so that UpdateHint rebuilds the hints
    /// only when that counter says the data changed.
    /// </summary>
    private int mUpdateCnt = 0;
    
    public bool rewardbox_unlock = false;
    public bool isfirstinbootyrelic = false;
    /// <summary>
    /// True while a popup opened from this screen (world boss warning, stage info, mission, world
    /// map) is up. Each popup's close callback sets it back to false, and OnBackKey ignores the
    /// back key while it is true.
    /// </summary>
    private bool isPopUp = false;
    /// <summary>
    /// Has to run before OnEnter, because InitStarReward, UpdateUI and the unlock checks in OnEnter
    /// dereference mChapterInfo.StoryChapter.
    /// </summary>
    public void SetChapterInfo(int chapterID, ChapterInfo chapterInfo)
    {
        mChapterID = chapterID;
        mChapterInfo = chapterInfo;
    }

    private TopbarPanel m_topbar;
    private WidgetStateTopbar m_widget_topbar;

    public TopbarPanel Topbar { get { return m_topbar; } }

    /// <summary>
    /// Reuses the topbar widget the level select view already holds, or creates one under mUIRoot
    /// when the view has none. It then attaches a TopbarPanel and moves that panel's "pos" child to
    /// a fixed local position if the child exists.
    /// </summary>
    void CreateTopBar()
    {
        LevelSelectView lsv = StateLevelSelectScene.share.GetView();
        if (lsv.Topbar)
            m_widget_topbar = lsv.Topbar;
        else
        {
            m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot);
        }

        m_topbar = TopbarPanel.Attach(mUIRoot);
        GameObject pos = GenericHelper.FindChildByName(m_topbar.gameObject, "pos", true);
        if (pos != null)
        {
            pos.transform.localPosition = new Vector3(-285, -30, 0);
        }
    }

    /// <summary>
    /// Called every frame from OnUpdate. It does nothing until CreateTopBar has set both
    /// references, and nothing after OnLeave has nulled them.
    /// </summary>
    public void UpdateTopBar()
    {
        if (m_topbar != null && m_widget_topbar != null)
        {
            m_topbar.UpdateTopbar();
        }
    }

    /// <summary>
    /// Shows msg in the tip label and arms the countdown that UpdateTip uses to hide the label
    /// again.
    /// </summary>
    public void ShowAutoHideTip(string msg, Vector3 pos, float staytime)
    {
        ui.label_tip.gameObject.SetActive(true);
        ui.label_tip.text = msg;
        tipstaytime = staytime;
    }

    private float tipstaytime = 0.0f;
    /// <summary>
    /// Subtracts frame time while the countdown is positive and hides the label on the frame it
    /// reaches zero or below. A staytime of zero or less never starts the countdown, so the label
    /// stays visible.
    /// </summary>
    void UpdateTip()
    {
        if (tipstaytime > 0.0f)
        {
            tipstaytime -= Time.deltaTime;
            if (tipstaytime <= 0.0f)
            {
                ui.label_tip.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Component on uiroot that exposes this screen's widgets. It is set in OnEnter or CreateUI and
    /// nulled in OnLeave.
    /// </summary>
    protected ui_scene_stage_select ui;
    /// <summary>
    /// Order matters here. SetRelative binds home, task, hero and map and may hide the hero button
    /// by level. InitButList runs after it and sets the final visibility of all four bottom-left
    /// buttons from UnlockHelper, overriding that level check.
    /// </summary>
    void InitUI()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
        StateManager.share.ShowChatNotice();
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnChat);
		
		GenericHelper.NGUIOnClickSound(ui.btn_normal.gameObject, OnBtnChooseEasyDiff);
		GenericHelper.NGUIOnClickSound(ui.btn_hard.gameObject, OnBtnChooseHardDiff);
		GenericHelper.NGUIOnClickSound(ui.btn_very_hard.gameObject, OnBtnVeryHard);
		
		// Each lock sprite is visible while UnlockHelper reports its difficulty as locked. The
		// button handlers show the unlock message instead of switching.
		ui.sprite_hard_lock.gameObject.SetActive(!IsHardDiffUnlock(unlockhardstory_id));
		ui.sprite_veryhard_lock.gameObject.SetActive(!IsVeryHardUnlock());
        ui.obj_hint_chattip.SetActive(false);
        CreateTopBar();
        SetRelative();
        InitButList();
        // The mask and the effect template start hidden. CheckButtonUnlockGuide1 shows the mask
        // and clones the template during a reveal, and OnButtonUnlockMoveTo hides the mask again.
        ui.pgo_mask.SetActive(false);
		ui.pgo_unlock_fx.SetActive(false);
    }

    public void ShowReward(bool enable)
    {
        ui.obj_starreward.SetActive(enable);
    }

    /// <summary>
    /// Clears the list first so that entering again does not add duplicates. StageStarReward.Length
    /// is a static shared by all reward widgets and is set to the slider background width when that
    /// background is a UIBasicSprite. The three widgets are then bound in order with the chapter's
    /// starnum1, starnum2 and starnum3 thresholds.
    /// </summary>
    void InitStarReward()
    {
        ShowReward(true);
        mStarReward.Clear();

        UIBasicSprite progressBg = ui.slider_star.backgroundWidget as UIBasicSprite;
        if (progressBg != null)
        {
            StageStarReward.Length = progressBg.width;
        }

        StageStarReward reward = StageStarReward.Get(this.ui.widget_starrewarditem_1);
        reward.Init(1, mChapterInfo.StoryChapter.starnum1);
        mStarReward.Add(reward);

        reward = StageStarReward.Get(this.ui.widget_starrewarditem_2);
        reward.Init(2, mChapterInfo.StoryChapter.starnum2);
        mStarReward.Add(reward);

        reward = StageStarReward.Get(this.ui.widget_starrewarditem_3);
        reward.Init(3, mChapterInfo.StoryChapter.starnum3);
        mStarReward.Add(reward);
    }

    public override void OnEnter()
    {
        // Published first, so that widgets created later in this method, such as the world boss
        // warning that is passed StateStageSelect.share, already see this instance.
        StateStageSelect.mShare = this;

        // When the level select view still holds the stage UI, it is reactivated and reused.
        // Otherwise CreateUI loads the prefab. Either way ui is bound before InitUI.
        LevelSelectView lsv = StateLevelSelectScene.share.GetView();
        if (lsv.StageUI)
        {
            uiroot = lsv.StageUI;
            uiroot.SetActive(true);
            ui = uiroot.GetComponent<ui_scene_stage_select>();
        }
        else
            CreateUI();

        InitUI();
        InitStarReward();
        UpdateUI();
        
        // For UnlockChapterID 1 to 5, the level select widget opens and plays its scene-load
        // callback only when certain conditions hold. The chapter after the current one must
        // exist, its id must be below 100, and the player level must reach its locklevel. For id
        // 2, it also waits until the Guide_unlock_btnmap group is finished.
        if (UserRuntimeData.Share.UnlockChapterID > 0 && UserRuntimeData.Share.UnlockChapterID < 6)
		{
			bool unlockundow = true;
	        if (UserRuntimeData.Share.UnlockChapterID == 2 )
	        {
	            if (GuideManager.Share.IsGroupFinish(GuideType.Guide_unlock_btnmap) == false)
	            {
	                unlockundow = false;
	            }
	        }
	
	        if (unlockundow)
	        {
	            // The next chapter is the current chapter id plus one. In normal mode chapter 3
	            // looks up chapter 4.
	            ChapterInfo chpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(mChapterInfo.StoryChapter.id + 1);
	            if (chpaterinfo != null && GameRuntimeData.userinfo.level >= chpaterinfo.StoryChapter.locklevel)
	            {
                    if (chpaterinfo.StoryChapter.id < 100)
                    {
                        WidgetStateLevelSelect w = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root, true);
                        w.UpdateInfo(null);
                        w.LoadSceneCallback();
                    }
	            }
	        }
		}
		// The checkmarks on the difficulty buttons follow the stored difficulty. In normal mode
		// (0) this method leaves them untouched.
		if (InHardDiff == 2)
		{
			GameObject checkmarkgo = GenericHelper.FindChildByName (ui.btn_very_hard.gameObject, "checkmark", true);
			checkmarkgo.SetActive (true);
			GameObject checkmarkgo1 = GenericHelper.FindChildByName (ui.btn_normal.gameObject, "checkmark", true);
			checkmarkgo1.SetActive (false);
			GameObject checkmarkgo2 = GenericHelper.FindChildByName (ui.btn_hard.gameObject, "checkmark", true);
			checkmarkgo2.SetActive (false);
			
			// For UnlockChapterID 201 to 205, the level select widget opens only when three end
			// stages are passed: chapter id − 200, chapter id − 100 and, above 201, chapter id −
			// 1. For example, 203 checks the end stages of chapters 3, 103 and 202, while 201
			// checks only 1 and 101.
			if (UserRuntimeData.Share.UnlockChapterID > 200 && UserRuntimeData.Share.UnlockChapterID < 206)
			{
				bool preveryhardunlock = false;
				bool currveryhardunlock = false;
				ChapterInfo prechpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(UserRuntimeData.Share.UnlockChapterID - 200);
				StageInfo prestageinfo = GameRuntimeData.StoryInfo.GetStageInfo(prechpaterinfo.EndStageID);
				if (prestageinfo != null && prestageinfo.IsPass == true)
				{
					preveryhardunlock = true;
				}
				ChapterInfo currchpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(UserRuntimeData.Share.UnlockChapterID - 100);
				StageInfo currstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(currchpaterinfo.EndStageID);
				if (currstageinfo != null && currstageinfo.IsPass == true)
				{
					currveryhardunlock = true;
				}
				ChapterInfo prehardchpaterinfo = null;
				bool prehardispass = true;
				if (UserRuntimeData.Share.UnlockChapterID > 201)
				{
					prehardchpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(UserRuntimeData.Share.UnlockChapterID - 1);
					StageInfo prehardstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(prehardchpaterinfo.EndStageID);
					if (prehardstageinfo == null || prehardstageinfo.IsPass == false)
					{
						prehardispass = false;
					}
				}
				
				if (preveryhardunlock)
				{
					if (currveryhardunlock)
					{
						if (prehardispass)
						{
							WidgetStateLevelSelect w = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root, true);
			                w.UpdateInfo(null);
			                w.LoadSceneCallback();
						}
					}
				}
			}
		}
		else if (InHardDiff == 1)
		{
			GameObject checkmarkgo = GenericHelper.FindChildByName (ui.btn_hard.gameObject, "checkmark", true);
			checkmarkgo.SetActive (true);
			GameObject checkmarkgo1 = GenericHelper.FindChildByName (ui.btn_normal.gameObject, "checkmark", true);
			checkmarkgo1.SetActive (false);
			GameObject checkmarkgo2 = GenericHelper.FindChildByName (ui.btn_very_hard.gameObject, "checkmark", true);
			checkmarkgo2.SetActive (false);
			
			// For UnlockChapterID 101 to 105, the widget opens when the end stage of chapter id −
			// 100 is passed and, above 101, that of chapter id − 1. For example, 102 checks
			// chapters 2 and 101.
			if (UserRuntimeData.Share.UnlockChapterID > 100 && UserRuntimeData.Share.UnlockChapterID < 106)
			{
				bool prehardunlock = false;
				ChapterInfo prechpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(UserRuntimeData.Share.UnlockChapterID - 100);
				StageInfo prestageinfo = GameRuntimeData.StoryInfo.GetStageInfo(prechpaterinfo.EndStageID);
				if (prestageinfo != null && prestageinfo.IsPass == true)
				{
					prehardunlock = true;
				}
				ChapterInfo prenormalchpaterinfo = null;
				bool prenormalispass = true;
				if (UserRuntimeData.Share.UnlockChapterID > 101)
				{
					prenormalchpaterinfo = GameRuntimeData.StoryInfo.GetChapterInfo(UserRuntimeData.Share.UnlockChapterID - 1);
					StageInfo prenormalstageinfo = GameRuntimeData.StoryInfo.GetStageInfo(prenormalchpaterinfo.EndStageID);
					if (prenormalstageinfo == null || prenormalstageinfo.IsPass == false)
					{
						prenormalispass = false;
					}
				}
				
				if (prehardunlock)
				{
					if (prenormalispass)
					{
						WidgetStateLevelSelect w = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root, true);
		                w.UpdateInfo(null);
		                w.LoadSceneCallback();
					}
				}
			}
		}
		
		// CheckButtonUnlockGuide tries the bottom-left button reveals first and falls through to
		// Guide only when none of them starts.
		CheckButtonUnlockGuide();
		
		// Only when a widget from an earlier CreateStageInfoUI_Main still has a uiroot is it shown
		// again and its guide step resumed.
		if(mWidgetStageInfo != null && mWidgetStageInfo.uiroot != null)
		{
			mWidgetStageInfo.uiroot.SetActive(true);
			mWidgetStageInfo.Guide();
		}
		
		// The world boss warning pops up only while no guide is running. isPopUp stays true until
		// the warning's close callback clears it.
		if(GameRuntimeData.userinfo.is_worldboss == 1 && !GuideManager.Share.IsGuiding)
		{
			isPopUp = true;
        	WidgetStateWorldBossWarning.Create(StateStageSelect.share, StateManager.share.ngui_2d_root, false, null, delegate(int n) 
			{
				isPopUp = false;
			});
		}

        // The world boss notice request is sent only when the world boss adventure is unlocked.
        // The unlock message goes into dummy and is not used.
        UnlockHelper.AdventureUnlock(AdventureType.AdvWorldBoss, out unlock, out dummy);
        if (unlock)
        {
            ShowWorldBossNotice();
        }

        // Sets the battle type that battles started from this screen run under.
        BattleStatus.battleType = BattleType.ChuangGuan;

        // Both flags reopen the stage info popup for the stage chosen last. CreateStageInfoUI_Main
        // sets isInStageInfo back to true each time, so it stays set across entries.
        if (isInStageInfo)
        {
            CreateStageInfoUI_Main(GameRuntimeData.CurrentChuangguanChooseStageInfo);
        }
        else if (toNextStage)
        {
            CreateStageInfoUI_Main(GameRuntimeData.CurrentChuangguanChooseStageInfo);
        }
    }
	
	/// <summary>
	/// Created on the first OnBtnHome and reused afterwards. Its body is empty, so the fight point
	/// response is not read here.
	/// </summary>
	private Action<Card2pb.PublicResponse> getFightPointCallback = null;
    /// <summary>
    /// Ticks the nested current state when there is one, then the topbar, the hints, the magic box
    /// countdown (only while showmboxid is positive), the find-box ticker, the pending reveal move,
    /// and finally the refresh countdown label.
    /// </summary>
    public override void OnUpdate()
    {
        if (current != null)
            current.OnUpdate();
		
		UpdateTopBar();
		UpdateHint();
        if (showmboxid > 0)
            UpdateMagicBox();
        UpdateFindBoxPanel();

        if (UnlockButton != null)
        {
            UnlockButton_delay -= Time.deltaTime;
            if (UnlockButton_delay < 0.0f)
            {
                // Starts a 0.7 second linear local move to the slot position. When it finishes,
                // iTween calls OnButtonUnlockMoveTo on this gameObject with the button as its
                // parameter.
                ButtonMoveTo(UnlockButton, UnlockButton_targetpos, 0.7f, "OnButtonUnlockMoveTo", this.gameObject, UnlockButton);
                UnlockButton = null;
                UnlockButton_delay = 0.0f;
            }
        }

        InitTime();
    }
	
	void GotoWorldBoss()
	{
		StateLevelSelectScene.share.ToWorldBoss();
	}
	/// <summary>
	/// Requests the friends' world bosses. With at least one entry, it shows the notice with the
	/// boss enemy icon of the first entry and the number of entries, and wires the go button to
	/// ToWorldBoss; with none it hides the notice. ui is checked inside the callback so nothing is
	/// touched after OnLeave has set it to null.
	/// </summary>
	public void ShowWorldBossNotice()
	{
		WWWRequestHelper.SendRequest2<GetFriendWorldBossResponse>(WWWURL.GetFriendWorldBoss, delegate(GetFriendWorldBossResponse response) 
		{
			if(response == null) return;
			if(response.friendworldboss != null && response.friendworldboss.Count > 0)
			{
				if(ui != null)
				{
					WorldBossInfo wbinfo = response.friendworldboss[0];
					
					StoryEnemy pinfo = new StoryEnemy();
					WorldBoss WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss (wbinfo.id);
					if (WorldBossCurrentBoss == null)
                        return;

                    // Collects every story enemy of the boss's story. In the loop below, the last
                    // one whose enemy has is_boss == 1 wins. If none is a boss, em stays the
                    // freshly constructed Enemy and its image is loaded as is.
                    List<StoryEnemy> lse = GameInfoDatabase.info_story.storyEnemy.FindAll(delegate(StoryEnemy x)
                    {
                        return x.story_id == WorldBossCurrentBoss.story_id;
                    });

					if(lse == null || lse.Count== 0)
						return;
					Enemy em = new Enemy ();
					
					foreach (StoryEnemy se in lse) 
					{
						Enemy tempEM = GameInfoDatabase.FindEnemy (se.enemy_id);
						if (tempEM.is_boss == 1) 
						{
							pinfo = se;
							em = tempEM;
						}
					}

                    ui.pgo_worldboss.SetActive(true);
                    ui.texture_currentboss_icon.mainTexture = ResManager.LoadTexture(em.image);
					ui.label_worldbossnum.text  = response.friendworldboss.Count.ToString();
					GenericHelper.NGUIOnClickSound (ui.btn_gotoworldboss.gameObject, delegate(GameObject go) 
					{ 
						GotoWorldBoss(); 
					});
				}
			}
			else if (ui != null)
			{
                ui.pgo_worldboss.SetActive(false);
			}
		});
	}

    /// <summary>
    /// Tears down what OnEnter built: both topbars, the stage info widget and the star reward list.
    /// It also zeroes showmboxid, which stops UpdateMagicBox and makes getMboxCallback ignore late
    /// responses, and it drops ui, so handlers that read ui must not run until the next OnEnter.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        if (m_widget_topbar != null)
        {
            m_widget_topbar.DestroyMe();
            m_widget_topbar = null;
        }
        if (m_topbar != null)
        {
            m_topbar.DestroyMe();
            m_topbar = null;
        }

        if (mWidgetStageInfo != null && mWidgetStageInfo.uiroot != null)
        {
            mWidgetStageInfo.uiroot.SetActive(false);
            mWidgetStageInfo.DestroyMe();
        }

        mStarReward.Clear();
        showmboxid = 0;
        
        UnlockButton = null;
        mBotleftButList = null;
        ui = null;
    }
	
	private WidgetStateStageInfo mWidgetStageInfo = null;
	
	/// <summary>
	/// Opens the main stage info popup. Its confirm action goes to battle preparation and its close
	/// callback clears isPopUp. The stage is stored in CurrentChuangguanChooseStageInfo so that
	/// OnEnter can reopen the same stage later, and the widget is kept in mWidgetStageInfo for
	/// OnEnter, OnLeave and Guide.
	/// </summary>
	public WidgetStateStageInfo CreateStageInfoUI_Main(StageInfo stageInfo)
	{
        isPopUp = true;
        isInStageInfo = true;

        mWidgetStageInfo = WidgetStateStageInfo_Main.Create(StateManager.share.ngui_2d_root, delegate() { StateLevelSelectScene.share.ToBattlePerpare(); },
            null, null, delegate(int i) 
            {
                isPopUp = false;
            });

        GameRuntimeData.CurrentChuangguanChooseStageInfo = stageInfo;
        mWidgetStageInfo.UpdateInfo(stageInfo);
        mWidgetStageInfo.from = BattleFromType.ChuangGuan;

        return mWidgetStageInfo;
    }
    
    /// <summary>
    /// Records in BattleStatus.newunlockstarstageid the first stage of the chapter whose lockstars
    /// threshold lies above stars − pre_stars and at or below stars, or 0 when there is none. For
    /// example, with 10 chapter stars and a previous score of 2, the offset is 8: a stage with
    /// lockstars 9 is recorded, while 8 and 11 are not. CheckMagicBox stays silent while this id is
    /// positive.
    /// </summary>
    public void CheckStageUnlockstars(StageInfo si)
    {
        BattleStatus.newunlockstarstageid = 0;
        
        int stars = 0;
        if (si.ChapterInfo != null)
        {
            si.ChapterInfo.CheckStars();
            stars = si.ChapterInfo.GetStarNow();
        }
        // A stage not yet passed counts its previous score as 0, so the whole current star count
        // is the offset.
        int pre_stars = si.IsPass ? si.UserStory.score : 0;
        
        int offset = stars - pre_stars;
        
        StoryStage[] ss = GameInfoDatabase.FindStoriesWithChapterId(si.ChapterInfo.StoryChapter.id);
        
        foreach (StoryStage s in ss)
        {
            if (offset < s.lockstars && stars >= s.lockstars)
            {
                BattleStatus.newunlockstarstageid = s.id;
                break;
            }
        }
    }
    
    /// <summary>
    /// The value from the last UpdateUI, or 0 before the first one.
    /// </summary>
    public int GetStarNow()
    {   
        return mStarNumNow;
    }
    
    /// <summary>
    /// The label caps number at total, so 17 of 15 shows "15/15", but the slider value is the plain
    /// ratio. A total of 0 makes the float division give NaN or infinity.
    /// </summary>
    public void UpdateStars(int number, int total)
    {
        ui.slider_star.value = (float)number / (float)total;
        ui.label_starnum.text = Mathf.Min(number, total) + "/" + total;
    }

    /// <summary>
    /// Sets the title, reloads the star counts for mChapterID, and pushes them into the slider and
    /// into each reward widget. It needs both ui and the widgets from InitStarReward.
    /// </summary>
    public void UpdateUI()
    {
        ui.label_title.text = string.Format("{0}",mChapterInfo.StoryChapter.name());
        GameRuntimeData.GetStarNum(mChapterID, out mStarNumNow, out mStarNumAll);
        ShowReward(true);
        UpdateStars(mStarNumNow, mStarNumAll);

        foreach (StageStarReward reward in mStarReward) {
            reward.UpdateInfo(mChapterID, mStarNumNow, mStarNumAll);
        }
    }

    /// <summary>
    /// Shows a tip and stays on this screen when UnlockHelper.BackUnlock() is false. Otherwise it
    /// goes to the main menu with true. OnBackKey calls it with a null go.
    /// </summary>
    void OnBtnBack(GameObject go)
    {
        if (UnlockHelper.BackUnlock() == false)
        {
            MessageBoxMgr.instance.PopTip("", MLString.Text00133);
            return;
        }
        StateLevelSelectScene.share.ToMainMenu(true);
    }

    /// <summary>
    /// Always sends the fight point request, even when leaving is then refused. The BackUnlock gate
    /// is skipped while Guide_drawcard_back2main is the current guide, so that guide's step on the
    /// home button can go on to the main menu.
    /// </summary>
    public void OnBtnHome(GameObject go)
    {
		if(getFightPointCallback == null)
		{
			getFightPointCallback = delegate(Card2pb.PublicResponse response) {};
		}
        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.GetFightPoint, getFightPointCallback, true, true, 100f);
		
		if(GuideManager.Share.IsCurrentGuide(GuideType.Guide_drawcard_back2main) == false)
        {
            if (UnlockHelper.BackUnlock() == false)
            {
                MessageBoxMgr.instance.PopTip("", MLString.Text00133);
                return;
            }
        }
		
		StateLevelSelectScene.share.ToMainMenu(false);
    }
    
    /// <summary>
    /// Fills each slot by enum order, hides all four buttons, shows each one whose UnlockHelper
    /// check passes, and then positions them.
    /// </summary>
    private void InitButList()
    {
        mBotleftButList = new GameObject[(int)BotleftButListOrder.btnmap+1];
        mBotleftButList[(int)BotleftButListOrder.btnhome] = ui.btn_home.gameObject;
        mBotleftButList[(int)BotleftButListOrder.btntask] = ui.btn_task.gameObject;
        mBotleftButList[(int)BotleftButListOrder.btnhero] = ui.btn_hero.gameObject;
        mBotleftButList[(int)BotleftButListOrder.btnmap] = ui.btn_map.gameObject;
		
		foreach (GameObject butgo in mBotleftButList)
        {
            butgo.SetActive(false);
        }
        if(UnlockHelper.StageSelectBtnheroUnlock() == false)
        {
			ui.btn_hero.gameObject.SetActive(false);
        } else {
			ui.btn_hero.gameObject.SetActive(true);
        }
        
        if(UnlockHelper.StageSelectBtntaskUnlock() == false)
        {
			ui.btn_task.gameObject.SetActive(false);
        } else {
			ui.btn_task.gameObject.SetActive(true);
		}
        
        if(UnlockHelper.StageSelectBtnhomeUnlock() == false)
        {
			ui.btn_home.gameObject.SetActive(false);
        } else {
			ui.btn_home.gameObject.SetActive(true);
		}
        
        if(UnlockHelper.StageSelectBtnmapUnlock() == false)
        {
			ui.btn_map.gameObject.SetActive(false);
        } else {
			ui.btn_map.gameObject.SetActive(true);
		}

        UpdateButListPos();
    }
    
    /// <summary>
    /// Places slot i at x = 56 + 100 × i and y 58.7, hidden or not. Slot 0 sits at 56 and slot 3 at
    /// 356, so a button's place depends only on its slot, not on which others are visible.
    /// </summary>
    private void UpdateButListPos()
    {
        var index = 0;
        for (int i = 0; i < mBotleftButList.Length; i++)
        {
            Vector3 vectr3Pos = new Vector3(56 + index * 100, 58.7f, 0.0f);
            mBotleftButList[i].transform.localPosition = vectr3Pos;
            index += 1;
        }
    }
    
    /// <summary>
    /// Tries hero, task, home and map in that order. The first reveal that starts ends this call,
    /// and Guide runs only when none starts. OnButtonUnlockMoveTo calls back here after each move,
    /// so several pending reveals play one after another before the tutorial chain.
    /// </summary>
    public void CheckButtonUnlockGuide()
    {
        if (UnlockHelper.StageSelectBtnheroAllowUnlock())
        {
            if (CheckButtonUnlockGuide1(mBotleftButList, ui.btn_hero.gameObject, GuideType.Guide_unlock_btnhero, (int)BotleftButListOrder.btnhero))
            {
                return;
            }
        }
        if (UnlockHelper.StageSelectBtntaskAllowUnlock())
        {
            if (CheckButtonUnlockGuide1(mBotleftButList, ui.btn_task.gameObject, GuideType.Guide_unlock_btndailyquest, (int)BotleftButListOrder.btntask))
            {
                return;
            }
        }
        if (UnlockHelper.StageSelectBtnhomeAllowUnlock())
        {
            if (CheckButtonUnlockGuide1(mBotleftButList, ui.btn_home.gameObject, GuideType.Guide_unlock_btnhome, (int)BotleftButListOrder.btnhome))
            {
                return;
            }
        }
        if (UnlockHelper.StageSelectBtnmapAllowUnlock())
        {
            if (CheckButtonUnlockGuide1(mBotleftButList, ui.btn_map.gameObject, GuideType.Guide_unlock_btnmap, (int)BotleftButListOrder.btnmap))
            {
                return;
            }
        }

        Guide();
    }
    
    /// <summary>
    /// Starts a reveal when type is already the current guide or InitData accepts it, and returns
    /// true. It returns false for a null button or when the guide does not start. The button is
    /// shown, moved to a fixed spot, queued to slide back after 2 seconds, given a clone of the
    /// unlock effect, and the mask is shown.
    /// </summary>
    private bool CheckButtonUnlockGuide1(GameObject[] butlist, GameObject go, GuideType type, int index)
    {
        if (go == null)
            return false;
        GuideType currType = GuideManager.Share.GetCurrentGuide();
        
        if (currType == type || GuideManager.Share.InitData(go.transform, type) == true)
        {
            // Read before the button is moved: callers pass the same object that sits in
            // butlist[index], so reading afterwards would give the reveal spot instead of the
            // slot.
            Vector3 targetpos = butlist[index].transform.localPosition;

			go.SetActive(true);
			if(butlist == mBotleftButList){
				go.transform.localPosition = new Vector3(566.7f, 322.29f, 0.0f);
			}
			
            UnlockButton = go;
			UnlockButton_targetpos = targetpos;
            UnlockButton_delay = 2.0f;

			
			Unlockfx = NGUITools.AddChild(UnlockButton, ui.pgo_unlock_fx);
			Unlockfx.SetActive(true);
			
            ui.pgo_mask.SetActive(true);
            return true;
        }
        return false;
    }
    
    private Vector3 CalcTargetPos(GameObject[] butlist, int index)
    {
        Vector3 targetpos = Vector3.zero;

        var myindex = 0;
        for (int i = 0; i < index; i++)
        {
            if (butlist[i] != null)
                myindex += 1;
        }
        
        if (butlist == mBotleftButList)
        {
            targetpos = new Vector3(55 + myindex * 105, 58.7f,0.0f);
        }

        return targetpos;
    }
    
    /// <summary>
    /// An iTween linear move in local space lasting time seconds. When it completes, iTween sends
    /// the method named callbackfunc to callbackobj with callbackpar.
    /// </summary>
    public void ButtonMoveTo(GameObject go, Vector3 targetpos, float time, string callbackfunc, GameObject callbackobj, UnityEngine.Object callbackpar)
    {
        iTween.MoveTo(go, iTween.Hash("position", targetpos, "time", time, "EaseType", iTween.EaseType.linear, "islocal", true, "oncomplete", callbackfunc, "oncompletetarget", callbackobj, "oncompleteparams", callbackpar));
    }
    
    /// <summary>
    /// iTween reaches this method through the name string in OnUpdate, so renaming it breaks the
    /// reveal. It hides the mask, destroys the effect, finishes the guide group that belongs to the
    /// moved button, stores the button back in its slot, lays the slots out again, and calls
    /// CheckButtonUnlockGuide to run the next reveal or the tutorial chain.
    /// </summary>
    public void OnButtonUnlockMoveTo(UnityEngine.Object obj)
    {
        var go = (GameObject)obj;
        
        ui.pgo_mask.SetActive(false);
		
		if(Unlockfx != null){
			DestroyObject(Unlockfx);
			Unlockfx = null;
		}
		
        if (go == ui.btn_task.gameObject)
        {
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_unlock_btndailyquest);
            mBotleftButList[(int)BotleftButListOrder.btntask] = ui.btn_task.gameObject;
        } else if(go == ui.btn_hero.gameObject) {
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_unlock_btnhero);
            mBotleftButList[(int)BotleftButListOrder.btnhero] = ui.btn_hero.gameObject;
        } else if(go == ui.btn_home.gameObject) {
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_unlock_btnhome);
            mBotleftButList[(int)BotleftButListOrder.btnhome] = ui.btn_home.gameObject;
        } else if(go == ui.btn_map.gameObject) {
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_unlock_btnmap);
            mBotleftButList[(int)BotleftButListOrder.btnmap] = ui.btn_map.gameObject;
        }

        UpdateButListPos();

        CheckButtonUnlockGuide();
    }
    
    /// <summary>
    /// A priority chain of tutorial steps. Each block checks a stage's pass state or an unlock, and
    /// either marks its guide group finished or tries to start it with InitData. Every block that
    /// starts its guide returns, so the blocks after it do not run. Blocks that point at a stage
    /// hand the indicator and mask to SetFallowObj with that stage id. Nothing happens when uiroot
    /// is null.
    /// </summary>
    public void Guide()
    {
        if (uiroot == null)
            return; 
        
        // Both paths of the else branch return, so until stage 1101 is passed, no block below it
        // ever runs. Before retrying, group 63 is removed from the save.
        StageInfo si = GameRuntimeData.StoryInfo.GetStageInfo(1101);
        
        if (si != null && si.IsPass != false)
        {
            GuideManager.Share.FinishGroup(GuideType.Guide_1stChuangGuan_ClickStage1);
        }
        else
        {
            GuideManager.Share.RemoveGroupFromSave(63);
            if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_1stChuangGuan_ClickStage1))
            {
                GuideManager.Share.InsertGuideGroup(GuideType.GuideData_Stage1_1_Data);
                GameObject indicator = GuideManager.Share.GetIndicator();
                GameObject maskobj = GuideManager.Share.GetMaskObj();
                StateLevelSelectScene.share.SetFallowObj(indicator, maskobj, 1101);
                return;
            }
            return;
        }
        
        //teach ChuangGuan
        StageInfo si1121 = GameRuntimeData.StoryInfo.GetStageInfo(1121);
        if (si1121 != null && si1121.IsPass != false)
        {
            StageInfo si1102 = GameRuntimeData.StoryInfo.GetStageInfo(1102);
            if (si1102 != null && si1102.IsPass != false)
            {
                GuideManager.Share.FinishGroup(GuideType.Guide_drawcard_back2main);
            }
            else if (true == GameRuntimeData.CanGuideDrawCardForSecondTime() && GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_drawcard_back2main))
            {
                return;
            }
            
            if (GuideManager.Share.IsGroupFinish(GuideType.Guide_2ndChuangGuan_ClickPassing1) == false)
            {
                GuideManager.Share.FinishGuideGroup(GuideType.Guide_2ndChuangGuan_ClickPassing1);
            }
        }
        else
        {
            GuideManager.Share.RemoveGroupFromSave(22);
            if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2ndChuangGuan_ClickPassing1))
            {
                GameObject indicator21 = GuideManager.Share.GetIndicator();
                GameObject maskobj21 = GuideManager.Share.GetMaskObj();
                StateLevelSelectScene.share.SetFallowObj(indicator21, maskobj21, 1121);
                return;
            }
        }
        
        // Reads stage 1102, as does the block after it. Unpassed, with no current guide, the Go
        // and Go_Menu steps are started and finished at once. A current group-65 guide (current id
        // / 100 == 65, e.g. 6512) gets the same after a rollback, unless it is changeline_ok or
        // CheckGuide says ClickStage2 is already reached. Then ClickStage2 is tried on stage 1102.
        StageInfo si1022 = GameRuntimeData.StoryInfo.GetStageInfo(1102);
        if (si1022 != null && si1022.IsPass != false)
        {
            GuideManager.Share.FinishGroup(GuideType.Guide_2thChuangGuan_Go);
        }
        else
        {
            var currguide = GuideManager.Share.GetCurrentGuide();
            if (currguide == 0)
            {
                GuideManager.Share.RemoveGroupFromSave(65);
                GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2thChuangGuan_Go);
                GuideManager.Share.FinishCurrentGuide();
                GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2thChuangGuan_Go_Menu);
                GuideManager.Share.FinishCurrentGuide();
            }
            else if ((int)currguide / 100 == 65)//选择难度，才能保存Guide_Stage1_2_Data
            {
                if (currguide != GuideType.Guide_2thChuangguan_changeline_ok && false == GuideManager.Share.CheckGuide(GuideType.Guide_2ndChuangGuan_ClickStage2)) //防止没有通过stage3，第二次进入
                {
                    GuideManager.Share.RollbackGuide();
                    GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2thChuangGuan_Go);
                    GuideManager.Share.FinishCurrentGuide();
                    GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2thChuangGuan_Go_Menu);
                    GuideManager.Share.FinishCurrentGuide();
                }
            }
            
            if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_2ndChuangGuan_ClickStage2))
            {
                GuideManager.Share.InsertGuideGroup(GuideType.GuideData_Stage1_2_Data);
                GameObject indicator2 = GuideManager.Share.GetIndicator();
                GameObject maskobj2 = GuideManager.Share.GetMaskObj();
                StateLevelSelectScene.share.SetFallowObj(indicator2, maskobj2, 1102);
                return;
            }
        }
        
        // With stage 1102 passed and stage 1122 also passed, ClickPassing2 is marked done.
        // Otherwise a finished group 50 is removed from the save, or a current group-50 guide not
        // yet at ClickPassing2 is rolled back. Then Guide_Mission_Click is tried on a visible task
        // button, and when that does not start, ClickPassing2 is tried on stage 1122.
        StageInfo si1104 = GameRuntimeData.StoryInfo.GetStageInfo(1102);
        if (si1104 != null && si1104.IsPass != false)
        {
            StageInfo si1122 = GameRuntimeData.StoryInfo.GetStageInfo(1122);
            if (si1122 != null && si1122.IsPass != false)
            {
                if (GuideManager.Share.IsGroupFinish(GuideType.Guide_destroy_ClickPassing2) == false)
                {
                    GuideManager.Share.FinishGuideGroup(GuideType.Guide_destroy_ClickPassing2);
                }
            }
            else
            {
                if (GuideManager.Share.IsGroupFinish(GuideType.Guide_destroy_ClickPassing2))//已经保存了类型为Guide_destroy_ClickPassing2的引导
                {
                    //如果正在引导中断的类型，删除这个引导流程
                    GuideManager.Share.RemoveGroupFromSave(50);
                }
                else
                {
                    var currguide = GuideManager.Share.GetCurrentGuide();
                    if (currguide != 0)
                    {
                        if ((int)currguide / 100 == 50 && false == GuideManager.Share.CheckGuide(GuideType.Guide_destroy_ClickPassing2))//判断目前的游戏状态是否已经是此次引导后的状态
                        {
                            GuideManager.Share.RollbackGuide();
                        }
                    }
                }
                
                if (ui.btn_task.gameObject.activeSelf)
                {
                    if (GuideManager.Share.InitData(ui.btn_task.transform, GuideType.Guide_Mission_Click)) {
                        return;
                    }
                }
                
                if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_destroy_ClickPassing2))
                {
                    GameObject indicator3 = GuideManager.Share.GetIndicator();
                    GameObject maskobj3 = GuideManager.Share.GetMaskObj();
                    StateLevelSelectScene.share.SetFallowObj(indicator3, maskobj3, 1122);
                    return;
                }
            }
        }

        //teach Rune
        if (GuideManager.Share.IsGuideEnd(GuideType.Guide_1122_Rune))
        {
            StageInfo si1103 = GameRuntimeData.StoryInfo.GetStageInfo(1103);
            if (si1103 != null && si1103.IsPass != false)
            {
                GuideManager.Share.FinishGroup(GuideType.Guide_Rune_Hero2);
            }
            else
            {
                if (true == GameRuntimeData.CanGuideRuneHero2())
                {
                    if (GuideManager.Share.InitData(ui.btn_hero.transform, GuideType.Guide_Rune_Hero2))
                    {
                        return;
                    }
                } 
                else 
                {
                    GuideManager.Share.FinishGuideGroup(GuideType.Guide_Rune_Hero2);
                }
            }
        }
        
        // With stage 1122 passed, a passed stage 1103 marks ClickStage3 done and inserts the
        // Stage1_3 data, but only if the group was not finished already. An unpassed stage 1103
        // first clears group 57 the same way as group 50 above, then tries ClickStage3 on stage
        // 1103.
        StageInfo si1122_2 = GameRuntimeData.StoryInfo.GetStageInfo(1122);
        if (si1122_2 != null && si1122_2.IsPass != false)
        {   
            StageInfo si1103_ = GameRuntimeData.StoryInfo.GetStageInfo(1103);
            if (si1103_ != null && si1103_.IsPass != false)
            {
                if (GuideManager.Share.IsGroupFinish(GuideType.Guide_4thChuangguan_ClickStage3) == false)
                {
                    GuideManager.Share.FinishGuideGroup(GuideType.Guide_4thChuangguan_ClickStage3);
                    GuideManager.Share.InsertGuideGroup(GuideType.GuideData_Stage1_3_Data);
                }

            }
            else 
            {
                if (GuideManager.Share.IsGroupFinish(GuideType.Guide_4thChuangguan_ClickStage3))//已经保存了类型为Guide_4thChuangguan_ClickStage3的引导
                {
                    //如果正在引导中断的类型，删除这个引导流程
                    GuideManager.Share.RemoveGroupFromSave(57);
                }
                else
                {
                    var currguide = GuideManager.Share.GetCurrentGuide();
                    if (currguide != 0)
                    {
                        if ((int)currguide / 100 == 57 && false == GuideManager.Share.CheckGuide(GuideType.Guide_4thChuangguan_ClickStage3))//判断目前的游戏状态是否已经是此次引导后的状态
                        {
                            GuideManager.Share.RollbackGuide();
                        }
                    }
                }
                
                if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_4thChuangguan_ClickStage3))
                {
                    GuideManager.Share.InsertGuideGroup(GuideType.GuideData_Stage1_3_Data);
                    GameObject indicator31 = GuideManager.Share.GetIndicator();
                    GameObject maskobj31 = GuideManager.Share.GetMaskObj();
                    StateLevelSelectScene.share.SetFallowObj(indicator31, maskobj31, 1103);
                    return;
                }
            }
        }
        
        // Until Guide_Team_Main is finished, it is marked finished once stage 1123 is passed.
        // Otherwise group 130 is removed from the save and the guide is tried on the home button.
        if(GuideManager.Share.IsGroupFinish(GuideType.Guide_Team_Main) == false)
        {
            StageInfo teamassioncation_stageinfo = GameRuntimeData.StoryInfo.GetStageInfo(1123);
            if(teamassioncation_stageinfo != null && teamassioncation_stageinfo.IsPass != false)
            {
                GuideManager.Share.FinishGroup(GuideType.Guide_Team_Main);
            } else {
                if(GuideManager.Share.IsGroupFinish(GuideType.Guide_Team_Main) == false)
                {
                    GuideManager.Share.RemoveGroupFromSave(130);
                }
                if(GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Team_Main))
                {
                    return;
                }
            }
        }
        
        // With stage 1123 unpassed, a current group-64 guide not yet at ClickPassing3 is rolled
        // back. With no current guide, a finished ClickPassing3 group is removed from the save
        // instead. Then ClickPassing3 is tried on stage 1123.
        StageInfo si1123 = GameRuntimeData.StoryInfo.GetStageInfo(1123);
        if (si1123 != null && si1123.IsPass != false)
        {
            GuideManager.Share.FinishGroup(GuideType.Guide_Rune_ClickPassing3);
        }
        else
        {
            var currguide = GuideManager.Share.GetCurrentGuide();
            if (currguide != 0)
            {
                if ((int)currguide / 100 == 64 && false == GuideManager.Share.CheckGuide(GuideType.Guide_Rune_ClickPassing3))
                {
                    GuideManager.Share.RollbackGuide();
                }
            }
            else
            {
                if (GuideManager.Share.IsGroupFinish(GuideType.Guide_Rune_ClickPassing3))
                {
                    GuideManager.Share.RemoveGroupFromSave(64);
                }
            }
            
            if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_Rune_ClickPassing3))
            {
                GameObject indicator31 = GuideManager.Share.GetIndicator();
                GameObject maskobj31 = GuideManager.Share.GetMaskObj();
                StateLevelSelectScene.share.SetFallowObj(indicator31, maskobj31, 1123);
                return;
            }
        }
        
        // Reads stage 1104. The stage 4 guide is finished once that stage is passed, and otherwise
        // is tried with stage 1104 as the follow target.
        StageInfo si1107 = GameRuntimeData.StoryInfo.GetStageInfo(1104);
        if (si1107 != null && si1107.IsPass != false)
        {
            GuideManager.Share.FinishGroup(GuideType.Guide_stage4_ClickStage4);
        }
        else if (GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_stage4_ClickStage4))
        {
            GameObject indicator4 = GuideManager.Share.GetIndicator();
            GameObject maskobj4 = GuideManager.Share.GetMaskObj();
            StateLevelSelectScene.share.SetFallowObj(indicator4, maskobj4, 1104);
            return;
        }
        
        // Here the 7-day guide is only ever marked finished, once it is unlocked and stage 1106 is
        // passed. This block never starts it.
        if (UnlockHelper.Get7DayUnlock())
        {
	        StageInfo si1114 = GameRuntimeData.StoryInfo.GetStageInfo(1106);
	        if (si1114 != null && si1114.IsPass != false)
	        {
	            GuideManager.Share.FinishGroup(GuideType.Guide_7Day_Click);
	        }
		}
	    // After stage 1107 is passed, the hero upgrade guide is finished once stage 1221 is
	    // passed. Otherwise it starts on the hero button, and any open stage info widget is hidden
	    // and destroyed before returning.
	    StageInfo si1115 = GameRuntimeData.StoryInfo.GetStageInfo(1107);
	    if (si1115 != null && si1115.IsPass != false)
	    {
	        StageInfo si1221 = GameRuntimeData.StoryInfo.GetStageInfo(1221);
	        if (si1221 != null && si1221.IsPass != false)
	        {
	            GuideManager.Share.FinishGroup(GuideType.Guide_HeroUpgrade_Init);
	        }
	        else if (GuideManager.Share.InitData(ui.btn_hero.transform, GuideType.Guide_HeroUpgrade_Init))
	        {
                if (mWidgetStageInfo != null && mWidgetStageInfo.uiroot != null)
                {
                    mWidgetStageInfo.uiroot.SetActive(false);
                    mWidgetStageInfo.DestroyMe();
                }
				return;
	        }
	    }
        
        //hardpass
        StageInfo si1129 = GameRuntimeData.StoryInfo.GetStageInfo(unlockhardstory_id);
		if (si1129 != null && si1129.IsPass != false && GuideManager.Share.IsGroupFinish(GuideType.Guide_tohard) == false) 
		{
			if(GuideManager.Share.InitData(ui.btn_hard.transform, GuideType.Guide_tohard))
            {
                return;
            }
		}

        StageInfo si1230 = GameRuntimeData.StoryInfo.GetStageInfo(unlockveryhardstory_id);
		if (si1230 != null && si1230.IsPass != false && GuideManager.Share.IsGroupFinish(GuideType.Guide_toveryhard) == false) {
			if(GuideManager.Share.InitData(ui.btn_very_hard.transform, GuideType.Guide_toveryhard))
            {
                return;
            }
		}

		if(UnlockHelper.EquipCombineUnlock())
		{
			if(GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_equipcompose))
			{
				return;
            }
		}
		
		// Reads stage 1207. From this block on, most started guides also clear toNextStage.
		// OnEnter runs Guide before reading that flag, so a guide started here keeps the stage
		// info popup from reopening on that entry.
		StageInfo si1206 = GameRuntimeData.StoryInfo.GetStageInfo(1207);
        if (si1206 != null && si1206.IsPass != false)
        {
            if(GuideManager.Share.InitData(ui.btn_map.transform, GuideType.Guide_bigmap_clickbigmap))
            {
				toNextStage =false;
                return;
            }
        }
        
        bool adventure_unlock = false;
        
        string message;
        
        // For each unlocked adventure, its back-to-main guide is tried on the back button. When
        // InitData does not start it, the group is marked finished and the chain continues.
        UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out adventure_unlock, out message);
        if (adventure_unlock)
        {
        	if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_goldrush_back2main))
            {
				toNextStage =false;
                return;
            }
            GuideManager.Share.FinishGroup(GuideType.Guide_goldrush_back2main);
        }
        
        UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out adventure_unlock, out message);
        if (adventure_unlock)
        {
        	if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_Ranking_back2main))
            {
				toNextStage =false;
                return;
            }
            GuideManager.Share.FinishGroup(GuideType.Guide_Ranking_back2main);
        }
		// The reward mission guide is tried on the home button only when
		// UnlockHelper.RewardMissionUnlock() holds.
		if (UnlockHelper.RewardMissionUnlock() && true == GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_RewardMission_Init))
        {
            return;
        }
        
        // After stage 1206 is passed, the hero skill guide is finished once stage 1229 is passed,
        // and otherwise tried on the hero button.
        StageInfo si014 = GameRuntimeData.StoryInfo.GetStageInfo(1206);
        if (si014 != null && si014.IsPass != false)
        {
            StageInfo skillsi = GameRuntimeData.StoryInfo.GetStageInfo(1229);
            if (skillsi != null && skillsi.IsPass != false)
            {
                GuideManager.Share.FinishGroup(GuideType.Guide_HeroSkill_Init);
            }
            else if(GuideManager.Share.InitData(ui.btn_hero.transform, GuideType.Guide_HeroSkill_Init))
            {
				toNextStage =false;
                return;
            }
        }
        
        // After stage 2321 is passed, the scoring boss back-to-main guide is finished once stage
        // 2301 is passed, and otherwise tried on the back button.
        StageInfo silb = GameRuntimeData.StoryInfo.GetStageInfo(2321);
        if (silb != null && silb.IsPass != false)
        {
        	StageInfo silb1 = GameRuntimeData.StoryInfo.GetStageInfo(2301);
	        if (silb1 != null && silb1.IsPass != false)
	        {
	            GuideManager.Share.FinishGroup(GuideType.Guide_scoreringboss_back2main);
	        }
	        else if(GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_scoreringboss_back2main))
	        {
	        	toNextStage =false;
	            return;
	        }
		}

        // The friend guide is only marked finished here once friends unlock. This block never
        // shows it.
        if (UnlockHelper.GetFriendUnlock())
        {
			if (GuideManager.Share.IsGroupFinish(GuideType.Guide_Friend_ToMain) == false)
            {
	            GuideManager.Share.FinishGuideGroup(GuideType.Guide_Friend_ToMain);
            }
		}
		
		if(UnlockHelper.StageSelectBtnScoreingAllowUnlock())
		{
			if (GuideManager.Share.IsGroupFinish(GuideType.Guide_scorering_back2main) == false)
             {
                if(GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_scorering_back2main))
                    {
					toNextStage =false;
                        return;
                    }
             }
		}
		
        
        if (UnlockHelper.GetEquipRelationUnlock() && (GuideManager.Share.IsGroupFinish(GuideType.Guide_EquipRelation_back2main) == false))
        {
	        if (GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_EquipRelation_back2main))
			{
				toNextStage =false;
	            return;
	        }
        }

        // The tower guide is likewise only marked finished here once the tower unlocks.
        if (UnlockHelper.GetTowerUnlock())
        {
            if (GuideManager.Share.IsGroupFinish(GuideType.Guide_Tower_Main) == false)
            {
                GuideManager.Share.FinishGroup(GuideType.Guide_Tower_Main);
            }
        }

        if (UnlockHelper.GetGoodsUnlock())
        {
            if ((GuideManager.Share.IsGroupFinish(GuideType.Guide_Goods_back2main) == false)&& GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Goods_back2main))
            {
				toNextStage =false;
                return;
            }
        }
        
        UnlockHelper.AdventureUnlock(AdventureType.AdvTrial, out adventure_unlock, out message);
        if (adventure_unlock)
        {
        	if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_Trial_back2main))
            {
				toNextStage =false;
                return;
            }
            GuideManager.Share.FinishGuideGroup(GuideType.Guide_Trial_back2main);
        }
        
        UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out adventure_unlock, out message);
        if (adventure_unlock)
        {
        	if (GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_Crusade_back2main))
            {
				toNextStage =false;
                return;
            }
            GuideManager.Share.FinishGroup(GuideType.Guide_Crusade_back2main);
        }
            
        // Inlay and, below, equip wash use GuideManager's own readiness checks rather than
        // UnlockHelper before their guides are tried on the home button.
        if (GuideManager.Share.ReadyForInlay() && GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Inlay_Init))
        {
			toNextStage =false;
            return;
        }
        
        UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out adventure_unlock, out message);
        if (adventure_unlock)
        {
        	if (GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Mine_back2main))
            {
				toNextStage =false;
                return;
            }
            GuideManager.Share.FinishGroup(GuideType.Guide_Mine_back2main);
        }

        //eqwash
        if (GuideManager.Share.ReadyForEquipWash() && GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Wash_Init))
        {
			toNextStage =false;
            return;
        }

		// The hero stage guide starts only in chapter id 1, and only when no panel_locknotice
		// child is found under mUIRoot. It then points at stage 1111.
		if(UnlockHelper.HeroStageUnlock() )
		{
			if(mChapterID == 1)
			{
				GameObject cputip = GenericHelper.FindChildByName(mUIRoot, "panel_locknotice", false);
				if( null == cputip &&
				    GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_HeroStage_Click))
				{
					GameObject indicator = GuideManager.Share.GetIndicator();
					GameObject maskobj = GuideManager.Share.GetMaskObj();
					StateLevelSelectScene.share.SetFallowObj(indicator,maskobj,1111);
					return;
				}
			}
		}
		
		if (UnlockHelper.EquipUpgrageUnlock() && GuideManager.Share.InitData(ui.btn_home.transform, GuideType.Guide_Upgrade_Init))
        {
			toNextStage =false;
            return;
        }

        // Reached only when every guide block fell through. The magic box check then runs if no
        // box is shown.
        if (showmboxid == 0)
            CheckMagicBox();
    }

    private bool NeedEquipGuide()
    {
        UserCardData card = GameRuntimeData.FindWithPosition(1, BattleType.None);
        if (card == null)
            return false;
        
        for (int i = 0; i < 6; ++i)
        {
            int pos = i + 1;
            EquipData data = card.GetEquip(pos);
            UserEquipData best_data = EquipData.HasBetterEquip(card, pos);
            if (data == null && best_data != null) {
                return true;
            }
        }

        return false;
    }
	
	private void OnChat(GameObject go)
    {
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
    }
    
    /// <summary>
    /// Switches the chat panel to a private conversation, then sends OnClick to the chat button so
    /// its bound handler runs as if it were tapped. DontRequireReceiver means Unity raises no error
    /// if no component handles the message.
    /// </summary>
    public void ToPrivateChat(string name, long userId)
    {
        ChatPanelNew.Share.ToPrivateChat(name, userId);
        ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
	
    /// <summary>
    /// Opens the mission widget under uiroot. isPopUp stays true until the widget's close callback.
    /// </summary>
    public void OnBtnTask(GameObject go)
    {
        isPopUp = true;
        WidgetStateMission.Create(this,uiroot, true, null, delegate(int n) 
        {
            isPopUp = false;
        }, true);
    }
    private void OnBtnHero(GameObject go)
    {
        StateLevelSelectScene.share.ToHero();
    }
    
    /// <summary>
    /// Binds home and task unconditionally. The hero button gets its handler only at or above
    /// clothLockLevel; below that level it and its hint are hidden. The hints are set before the
    /// map button is bound.
    /// </summary>
    private void SetRelative()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_home.gameObject, OnBtnHome);
        GenericHelper.NGUIOnClickSound(ui.btn_task.gameObject, OnBtnTask);
        int u_level = GameRuntimeData.userinfo.level;
        if (u_level < GameInfoDatabase.gameinfoConfig.baseConfig.clothLockLevel)
        {
            ui.btn_hero.gameObject.SetActive(false);
            ui.obj_hint_hero.SetActive(false);
        }
        else
        {
            GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnBtnHero);
        }
        SetHint();
        GenericHelper.NGUIOnClickSound(ui.btn_map.gameObject, OpenWorldMap);
    }
    /// <summary>
    /// Opens the level select widget as a popup. isPopUp is cleared when it closes.
    /// </summary>
    public void OpenWorldMap(GameObject go)
    {
        isPopUp = true;
        WidgetStateLevelSelect w = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root, true, null, delegate(int i) { isPopUp = false; });
        w.UpdateInfo(null);
    }
    
    /// <summary>
    /// Three hints: hero when GameRuntimeData.HeroNeedHint() is true, home when new_mail is above
    /// 0, and task when a mission is complete. Each hint that is shown gets the "talk_new" sprite
    /// animation, and each one that is not is hidden.
    /// </summary>
    void SetHint()
    {
        if (GameRuntimeData.HeroNeedHint())
        {
            ui.obj_hint_hero.SetActive(true);
            AnimatedSprite.Attach(ui.obj_hint_hero, "talk_new", 1, 2, 0.5f);
        }
        else
        {
            ui.obj_hint_hero.SetActive(false);
        }
        
        if (GameRuntimeData.userinfo.new_mail > 0)
        {
            ui.obj_hint_home.SetActive(true);
            AnimatedSprite.Attach(ui.obj_hint_home, "talk_new", 1, 2, 0.5f);
        }
        else
        {
            ui.obj_hint_home.SetActive(false);
        }
        
        if(WidgetStateMission.HasCompleteMission())
        {
            ui.obj_hint_task.SetActive(true);
            AnimatedSprite.Attach(ui.obj_hint_task, "talk_new", 1, 2, 0.5f);
        } else {
            ui.obj_hint_task.SetActive(false);
        }
    }
    /// <summary>
    /// Every frame, SetHint runs only when CheckValueChanged reports a change against mUpdateCnt.
    /// The chat tip and the task hint are checked on every frame; the chat check needs userinfo and
    /// the method returns before it when userinfo is null.
    /// </summary>
    void UpdateHint()
    {
        if (GameRuntimeData.CheckValueChanged(ref mUpdateCnt))
        {
            SetHint();
        }
        if (GameRuntimeData.userinfo == null)
            return;
        if ( 0 != GameRuntimeData.userinfo.private_chat_msg || true == ChatPanelNew.Share.HasNew)
        {
            ui.obj_hint_chattip.SetActive(true);
            AnimatedSprite.Attach(ui.obj_hint_chattip, "talk_new", 1, 2, 0.5f);
        }
        else
            ui.obj_hint_chattip.SetActive(false);
		
		if(WidgetStateMission.HasCompleteMission())
        {
            ui.obj_hint_task.SetActive(true);
            AnimatedSprite.Attach(ui.obj_hint_task, "talk_new", 1, 2, 0.5f);
        } else if(ui.obj_hint_task != null){
            ui.obj_hint_task.SetActive(false);
        }
    }
    
    /// <summary>
    /// Binds the star reward head button to the handler below.
    /// </summary>
    public void SetStarRewardHeadCallback()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_starrewardhead.gameObject, OnBtnStarRewardHead);
    }
    
    /// <summary>
    /// Any x scale above 0.1 counts as open and collapses to 0, and anything else opens to 1, with
    /// the change tweened over 0.1 seconds.
    /// </summary>
    void OnBtnStarRewardHead(GameObject go)
    {
        Vector3 scale = ui.slider_star.transform.localScale;
        if (scale.x > 0.1f)
        {
            scale.x = 0;
        }
        else
            scale.x = 1;
        TweenScale tween = TweenScale.Begin(ui.slider_star.gameObject, 0.1f, scale);
    }
    //MagicBox
    private void CheckMagicBox()
    {
        GameObject panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", false);
        if (panel != null)
            return;
        if (showmboxid > 0)
            return;
        Card2pb.BoxInfo boxinfo = GameRuntimeData.userinfo.boxinfo;
        if (boxinfo != null && boxinfo.box_id > 0)
        {
            if (boxinfo.is_help == 0)
            {
                if (BattleStatus.newunlockstarstageid > 0)
                    return;
                panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", true);
                if (panel != null)
                {
                    panel.SetActive(true);
                    GameObject button_ok = GenericHelper.FindChildByName(panel, "button_ok", true);
                    GenericHelper.NGUIOnClickSound(button_ok, OnButok);
                    GameObject button_cancel = GenericHelper.FindChildByName(panel, "close_button", true);
                    GenericHelper.NGUIOnClickSound(button_cancel, OnButcancel);
                    
                    var label_msg = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_msg", true);
                    label_msg.text = TStateChatNoticeNew.onNoticeChange(boxinfo.desc2);
                    
                    var magic_box = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "magic_box", true);
                    magic_box.spriteName = boxinfo.icon;
                    
                    Card2pb.MagicBox mb1 = GameInfoDatabase.FindMagicBox(boxinfo.box_id);
                    if (mb1 != null)
                    {
                        InitRewardBox(mb1.own_reward_id);
                    }
                }
            }
            else
                ShowMagicBox();
        }
    }

    /// <summary>
    /// Slots r_1 to r_8 of the reward preview, indexed 0 to 7.
    /// </summary>
    GameObject[] mRewardIconObj = new GameObject[8];
    /// <summary>
    /// Fills up to 8 slots from reward id rid, keeping only card, card part, item, equip and rune
    /// entries and skipping repeated object ids. Each used slot gets a RewardItem clone if it lacks
    /// one, and its icon is set up. For example, 10 entries with 3 of other types and 1 repeat fill
    /// 6 slots and hide r_7 and r_8. An empty reward list changes nothing.
    /// </summary>
    private void InitRewardBox(int rid)
    {
        List<RandRewardDetail> lrrd = GameInfoDatabase.FindReward(rid);
        if (lrrd.Count == 0)
        {
            return;
        }
        GameObject panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", true);
        if (panel == null)
            return;
        
        string cloneName = "RewardItem";
        GameObject obj_rewarditemframe = GenericHelper.FindChildByName(panel, "Obj_RewardItem", true);
        GameObject clone = GenericHelper.FindChildByName(obj_rewarditemframe, cloneName, true);

        for (int i = 0; i < 8; i++)
        {
            mRewardIconObj[i] = GenericHelper.FindChildByName(obj_rewarditemframe, "r_" + (i + 1), true);
        }

		HashSet<long> reardIdSet = new HashSet<long>();
        int index = 1;
        foreach (var msg in lrrd)
        {
            if (index > 8)
                break;
            if (msg.type != (int)RewardType.Card &&
				 msg.type != (int)RewardType.CardPart &&
                msg.type != (int)RewardType.Item &&
                msg.type != (int)RewardType.Equip &&
                msg.type != (int)RewardType.Rune)
                continue;
			
			if (reardIdSet.Contains(msg.object_id))
				continue;
			reardIdSet.Add(msg.object_id);
			
            RewardInfo reward = new RewardInfo(msg);
            // index counts from 1, so slot index − 1 is the next free one. A missing slot object
            // ends the method before the trailing slots are hidden.
            GameObject go = mRewardIconObj[index - 1];
            if (go == null)
            {
                return;
            }
            go.SetActive(true);
            
            GameObject c = GenericHelper.FindChildByName(go, cloneName, true);
            if (null == c)
            {
                c = NGUITools.AddChild(go, clone);
                c.name = cloneName;
                c.SetActive(true);
            }
            GameObject icon = GenericHelper.FindChildByName(c, "icon", true);
            Icons item = Icons.Get(icon);
            item.Init(reward);
            
            ++index;
        }
        // index is one past the last filled slot, so this hides slots index − 1 through 7. When
        // all 8 are used, index is 9 and nothing is hidden.
        for (int i = index; i < 9; i++)
        {
            mRewardIconObj[i - 1].SetActive(false);
        }
    }
    
    /// <summary>
    /// While the find panel is found, it scrolls the reward frame 3 units left each frame and wraps
    /// it to x 265 once it passes −245, so the preview loops like a ticker. The speed is per frame,
    /// not per second.
    /// </summary>
    private void UpdateFindBoxPanel()
    {
        GameObject panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", false);
        if (panel == null)
            return;
        
        GameObject obj_rewarditemframe = GenericHelper.FindChildByName(panel, "Obj_RewardItem", false);
        
        Vector3 pos = obj_rewarditemframe.transform.localPosition;
        pos.x = pos.x - 3.0f;
        if (pos.x < -245)
        {
            pos.x = 265;
        }
        obj_rewarditemframe.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
    }
    
    /// <summary>
    /// Shows the box widget and wires its buttons. From boxinfo it sets showmboxid, the start time
    /// and the help target, and computes the remaining time as duration − (now − start). For
    /// example, with a 3600 s duration started 600 s ago, it shows 00:50:00. A player_count equal
    /// to helper_num marks the box finished and shows the finished text instead of the count and
    /// the add button. It then requests the box status.
    /// </summary>
    private void ShowMagicBox()
    {
        GameObject mbox = GenericHelper.FindChildByName(mUIRoot, "mbox", true);
        if (mbox != null)
        {
            mbox.SetActive(true);
            mboxtimeDelay = 0.0f;
            GameObject button_icon = GenericHelper.FindChildByName(mbox, "button_icon", true);
            GenericHelper.NGUIOnClickSound(button_icon, OnbuttonIcon);
            GameObject button_add = GenericHelper.FindChildByName(mbox, "button_add", true);
            GenericHelper.NGUIOnClickSound(button_add, OnQuestHelp);
            
            Card2pb.BoxInfo boxinfo = GameRuntimeData.userinfo.boxinfo;
            if (boxinfo != null)
            {
                var headIcon = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "headIcon", true);
                headIcon.spriteName = boxinfo.icon;
                showmboxid = boxinfo.box_id;
                mboxshowtime = boxinfo.time;
                mboxfinish = false;
                
                DateTime currTime = System.DateTime.Now;
                int currtime = MyTime.ConvertDateTimeToUnixTime(currTime);
                
                
                Card2pb.MagicBox mb = GameInfoDatabase.FindMagicBox(showmboxid);
                if (mb != null)
                {
                    mboxhelpnum = mb.helper_num;
                    mboxstaytime = mb.duration;
                    mboxlefttime = mboxstaytime - (currtime - mboxshowtime);
                    if (boxinfo.player_count == mboxhelpnum)
                    {
                        mboxfinish = true;
                        UILabel friend = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "friend", true);
                        friend.gameObject.SetActive(false);
                        button_add = GenericHelper.FindChildByName(mbox, "button_add", true);
                        button_add.SetActive(false);
                        UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "time", false);
                        time.text = MLString.Text00129;
                    }
                    else 
                    {
                        UILabel friend = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "friend", true);
                        friend.gameObject.SetActive(true);
                        friend.text = MLString.Text00130 + boxinfo.player_count + "/" + mboxhelpnum;
                        mboxlefttime = mboxstaytime - (currtime - mboxshowtime);
                        UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "time", false);
                        if (time != null)
                        {
                            time.text = TransformSecToTime((int)mboxlefttime) + MLString.Text00131;
                        }
                        button_add = GenericHelper.FindChildByName(mbox, "button_add", true);
                        button_add.SetActive(true);
                    }
                }
            }
            WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getmboxstatus, getMboxCallback, false, false);
        }
    }
    
    /// <summary>
    /// Runs each frame while showmboxid is positive. For an unfinished box, the remaining time is
    /// recomputed from the clock each frame. When it reaches zero, the box is hidden, showmboxid is
    /// reset and boxinfo is cleared. mboxtimeDelay collects frame time and triggers a status
    /// request every 10 seconds.
    /// </summary>
    private void UpdateMagicBox()
    {
        mboxlefttime -= mboxtimeDelay;
        
        if (mboxlefttime <= 0.0f && !mboxfinish)
        {
            GameObject mbox = GenericHelper.FindChildByName(mUIRoot, "mbox", true);
            if (mbox != null)
            {
                mbox.SetActive(false);
            }
            showmboxid = 0;
            GameRuntimeData.userinfo.boxinfo = null;
        }
        else if (!mboxfinish)
        {
            GameObject mbox = GenericHelper.FindChildByName(mUIRoot, "mbox", true);
            if (mbox != null)
            {
                mbox.SetActive(true);
                DateTime currTime = System.DateTime.Now;
                int currtime = MyTime.ConvertDateTimeToUnixTime(currTime);
                int difftime = currtime - mboxshowtime;
                mboxlefttime = mboxstaytime - difftime;
                UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "time", true);
                time.text = TransformSecToTime((int)mboxlefttime) + MLString.Text00131;
            }
            
            mboxtimeDelay += Time.deltaTime;
            if (mboxtimeDelay > 10.0f)
            {
                mboxtimeDelay = 0.0f;
                WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.getmboxstatus, getMboxCallback, false, false);
            }
        }
    }
    
    /// <summary>
    /// Asks for help, closes the find panel and switches to the running-box display.
    /// </summary>
    void OnButok(GameObject go)
    {
        ToQuestHelp();
        GameObject panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", true);
        if (panel != null)
        {
            panel.SetActive(false);
        }
        ShowMagicBox();
    }
    
    /// <summary>
    /// Closing the find panel discards boxinfo and zeroes showmboxid, so CheckMagicBox finds no box
    /// on later checks.
    /// </summary>
    void OnButcancel(GameObject go)
    {
        GameObject panel = GenericHelper.FindChildByName(mUIRoot, "panel_find_mbox", true);
        if (panel != null)
        {
            panel.SetActive(false);
        }
        if (GameRuntimeData.userinfo.boxinfo != null)
        {
            GameRuntimeData.userinfo.boxinfo = null;
        }
        showmboxid = 0;
    }

    /// <summary>
    /// Does nothing once showmboxid is 0, which happens when the box expired, was cancelled or
    /// claimed, or the screen was left. Otherwise it re-reads userinfo.boxinfo and refreshes the
    /// widget the same way ShowMagicBox does. The response argument is not read.
    /// </summary>
    private void getMboxCallback(Card2pb.PublicResponse response)
    {
        if (showmboxid == 0)
            return;

        Card2pb.BoxInfo boxinfo = GameRuntimeData.userinfo.boxinfo;
        if (boxinfo != null && boxinfo.box_id > 0)
        {
            GameObject mbox = GenericHelper.FindChildByName(mUIRoot, "mbox", true);
            if (mbox != null)
            {
                if (boxinfo.player_count == mboxhelpnum)
                {
                    mboxfinish = true;
                    UILabel friend = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "friend", true);
                    friend.gameObject.SetActive(false);
                    GameObject button_add = GenericHelper.FindChildByName(mbox, "button_add", true);
                    button_add.SetActive(false);
                    UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "time", false);
                    time.text = MLString.Text00129;
                }
                else
                {
                    UILabel friend = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "friend", true);
                    friend.gameObject.SetActive(true);
                    friend.text = MLString.Text00130+ boxinfo.player_count + "/" + mboxhelpnum;
                    DateTime currTime = System.DateTime.Now;
                    int currtime = MyTime.ConvertDateTimeToUnixTime(currTime);
                    mboxlefttime = mboxstaytime - (currtime - mboxshowtime);
                    UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(mbox, "time", false);
                    if (time != null)
                    {
                        time.text = TransformSecToTime((int)mboxlefttime) + MLString.Text00131;
                    }
                    GameObject button_add = GenericHelper.FindChildByName(mbox, "button_add", true);
                    button_add.SetActive(true);
                }
            }
        }
    }
    
    /// <summary>
    /// Resets the topbar's box check delay and shows the help-requested tip.
    /// </summary>
    private void askHelpBoxCallback(Card2pb.PublicResponse response)
    {
		TopbarPanel.mbox_check_delaytime = 0.0f;
		TopbarPanel.PopupTip("", MLString.Text00132);
    }
    /// <summary>
    /// An unfinished box asks friends for help; a finished one claims the reward.
    /// </summary>
    void OnbuttonIcon(GameObject go)
    {
        if (!mboxfinish)
        {
            ToQuestHelp();
        }
        else
        {
            ToGetMboxReward();
        }
    }
    
    void OnQuestHelp(GameObject go)
    {
        ToQuestHelp();
    }
    
    /// <summary>
    /// Allows one help request per 60 seconds of local clock; within that window it shows a tip
    /// instead. The first call always sends, because the last request time starts at 0 and any
    /// current Unix time is far beyond 60.
    /// </summary>
    void ToQuestHelp()
    {
        DateTime currTime = System.DateTime.Now;
        int currtime = MyTime.ConvertDateTimeToUnixTime(currTime);
        if (currtime - mboxlastquesthelptime < 60.0f)
        {
	        TopbarPanel.PopupTip("", MLString.magicboxless60s);
        } 
        else 
        {
            mboxlastquesthelptime = currtime;
	        WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.askHelpBox, askHelpBoxCallback, false, false);
        }
    }
	
    //请求领取奖励
	void ToGetMboxReward()
	{
        WWWRequestHelper.SendRequest2<Card2pb.receiveBoxRewardResponse>(WWWURL.receiveBoxReward, GetMboxRewardCallback, false, false);
		
	}
	
    //领取奖励回调
    void GetMboxRewardCallback(Card2pb.receiveBoxRewardResponse response)
    {
		Card2pb.RandReward reward = response.reward;
		if(null==mMagicboxReward)
		{
			mMagicboxReward = TStateMagicboxReward.Create(mUIRoot, null, null, null);
            mMagicboxReward.Init(reward);
		}
		else
		{
			mMagicboxReward.gameObject.SetActive(true);
            mMagicboxReward.UpdateInfo(reward); 
		}
		
        GameObject mbox = GenericHelper.FindChildByName(mUIRoot, "mbox", true);
        if (mbox != null)
        {
            mbox.SetActive(false);
        }
        GameRuntimeData.userinfo.boxinfo = null;
        showmboxid = 0;
    }

    private TStateMagicboxReward mMagicboxReward = null;
    /// <summary>
    /// Formats seconds as HH:MM:SS with each part padded to two digits. Hours do not wrap at 24:
    /// 3725 gives 01:02:05 and 90000 gives 25:00:00.
    /// </summary>
    private string TransformSecToTime(int sec)
    {
        string outttime;
        int hour = sec / 3600;
        if (hour < 10)
        {
            outttime = "0" + hour + ":";
        }
        else
        {
            outttime = hour + ":";
        }
        int min = (sec % 3600) / 60;
        if (min < 10)
        {
            outttime += "0" + min + ":";
        }
        else
        {
            outttime += min + ":";
        }
        int second = sec % 60;
        if (second < 10)
        {
            outttime += "0" + second;
        }
        else
        {
            outttime += second;
        }
        return outttime; 
    }

    /// <summary>
    /// Magic box state shared by ShowMagicBox, UpdateMagicBox, getMboxCallback and the button
    /// handlers. Times are Unix seconds from MyTime, and a positive showmboxid means a box is on
    /// screen.
    /// </summary>
    bool mboxfinish = false;
    int mboxhelpnum = 0;
    float mboxlastquesthelptime = 0.0f;
    float mboxlefttime = 0.0f;
    int mboxshowtime = 0;
    int mboxstaytime = 0;
    float mboxtimeDelay = 0.0f;
    int showmboxid = 0;
    
	//Hard Diff
	private bool IsAllNormalPass()
	{
		StageInfo steinfo = GameRuntimeData.StoryInfo.GetStageInfo(mChapterInfo.EndStageID);
		if (steinfo != null && steinfo.IsPass != false) {
			return true;
		}
		return false;
	}
	
	private bool IsLastHeroModelChapterPass()
	{
		if (mChapterID > 1)
		{
			ChapterInfo preChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mChapterID - 1 + 100);
			StageInfo steinfo = GameRuntimeData.StoryInfo.GetStageInfo(preChapterInfo.EndStageID);
			if (steinfo != null && steinfo.IsPass != false) {
				return true;
			}
			return false;
		}
		return true;
	}
    
    /// <summary>
    /// Chapter ids of 1 or below count as passed. Above that, the result is true only when the
    /// chapter exists and its end stage is passed.
    /// </summary>
    private bool IsNormalModelChapterPass(int chapterid)
    {
        if (chapterid > 1)
        {
            ChapterInfo preChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid);
            if(preChapterInfo == null) return false;
            StageInfo steinfo = GameRuntimeData.StoryInfo.GetStageInfo(preChapterInfo.EndStageID);
            if (steinfo != null && steinfo.IsPass != false) {
                return true;
            }
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Chapter 1 always counts. For n &gt; 1, both the end stage of normal chapter n and that of
    /// hard chapter n − 1 + 100 must be passed. For example, n = 3 checks chapters 3 and 102.
    /// </summary>
    private bool IsHardModelChapterPass(int chapterid)
    {
        if (chapterid > 1)
        {
            //Check Hard Last Chapter
            ChapterInfo prepreChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid - 1 + 100);
            StageInfo tmpsteinfo = GameRuntimeData.StoryInfo.GetStageInfo(prepreChapterInfo.EndStageID);
            
            //Check Curr Chapter
            ChapterInfo preChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid);
            StageInfo steinfo = GameRuntimeData.StoryInfo.GetStageInfo(preChapterInfo.EndStageID);

            if (steinfo == null) return false;
            if (steinfo.IsPass == false) return false;
            if (tmpsteinfo != null && tmpsteinfo.IsPass != false) {
                return true;
            }
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Chapter 1 always counts. For n &gt; 1, the end stages of hard chapter n + 100 and very hard
    /// chapter n − 1 + 200 must both be passed. For example, n = 3 checks chapters 103 and 202.
    /// </summary>
    private bool IsVeryHardModelChapterPass(int chapterid)
    {
        if (chapterid > 1)
        {
            //Check Very Hard Last Chapter
            ChapterInfo prepreChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid - 1 + 200);
            StageInfo tmpsteinfo = GameRuntimeData.StoryInfo.GetStageInfo(prepreChapterInfo.EndStageID);

            ChapterInfo preChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(chapterid + 100);
            StageInfo steinfo = GameRuntimeData.StoryInfo.GetStageInfo(preChapterInfo.EndStageID);

            if (steinfo == null) return false;
            if (steinfo.IsPass == false) return false;
            if (tmpsteinfo != null && tmpsteinfo.IsPass != false)
            {
                return true;
            }
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Advances n for as long as chapter n passes both checks, over at most 10 rounds, and returns
    /// n − 1 but never less than 1. For example, if chapters 1 to 3 pass and 4 fails, n stops at 4
    /// and 3 is returned. The result is at most 10.
    /// </summary>
    private int FindLastHardChapter()
    {
        int n = 1;
        
        for (int i = 0; i < 10; i++)
        {
            if (IsNormalModelChapterPass(n) && IsHardModelChapterPass(n))
            {
                ++n;
            }
        }
        if (n > 1)
        {
            return n - 1;
        }
        return n;
    }
    
	/// <summary>
	/// Same walk as FindLastHardChapter with the very hard check added, so its result never exceeds
	/// that of FindLastHardChapter.
	/// </summary>
	private int FindLastVeryHardChapter()
    {
        int n = 1;
        
        for (int i = 0; i < 10; i++)
        {
            if (IsNormalModelChapterPass(n) && IsHardModelChapterPass(n) && IsVeryHardModelChapterPass(n))
            {
                ++n;
            }
        }
        if (n > 1)
        {
            return n - 1;
        }
        return n;
    }
    
    /// <summary>
    /// Cached scene-reload callbacks, built once per difficulty handler and handed to the cloud
    /// loading screen.
    /// </summary>
    private Action switchcb = null;
    private Action switchcb1 = null;
    private Action switchcb2 = null;
	
	/// <summary>
	/// Does nothing if already normal. Otherwise it stores 0, clears the other checkmarks, and
	/// strips 100 when coming from hard or 200 otherwise (203 becomes 3). It then loads that
	/// chapter, resets the PVE info and reloads the level select scene behind the cloud loading
	/// screen.
	/// </summary>
	private void OnBtnChooseEasyDiff(GameObject go)
    {
        if (InHardDiff == 0)
        {
            return;
        }

        int lastMode = InHardDiff;
        InHardDiff = 0;
        
        GameObject checkmarkgo1 = GenericHelper.FindChildByName (ui.btn_hard.gameObject, "checkmark", true);
        checkmarkgo1.SetActive (false);
        GameObject checkmarkgo2 = GenericHelper.FindChildByName (ui.btn_very_hard.gameObject, "checkmark", true);
        checkmarkgo2.SetActive (false);
        
        if (lastMode == (int)HardDiffType.hard)
        {
            mChapterID -= 100;
        }
        else
        {
            mChapterID -= 200;
        }
        mChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mChapterID);
        GameRuntimeData.SetPVEInfo(mChapterID, 0, DifficultyType.Normal);
        
        if(switchcb == null)
        {
            switchcb = delegate()
            {
				StateManager.share.ToLevelSelectSceneWithCamera();
            };
        }
        LoadingUI_Cloud.Create(switchcb);
    }
    
    /// <summary>
    /// When hard is locked, it shows the unlock message instead. From normal, the chapter is capped
    /// at FindLastHardChapter and then offset by 100: normal 5 with last hard chapter 3 becomes
    /// 103. From very hard it drops 100 without capping: 204 becomes 104.
    /// </summary>
    private void OnBtnChooseHardDiff(GameObject go)
    {
        if (InHardDiff == 1)
        {
            return;
        }
        if (!IsHardDiffUnlock(unlockhardstory_id))
        {
            TopbarPanel.PopupTip("", GetHardUnlockMessage());
            return;
        }
        
        int lastMode = InHardDiff;
        InHardDiff = 1;

        GameObject checkmarkgo1 = GenericHelper.FindChildByName (ui.btn_hard.gameObject, "checkmark", true);
        checkmarkgo1.SetActive (true);
        GameObject checkmarkgo2 = GenericHelper.FindChildByName (ui.btn_very_hard.gameObject, "checkmark", true);
        checkmarkgo2.SetActive (false);

        if (lastMode == (int)HardDiffType.easy)
        {
            //Check Hard Model last chapter pass
            int hardchapter = FindLastHardChapter();
            if (mChapterID > hardchapter)
            {
                mChapterID = hardchapter;
            }
            mChapterID += 100;
        }
        else
        {
            mChapterID -= 100;
        }
        mChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mChapterID);
        GameRuntimeData.SetPVEInfo(mChapterID, 0, DifficultyType.Normal);
        
        if(switchcb1 == null)
        {
            switchcb1 = delegate()
            {
				StateManager.share.ToLevelSelectSceneWithCamera();
            };
        }
        LoadingUI_Cloud.Create(switchcb1);
    }
	
	/// <summary>
	/// When very hard is locked, it shows the unlock message instead. From either other mode, the
	/// offset is stripped with % 100, the chapter is capped at FindLastVeryHardChapter and 200 is
	/// added: hard 105 with last very hard chapter 2 becomes 202.
	/// </summary>
	private void OnBtnVeryHard(GameObject go)
    {
        if (InHardDiff == 2)
        {
            return;
        }

		if (!IsVeryHardUnlock())
		{
            TopbarPanel.PopupTip("", GetVeryHardUnlockMessage());
			return;
		}
        
        int lastMode = InHardDiff;
        InHardDiff = 2;
        
        GameObject checkmarkgo1 = GenericHelper.FindChildByName (ui.btn_hard.gameObject, "checkmark", true);
        checkmarkgo1.SetActive (false);
        GameObject checkmarkgo2 = GenericHelper.FindChildByName (ui.btn_very_hard.gameObject, "checkmark", true);
        checkmarkgo2.SetActive (true);
		
        //Check Very Hard Model last chapter pass
		int veryhardchapter = FindLastVeryHardChapter();
		mChapterID %= 100;//remove hard or normal offset
        if (mChapterID > veryhardchapter)
        {
            mChapterID = veryhardchapter;
        }
		mChapterID += 200;
		
        mChapterInfo = GameRuntimeData.StoryInfo.GetChapterInfo(mChapterID);
        GameRuntimeData.SetPVEInfo(mChapterID, 0, DifficultyType.Normal);

        if(switchcb2 == null)
        {
            switchcb2 = delegate()
            {
                StateManager.share.ToLevelSelectSceneWithCamera();
            };
        }
        LoadingUI_Cloud.Create(switchcb2);
    }
	
	
    /// <summary>
    /// The locks and messages for both difficulties come from UnlockHelper.
    /// </summary>
    private bool IsHardDiffUnlock(int storyid)
    {
        return UnlockHelper.GetHardStageUnlock();
    }

	private bool IsVeryHardUnlock()
	{
        return UnlockHelper.GetEliteStageUnlock();
	}
    
	private string GetHardUnlockMessage()
	{
		return UnlockHelper.GetHardStageMessage();
	}
	
	private string GetVeryHardUnlockMessage()
	{
        return UnlockHelper.GetEliteStageMessage();
	}
    
    /// <summary>
    /// Runs every frame. It shows the time left until the next even server hour: hour is 1 on even
    /// hours and 0 on odd ones. For example, 14:20:15 shows 01:39:44 and 13:20:15 shows 00:39:44.
    /// </summary>
    private void InitTime()
    {
        DateTime time = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        int hour = 1 - time.Hour % 2;
        int minute = 59 - time.Minute;
        int second = 59 - time.Second;
        
        ui.label_storehouse_refreshtime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);    
    }

    /// <summary>
    /// The back key closes chat when it is open. Otherwise it acts as the back button only when no
    /// recharge or alchemy widget exists, no use-item dialog is open, isPopUp is false and no star
    /// reward widget has a popup open.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        bool IsStarRewardWidgetsPopup = false;
        foreach (var wsr in mStarReward)
        {
            if (wsr.isPopUp)
            {
                IsStarRewardWidgetsPopup = true;
                break;
            }
        }
        if (ChatPanelNew.Share.isShow)
        {
            ChatPanelNew.Share.OnCloseClick(null);
        }
        else if (WidgetStateRecharge.share == null && WidgetStateAlchemy.share == null && !TopbarPanel.isPopupUseItemDialog && !isPopUp && !IsStarRewardWidgetsPopup)
        {
            OnBtnBack(null);
        }
    }
    
	/// <summary>
	/// The instance set by the last OnEnter. It stays set after OnLeave.
	/// </summary>
	public static StateStageSelect share 
	{
		get {
			return StateStageSelect.mShare;
		}
	}

	/// <summary>
	/// Used when the level select view holds no stage UI: it loads the prefab as uiroot and binds
	/// ui from it.
	/// </summary>
	protected void CreateUI()
    {
		CreateUIRoot("ui_new/ui_scene_stage_select");
        ui = uiroot.GetComponent<ui_scene_stage_select>();
    }
	
	protected static StateStageSelect mShare = null;
}
