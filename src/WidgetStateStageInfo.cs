/*
 * Shows a stage-information popup. It builds the UI from a prefab and fills it with the stage name
 * and description, the player's formation for the chapter's battle line, team power against the
 * stage's enemy score, and a sorted reward list, then runs tutorial guide steps. OnEnter calls
 * CreateUI and then UpdateInfo with the widget data. UpdateInfo picks a GroupType from the chapter
 * id, sizes the 18-entry heroCards array and the five-entry main and servant lists, then calls
 * UpdateBaseUI, UpdateSubUI, the difficulty panels and Guide in that order. The Fight button
 * checks the remaining challenge count and action points, may offer a formation change, then sends
 * a battle-properties request whose callback fills BattleStatus and switches to the battle
 * manager. Closing returns to the screen given by the from field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateStageInfo : WidgetState
{
    /// <summary>
    /// Caps how many reward slots SetRewards fills; any slot after this count is hidden.
    /// </summary>
    private const int REWARD_MAX = 6;

    private const int ENEMY_MAX = 4;

    /// <summary>
    /// These chapter ids choose dedicated battle lines in UpdateInfo and CanAddToLine, and turn on
    /// the activity check in SetRewards.
    /// </summary>
    protected const int CAPTER_ID_PHYSICS_DUNGEON = 2002;
    protected const int CAPTER_ID_MAGIC_DUNGEON = 2003;
    protected const int CAPTER_ID_FEMAIE_DUNGEON = 2004;

    /// <summary>
    /// Filled only by the enemy helpers, for display and for the level/type toggle.
    /// </summary>
    private List<EnemyInfo> mBossList = new List<EnemyInfo>();
    private List<EnemyInfo> mEnemies = new List<EnemyInfo>();
    protected StageInfo mStageInfo;
    private GameObject mRewardRoot;
    private GameObject mRewardPrefab;
    /// <summary>
    /// Holds the slot objects r_1 to r_8 found in CreateUI; SetRewards touches only the first
    /// REWARD_MAX of them.
    /// </summary>
    private GameObject[] mRewardIconObj = new GameObject[8];
    private GameObject NormalPanel;
    protected GameObject mBtnSweep;
    protected GameObject mBtnFight;
    protected GameObject mStarObj;
    protected GameObject mPassRequireObj;
    protected GameObject m_difficultLabelTitle;
    protected GameObject m_difficultSelectObj;
    private GameObject HardDiffbg01;
    private GameObject HardDiffbg02;
    protected GameObject m_changeformationHint;
    protected GameObject mBtnChangeFormation;
    protected UILabel mName;
    protected UILabel mDesc;
    protected UILabel mLabelNoRequire;
    protected LoadingUI mLoadingUI;
    private GameObject [] go_main=new GameObject[4];
    private GameObject[] go_prepare = new GameObject[3];
    protected Icons[] cardicon=new Icons[4];
    protected UITexture[] mEnemyImage = new UITexture[4];
    protected Icons[] eIcon = new Icons[4];
    protected UILabel[] mShangzhenLabel2 =new UILabel[4];
    private UITexture TexIcon;
    /// <summary>
    /// The five main formation slots, filled with nulls by Initmusercarddata and then set from
    /// heroCards indices 0-4; slavecarddata gets heroCards indices 10-14 the same way.
    /// </summary>
    protected List<UserCardData> musercarddata = new List<UserCardData>(5);
    protected List<UserCardData> slavecarddata = new List<UserCardData>(5);
    private Card2pb.RandRewardDetail mdetail;
    private List<GameObject> EnemyIcons=new List<GameObject> ();
    /// <summary>
    /// Static list that Ontips reads by fixed index, chosen from the pressed object's name.
    /// </summary>
    public static List<Card2pb.RandRewardDetail> mdetaillist = new List<Card2pb.RandRewardDetail>();
    /// <summary>
    /// Empty callback for the action-point purchase dialog, created on first use and reused
    /// afterwards.
    /// </summary>
    private static System.Action buyActionPointCallback;
    private GameObject EnemyBossIcon;
    private UILabel mCostAP;
    private UILabel RewardMissionCostAP;
    protected UILabel mLeftTime;
    private const string RewardItemName = "RewardItem";
    protected System.Action mChangeFormationAct;
    private CommonTip mTip;
    private GameObject mAdv;
    /// <summary>
    /// Seconds left before Update next toggles enemy levels and types; reset to 2 on each toggle.
    /// </summary>
    private float changeslavedesctime = 2;
    /// <summary>
    /// Chooses which set OnChangeHead shows next; flipped on every call that gets past its root
    /// check.
    /// </summary>
    private bool showtype = true;
    /// <summary>
    /// Indexed by formation position minus one; UpdateInfo allocates it with maxCard = 18 entries.
    /// </summary>
    protected UserCardData[] heroCards;
    protected int maxCard;
    /// <summary>
    /// Snapshot of GameRuntimeData.cardlist taken by InitCardlist; GetUserCardData searches it by
    /// card id.
    /// </summary>
    protected List<UserCardData> mSourceCardList;
    protected GroupType mGroupType;
    /// <summary>
    /// SetEnemyIcon fills these two lists in step; OnChangeHead swaps their visibility every two
    /// seconds.
    /// </summary>
    private List<UISprite> enemytype = new List<UISprite>();
    private List<UISprite> enemylevel = new List<UISprite>();
    /// <summary>
    /// Decides where OnBtnClose returns to, and is copied into BattleStatus.from when the battle
    /// response arrives.
    /// </summary>
    public BattleFromType from;
    private Card2pb.ZhiXian m_zhixianInfo;
    /// <summary>
    /// True while the confirm box opened by OnBtnFight is showing, so that OnBackKey does not close
    /// the widget behind it.
    /// </summary>
    public bool isPopUp = false;

	/// <summary>
	/// Virtual; returns the stage stored by UpdateInfo, and null before the first non-null
	/// UpdateInfo call.
	/// </summary>
	public virtual StageInfo GetStageInfo()
	{
		return mStageInfo;
	}

    /// <summary>
    /// Creates one CommonTip on first use and reuses it for all later tips; a null reward is
    /// ignored. OnLeave destroys the tip.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    /// <summary>
    /// Shares the same tip instance as the reward overload; only the content passed to UpdateUI
    /// differs.
    /// </summary>
    public void ShowTip(EnemyInfo enemyInfo)
    {
        if (enemyInfo == null)
        {
            return;
        }
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(enemyInfo);
    }

    /// <summary>
    /// Only hides the tip; the object survives until OnLeave destroys it.
    /// </summary>
    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A null state or parent falls back to StateManager.share and its NGUI 2D root. The
    /// change-formation action is stored for the change button and the fight confirm box; if it is
    /// null, CanAddToLine hides the button.
    /// </summary>
    public static WidgetStateStageInfo Create(GameObject parentObj, System.Action changeFormationAct, SceneState state = null, object input = null, System.Action<int> callback = null)
    {
        var s = state != null ? state : StateManager.share;
        var parent = parentObj != null ? parentObj : StateManager.share.ngui_2d_root;
        var w = WidgetState.CreateWidget<WidgetStateStageInfo>(s, parent, input, callback);
        w.mChangeFormationAct = changeFormationAct;
        return w;
    }

    public override void OnEnter()
    {
        // CreateUI must run first, because UpdateInfo and everything it calls write into the
        // objects CreateUI looks up.
        CreateUI();
        UpdateInfo(m_data as StageInfo);
        WidgetStateBackKey.Attach(gameObject, OnBackKey);
    }

    /// <summary>
    /// After base teardown, destroys the tip made by ShowTip and clears the field, so a later
    /// ShowTip builds a new one.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
    }

    public override void OnUpdate()
    {

    }

    /// <summary>
    /// Unity per-frame callback. It counts deltaTime down from 2 and calls OnChangeHead each time
    /// the count reaches zero; at 60 fps that is about every 120 frames.
    /// </summary>
    void Update()
    {
        changeslavedesctime -= Time.deltaTime;
        if (changeslavedesctime <= 0)
        {
            changeslavedesctime = 2;
            OnChangeHead();
        }
    }

    /// <summary>
    /// Returns without flipping showtype while the root is missing or inactive. If either sprite
    /// list is empty, nothing is shown or hidden, but showtype still flips. When showtype is true,
    /// levels are shown and types hidden; when false, the reverse.
    /// </summary>
    private void OnChangeHead()
    {
        if (mUIRoot == null || !mUIRoot.activeSelf)
        {
            return;
        }

        if (enemytype.Count > 0 && enemylevel.Count > 0)
        {
            if (showtype)
            {
                for (int i = 0; i < enemylevel.Count; i++)
                {
                    enemylevel[i].gameObject.SetActive(true);
                }

                for (int j = 0; j < enemytype.Count; j++)
                {
                    enemytype[j].gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < enemylevel.Count; i++)
                {
                    enemylevel[i].gameObject.SetActive(false);
                }

                for (int j = 0; j < enemytype.Count; j++)
                {
                    enemytype[j].gameObject.SetActive(true);
                }
            }
        }
        showtype = !showtype;

    }

    /// <summary>
    /// Loads the stage-info prefab and caches its child objects. Every later update method
    /// dereferences these fields, so this must run before UpdateInfo.
    /// </summary>
    protected virtual void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_stage_info");
        NormalPanel = GenericHelper.FindChildByName(mUIRoot, "NormalPanel");
        mAdv = GenericHelper.FindChildByName(mUIRoot, "pgo_adv");
        var btnClose = GenericHelper.FindChildByName(mUIRoot, "Btn_Close", false);
        GenericHelper.NGUIOnClickSound(btnClose, OnBtnClose);
        GameObject btnReturn = GenericHelper.FindChildByName(mUIRoot, "Btn_Return");
        GenericHelper.NGUIOnClickSound(btnReturn, OnBtnClose);
        // The return button shares the close handler but starts hidden.
        btnReturn.SetActive(false);

        var NormalRoot = GenericHelper.FindChildByName(mUIRoot, "LeftInfoRoot");
        var NormalBack = GenericHelper.FindChildByName(mUIRoot, "RightInfoRoot");
        mBtnChangeFormation = GenericHelper.FindChildByName(mUIRoot, "Btn_ChangeFormation");
        GenericHelper.NGUIOnClickSound(mBtnChangeFormation, OnBtnChangeFormation);
        m_changeformationHint = GenericHelper.FindChildByName(mBtnChangeFormation, "hint");
        // The talk animation is attached once and the hint is hidden; CheckFormationHint later
        // shows it when the battle line has room.
        AnimatedSprite.Attach(m_changeformationHint,"talk_new",1,2,0.5f);
        m_changeformationHint.SetActive(false);
        HardDiffbg01 = GenericHelper.FindChildByName(mUIRoot, "diff1");
        HardDiffbg02 = GenericHelper.FindChildByName(mUIRoot, "diff2");
        HardDiffbg01.SetActive(false);
        HardDiffbg02.SetActive(false);

        mBtnSweep = GenericHelper.FindChildByName(NormalBack, "Btn_Sweep", false);
        mBtnFight = GenericHelper.FindChildByName(NormalBack, "Btn_Fight");
        
        GenericHelper.NGUIOnClickSound(mBtnFight, OnBtnFight);

        mCostAP = GenericHelper.FindChildWidgetByName<UILabel>(NormalBack, "EnergyNum");
        mLeftTime = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_LeftTime");
        mName = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_title");
        mDesc = GenericHelper.FindChildWidgetByName<UILabel>(NormalPanel, "Label_Desc1");
        int i = 0;
        mStarObj = GenericHelper.FindChildByName(NormalRoot, "Stars");
        mRewardRoot = GenericHelper.FindChildByName(NormalRoot, "Obj_RewardItem");
        mRewardPrefab = GenericHelper.FindChildByName(mRewardRoot, RewardItemName);
        // REWARD_MAX + 2 = 8 iterations, matching the eight-element mRewardIconObj array, finding
        // r_1 through r_8.
        for (i = 0; i < REWARD_MAX + 2; i++)
            mRewardIconObj[i] = GenericHelper.FindChildByName(mRewardRoot, "r_" + (i + 1), false);

        mPassRequireObj = GenericHelper.FindChildByName(NormalBack, "PassRequire");
        mLabelNoRequire = GenericHelper.FindChildWidgetByName<UILabel>(NormalBack, "mltext_nonerequire");

        m_difficultSelectObj = GenericHelper.FindChildByName(NormalBack, "difficult_select");
    }
		
    /// <summary>
    /// Shows mAdv while the press is held and hides it on release.
    /// </summary>
    private void OnHeadClick(GameObject go,bool ispressed)
    {
        if (ispressed)
        {
            mAdv.gameObject.SetActive(true);
        }
        else
        {
            mAdv.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// The hint shows only when CanAddToLine reports room in the current battle line. That call
	/// also sets whether the change button is visible.
	/// </summary>
	private void CheckFormationHint()
	{
        if (CanAddToLine())
        {
            m_changeformationHint.SetActive(true);
        }
        else
        {
            m_changeformationHint.SetActive(false);
        }
	}

    /// <summary>
    /// Runs tutorial steps in a fixed order and stops at the first step that needs the player. If a
    /// change-line guide is active but its slot is already filled, that guide and its follow-up
    /// steps are finished at once and the checks go on. Otherwise the method returns with the guide
    /// pointing at the change-formation button.
    /// </summary>
    public void Guide()
    {
        
        CheckFormationHint();


        // Starts a change-line guide only if InitData accepts it. Slot 2 already holding a hero
        // means the guide and its two follow-ups are finished immediately.
        if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_changline))
        {
            if (!IsPo2Empty())
            {
                GuideManager.Share.FinishCurrentGuide();
                if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_changeline_addhero))
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_changeline_ok))
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
            }
            else
            {
                return;
            }
        }

        // The same pattern for the second change-line guide, using slot 3; IsPo3Empty reports
        // false below the unlock level, so this guide is then finished too.
        if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_2thChuangguan_changline))
        {
            if (!IsPo3Empty())
            {
                GuideManager.Share.FinishCurrentGuide();
                if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_2thChuangguan_changeline_addhero))
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
                if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_2thChuangguan_changeline_ok))
                {
                    GuideManager.Share.FinishCurrentGuide();
                }
            }
            else
            {
                return;
            }
        }
        // The servant guide needs the player level to reach unlock_hero_level[5] and the change
        // button to be visible.
        var enable = GameRuntimeData.userinfo.level >= GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[5];
        if (mBtnChangeFormation.activeSelf)
        {
            if (enable)
            {
                var storyines = GameRuntimeData.GameUserInfo.userInfo.storyline;
                var isArt = false;
                // Searches the story line for an entry at servant position 1; the servant guide is
                // tried only when none is found.
                foreach(var pair in storyines)
                {
                    if (pair.position == GameRuntimeData.GetServantPosition(1))
                    {
                        isArt = true;
                        break;
                    }
                }
                if (!isArt)
                {
                    if (GuideManager.Share.InitData(mBtnChangeFormation.transform, GuideType.Guide_Slave_changline))
                    {
                        return;
                    }
                    
                }
            }
        }

        // Fight-button guides are tried in order, and the first one InitData accepts ends the
        // method.
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_1stChuangGuan_Fight))
        {
            return;
        }
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_2ndChuangGuan_Fight_Passing))
        {
            return;
        }

        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_2ndChuangGuan_Fight))
        {
            return;
        }

        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_4thChuangguan_Fight))
        {
            return;
        }
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_destroy_fight))
        {
            return;
        }
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_passing3_fight))
        {
            return;
        }
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_HeroStage_Fight))
        {
            return;
        }
        if (GuideManager.Share.InitData(mBtnFight.transform, GuideType.Guide_stage4_Fight))
        {
            return;
        }
    }

    /// <summary>
    /// Order matters: InitCardlist fills heroCards, which UpdateFightPoint then sums. Subclasses
    /// can override the whole sequence.
    /// </summary>
    protected virtual void UpdateBaseUI()
    {
        SetBaseInfo();
        InitCardlist();
        UpdateFightPoint();
        SetBtn();
        SetRewards();
    }

    /// <summary>
    /// Builds enemy entries from the stage's story-enemy rows, then from its events. One id list
    /// removes duplicates across both sources, so an enemy found in both keeps the story row's
    /// name, level and tips. Enemies whose record has no image are left out.
    /// </summary>
    private List<EnemyInfo> GetEnemyInfos(Card2pb.StoryStage storyStage)
    {
        var infos = new List<EnemyInfo>();
        var ids = new List<int>();
        var list = GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == storyStage.id);
        if (list != null)
        {
            foreach (var storyEnemy in list)
            {
                var enemyID = storyEnemy.enemy_id;
                // The id is recorded before the lookup, so a missing enemy or one without an image
                // also blocks later rows with the same id.
                if (ids.Contains(enemyID)) continue;
                ids.Add(enemyID);

                Card2pb.Enemy enemy = GameInfoDatabase.FindEnemy(enemyID);
                if (enemy == null) continue;

                if (string.IsNullOrEmpty(enemy.image)) continue;
                var info = new EnemyInfo();
                info.Enemy = enemy;
                info.Name = storyEnemy.name();
                info.Level = storyEnemy.enemy_level;
                info.Desc = storyEnemy.enemy_tips();
                infos.Add(info);
            }
        }
        string eventIDList = storyStage.event_id;
        // An event list of "0" counts as no events, the same as an empty string.
        if (string.IsNullOrEmpty(eventIDList) || eventIDList == "0")
        {
            return infos;
        }
        // A null parse result ends the method with the story enemies gathered so far.
        List<int> listEventID = GenericHelper.ParseStringToIntList(eventIDList);
        if (listEventID == null)
        {
            return infos;
        }
        foreach (var eventID in listEventID)
        {
            Card2pb.StoryEvent storyEvent = GameInfoDatabase.FindStoryEvent(eventID);
            if (storyEvent == null) continue;

            var enemyID = storyEvent.object_id;
            if (ids.Contains(enemyID)) continue;
            ids.Add(enemyID);

            Card2pb.Enemy enemy = GameInfoDatabase.FindEnemy(enemyID);
            if (enemy == null) continue;

            if (string.IsNullOrEmpty(enemy.image)) continue;
            var info = new EnemyInfo();
            info.Enemy = enemy;
            info.Name = storyEvent.name();
            info.Level = storyEvent.object_level;
            // Event enemies carry no description.
            info.Desc = string.Empty;
            infos.Add(info);
        }
        return infos;
    }

    /// <summary>
    /// Clears the slots, copies the card list, resolves positions 1 to 18 through the battle line,
    /// stamps each found card with its position, then splits them. Positions 1-5 go to
    /// musercarddata, and positions 11-15 go to slavecarddata. For example, a card at position 12
    /// lands in heroCards[11] and then slavecarddata[1]. Other positions stay only in heroCards.
    /// </summary>
    private void InitCardlist()
    {
        Clearmusercarddata();
        Clearslavecarddata();

        mSourceCardList = new List<UserCardData>();
        foreach (var card in GameRuntimeData.cardlist)
        {
            mSourceCardList.Add(card);
        }
        // Every slot is reset first, so a position now empty in the battle line cannot keep an old
        // card.
        for (var i = 0; i < maxCard; i++)
        {
            heroCards[i] = null;
        }
        for (var i = 0; i < maxCard; i++)
        {
            var index = i + 1;
            var card = GetUserCardData(index);
            if (card == null)
            {
                continue;
            }
            heroCards[i] = card;
        }
        
        for (var i = 0; i < maxCard; i++) {
            if (heroCards[i] == null) continue;
                // Sets position on the stored card to i + 1; SetHeroIcon later reads it to choose
                // the main-card title.
                heroCards[i].position = i + 1;
            if ((i >= 0) && (i < 5)) {
                musercarddata[i] = heroCards[i];
            }
            if ((i >= 10) && (i <= 14))
            {
                slavecarddata[i - 10] = heroCards[i];
            }
        }

        SetFormationIcon();
    }

    /// <summary>
    /// Finds the line entry for this position in the battle line for mGroupType, then returns the
    /// first source card with that id. When no entry has the position, id stays 0 and the search
    /// looks for a card whose id is 0.
    /// </summary>
    protected UserCardData GetUserCardData(int position)
    {
        UserCardData userCardData = null;
        var id = 0;
        var positions =  StateFormat.GetBattleLineByType( mGroupType);
        foreach (var line in positions)
        {
            if (line.position == position)
            {
                id = line.id;
                break;
            }
        }
        foreach(var card in mSourceCardList)
        {
            if (card.id == id)
            {
                userCardData = card;
                break;
            }
        }
        return userCardData;
    }

	/// <summary>
	/// For each of the five slots Hero_Slot_0 to Hero_Slot_4, it hides Hero_1, shows the main card
	/// of that index in Hero_Minion1 and the servant card in Hero_Minion2.
	/// </summary>
	protected void SetFormationIcon(bool showanim = false)
	{
		GameObject enemyGroupRoot = GenericHelper.FindChildByName(mUIRoot, "EnemyGroup");
		for (int i = 0; i < 5; ++i)
		{
			GameObject cardgroup = GenericHelper.FindChildByName(enemyGroupRoot, "Hero_Slot_"+i);
            
            GameObject go_hero1 = GenericHelper.FindChildByName(cardgroup, "Hero_1");
            go_hero1.SetActive(false);
			GameObject hero1 = GenericHelper.FindChildByName(cardgroup, "Hero_Minion1");
			GameObject hero2 = GenericHelper.FindChildByName(cardgroup, "Hero_Minion2");
			SetHeroIcon(cardgroup, 1, i);
			SetHeroIcon(cardgroup, 2, i,false);
			// Turning hero2 off and back on in one frame runs its Unity disable and enable
			// callbacks again.
			if (showanim)
			{
				hero2.SetActive (false);
				hero2.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Fills one hero sub-icon. heroindex 1 or 2 picks the Minion1 or Minion2 child, and any other
	/// value returns at once. isMain picks the main or servant card at index. An empty slot hides
	/// the icon parts and shows the empty frame. A filled slot shows the icon, the level and a
	/// title.
	/// </summary>
	protected void SetHeroIcon(GameObject parent, int heroindex, int index, bool isMain = true)
	{
		GameObject hero = null;
		if (heroindex == 1)
		{
			hero = GenericHelper.FindChildByName(parent, "Hero_Minion1");
		}
		else if (heroindex == 2)
		{
			hero = GenericHelper.FindChildByName(parent, "Hero_Minion2");
		}
		else {
			return;
		}

		hero.SetActive (true);
		// The main card is read first and replaced by the servant card when isMain is false, so
		// index must be 0-4 for both lists.
		UserCardData cardData =  musercarddata[index];
		if (!isMain)
		{
			cardData = slavecarddata[index];
		}
		GameObject go_icon = GenericHelper.FindChildByName(hero, "heroitem_"+index);
		GameObject addlockobj = GenericHelper.FindChildByName (hero, "add_lock");
		UILabel label = GenericHelper.FindChildWidgetByName<UILabel> (hero, "lock_level_label");
        UISprite spr_profission = GenericHelper.FindChildWidgetByName<UISprite>(hero, "Sprite_vocation");
        GameObject levelbgObj = GenericHelper.FindChildByName (hero,"frame_level");
		UILabel levelLabel =  GenericHelper.FindChildWidgetByName<UILabel>(levelbgObj, "level");
        UISprite spr_title = GenericHelper.FindChildWidgetByName<UISprite>(hero, "Sprite_Zhujiang");

		UILabel heroName = GenericHelper.FindChildWidgetByName<UILabel> (go_icon,"label_prefix");
		
		// The life bar is looked up under the whole slot, not under this hero; an empty main or
		// servant icon hides it for the slot.
		UISprite lifebarbg = GenericHelper.FindChildWidgetByName<UISprite>(parent, "life_bar");
		UISprite emptyFrameSprite = GenericHelper.FindChildWidgetByName<UISprite>(go_icon, "sprite_empty");

		GameObject addobj = GenericHelper.FindChildByName (hero, "SpriteAdd");
		addobj.SetActive (false);
		addlockobj.SetActive (false);
		
		GameObject gadget_icon = GenericHelper.FindChildByName(go_icon, "gadget_icon");

		Icons icons = Icons.Get (gadget_icon);
		
		if (cardData == null)
		{
			gadget_icon.gameObject.SetActive(false);
			if (emptyFrameSprite) emptyFrameSprite.gameObject.SetActive (true);
            addlockobj.SetActive(false);
            label.gameObject.SetActive (false);
            spr_profission.gameObject.SetActive(false);
            spr_title.gameObject.SetActive(false);
            levelbgObj.SetActive(false);
            if (heroName) heroName.gameObject.SetActive (false);
            if (lifebarbg) lifebarbg.gameObject.SetActive(false);
        }
		else
		{
			if (icons != null) 
			{
                var rewardInfo = new RewardInfo(cardData);
                icons.Init(rewardInfo);							
			}

			if (emptyFrameSprite) emptyFrameSprite.gameObject.SetActive (false);
			gadget_icon.gameObject.SetActive (true);
            addlockobj.SetActive(false);
            label.gameObject.SetActive(false);
            addobj.SetActive(false);
			levelbgObj.SetActive(true);
            spr_profission.gameObject.SetActive(false);
            
			if (heroName) heroName.gameObject.SetActive (false);
			
			if (isMain)
			{
				// Position 1 gets the main-card title and other main positions the minor title;
				// both use the same sprite.
				if (cardData.position == 1)
				{
					spr_title.gameObject.SetActive(true);
					spr_title.spriteName = "new_all_zr_bq1";
					UILabel temptitle = GenericHelper.FindChildWidgetByName<UILabel>(spr_title.gameObject,"Label_Zhujiang");
					temptitle.text = MLString.maincardtitle;
				}
				else
				{
					spr_title.gameObject.SetActive(true);
					spr_title.spriteName = "new_all_zr_bq1";
					UILabel temptitle = GenericHelper.FindChildWidgetByName<UILabel>(spr_title.gameObject,"Label_Zhujiang");
					temptitle.text = MLString.minorcardtitle;
				}
			}
			else
			{
				// Servant cards get their own sprite and title and always hide the slot's life
				// bar.
				spr_title.gameObject.SetActive(true);
				spr_title.spriteName = "new_all_zr_bq2";
				UILabel temptitle = GenericHelper.FindChildWidgetByName<UILabel>(spr_title.gameObject,"Label_Zhujiang");
				temptitle.text = MLString.slavecardtitile;
				if (lifebarbg)
                {
					lifebarbg.gameObject.SetActive(false);
                }
			}
			levelLabel.text = cardData.level.ToString ();
		}

#region FriendCardPosition
		// Handles lock text. Main slots 2 to 4 compare the player level with
		// unlock_hero_level[index]. Servant slots read unlock_hero_level[index + 5], so servant
		// slot 0 uses entry 5 and slot 4 uses entry 9. When enable_vip is 0, the chapter-unlock
		// format replaces the servant-unlock one.
		if (isMain)
		{
            if ((index == 2 || index == 3 || index == 4) )
			{

                if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index])
                {
                    label.gameObject.SetActive(false);
                    addobj.SetActive(false);
                    var sb = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                    label.text = sb;
                    // On the second sub-icon the lock text is cleared after it was formatted.
                    if (heroindex == 2)
                    {
                        label.text = string.Empty;
                        addlockobj.SetActive(false);
                    }
                }
			}
            else if (index > 4 && GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index])
            {
                label.gameObject.SetActive(false);
                addobj.SetActive(false);
                var sb = string.Format(MLString.slaveunlock2, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
                {
                    sb = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                }
                label.text = sb;
                if (heroindex == 2)
                {
                    label.text = string.Empty;
                    addlockobj.SetActive(false);
                }
            }
		}
		else
		{
			// Example: servant slot 3 reads unlock_hero_level[8].
			int unlockLevelIndex = index + 5;
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[unlockLevelIndex])
			{
                label.gameObject.SetActive(false);
                addobj.SetActive(false);
                var sb = string.Format(MLString.slaveunlock2, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[unlockLevelIndex]);
                if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
                {
                    sb = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[unlockLevelIndex]);
                }
                label.text = sb;
                    if (heroindex == 2)
                    {
                        label.text = string.Empty;
                        addlockobj.SetActive(false);
                    }

			}
		}
#endregion
	}

	/// <summary>
	/// Appends five nulls so indices 0-4 can be assigned. It must run before the Clear methods and
	/// InitCardlist, which index the list directly.
	/// </summary>
	protected void Initmusercarddata()
	{
		for(int i = 0; i < 5;i++)
		{
			musercarddata.Add(null);
		}
	}

	protected void InitSlavecarddata()
	{
		for(int i = 0; i < 5;i++)
		{
			slavecarddata.Add(null);
		}
	}

	/// <summary>
	/// Nulls the first five entries; the list must already hold at least five.
	/// </summary>
	protected void Clearmusercarddata()
	{
		for(int k = 0 ; k< 5; k++)
		{
			if (musercarddata[k] != null)
			{
				musercarddata[k] = null; 
			}
		}
	}

	protected void Clearslavecarddata()
	{
		for(int j = 0 ; j< 5; j++)
		{
			if (slavecarddata[j] != null)
			{
				slavecarddata[j] = null;
			}
		}
	}

	/// <summary>
	/// Adds up FightPoint for heroCards 0-4 and ServantFightPoint for heroCards 10-14; other
	/// indices are ignored. It shows that total beside the stage's enemy score and turns on sel_rim
	/// when the score is more than 1.3 times the team power. Example: enemy 13500 against team
	/// 10000 gives 1.35, so the rim shows; 13000 gives exactly 1.3, so it does not.
	/// </summary>
	public void UpdateFightPoint()
	{
		UILabel mtext = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "groupPower");
		UILabel sgText = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "sgPower");
        GameObject sel_rim = GenericHelper.FindChildByName(sgText.gameObject, "sel_rim");
        sel_rim.SetActive(false);
        var totalPower = 0;

        for (var i = 0; i < maxCard; i++)
        {
            if (heroCards[i] == null) continue;
            if (i < 5)
            {
                totalPower += heroCards[i].FightPoint;
            }
            else if (i >= 10 && i <= 14)
            {
                totalPower += heroCards[i].ServantFightPoint;
            }
        }

		mtext.text = totalPower.ToString();
		sgText.text = mStageInfo.StoryStage.enemyscore.ToString();
        // The cast to float makes a zero team power give infinity for a positive score, which
        // shows the rim, and NaN for a zero score, which compares false.
        if (((float)mStageInfo.StoryStage.enemyscore) / ((float)totalPower) > 1.3f)
        {
            sel_rim.SetActive(true);
        }
	}
    /// <summary>
    /// Sets the race sprite and level, registers both sprites for the two-second toggle, and loads
    /// the enemy texture. The boss label shows for boss enemies unless is_challenge is 2. It also
    /// hooks the press handler.
    /// </summary>
    private void SetEnemyIcon(GameObject iconObj, EnemyInfo info)
    {
        UISprite sprite_type = GenericHelper.FindChildWidgetByName<UISprite>(iconObj, "Sprite_Type");
        if (sprite_type != null)
        {
            sprite_type.spriteName = "element_bg_" + info.Enemy.race;
        }
        UISprite sprLevelBG = GenericHelper.FindChildWidgetByName<UISprite>(iconObj, "frame_level");
        UILabel label = sprLevelBG.transform.Find("Label").GetComponent<UILabel>();
        label.text = info.Level.ToString();
        enemytype.Add(sprite_type);
        enemylevel.Add(sprLevelBG);
        UITexture tex_icon = GenericHelper.FindChildWidgetByName<UITexture>(iconObj, "Texture_icon");
        tex_icon.mainTexture = ResManager.LoadTexture(info.Enemy.image);

        GameObject label_boss = GenericHelper.FindChildByName(iconObj, "Label_Boss");

        if (info.Enemy.is_boss == 0)
        {
            label_boss.SetActive(false);
        }
        else
        {
            label_boss.SetActive(!(mStageInfo.StoryStage.is_challenge == 2));
        }
        UIEventListener.Get(iconObj).onPress = OnBosstips;
    }

    private void SetEnemyIcon()
    {
    }

    /// <summary>
    /// A null stage hides the root and returns. Passing the same stage object again only shows the
    /// root without rebuilding. A new stage picks the battle-line group from the chapter id,
    /// rebuilds the card data and UI, applies the difficulty panels, then runs Guide.
    /// </summary>
    public void UpdateInfo(StageInfo info)
    {
        if (info == null)
        {
            mUIRoot.SetActive(false);
            return;
        }

        mUIRoot.SetActive(true);

        // Reference comparison; an equal but different StageInfo object still rebuilds everything.
        if (mStageInfo == info) return;

        mStageInfo = info;
		if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON)
		{
			mGroupType = GroupType.group_yzslline;
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON)
		{
			mGroupType = GroupType.group_fsslline;
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
		{
			mGroupType = GroupType.group_nwslline;
		}
		else {
			mGroupType = GroupType.group_chuangguan;
		}

        // Only passing_ battles hide the sweep button; nothing here shows it again.
        if (mStageInfo.StoryStage.battle_type == (int)StageType.passing_) mBtnSweep.SetActive(false);

	

        Initmusercarddata();
        InitSlavecarddata();
		// 18 positions: indices 0-4 are main slots and 10-14 servant slots, as InitCardlist and
		// UpdateFightPoint read them.
		maxCard = 18;
        heroCards = new UserCardData[maxCard];
        UpdateBaseUI();
        UpdateSubUI();

        InitHardModelPanel();
        InitVeryHardModelPanel();

        Guide();

    }

    /// <summary>
    /// is_challenge 9 shows diff1 and the remaining count as "left/total", with an NGUI color tag
    /// before the slash. Example: challenge_time 3 with 1 recorded use shows "2[FEFACD]/3".
    /// </summary>
    private void InitHardModelPanel()
    {
        if (mStageInfo.StoryStage.is_challenge == 9)
        {
            HardDiffbg01.SetActive(true);
            mLeftTime.gameObject.SetActive(true);
            mLeftTime.text = string.Format("{0}[FEFACD]/{1}", mStageInfo.StoryStage.challenge_time - FindHardModeltimes(), mStageInfo.StoryStage.challenge_time);
        }
    }

    private void InitVeryHardModelPanel()
    {
        // Same layout for is_challenge 10, using diff2.
        if (mStageInfo.StoryStage.is_challenge == 10)
        {
            HardDiffbg02.SetActive(true);
            mLeftTime.gameObject.SetActive(true);
            mLeftTime.text = string.Format("{0}[FEFACD]/{1}", mStageInfo.StoryStage.challenge_time - FindHardModeltimes(), mStageInfo.StoryStage.challenge_time);
        }
    }

    /// <summary>
    /// Reads the use count from the user's ZhiXian record for this chapter and stage, or 0 when
    /// there is no record. It also caches the record in m_zhixianInfo.
    /// </summary>
    private int FindHardModeltimes()
    {
        int times = 0;
        m_zhixianInfo = GameRuntimeData.FindUserZhiXian(mStageInfo.StoryStage.chapter_id, mStageInfo.StoryStage.stage_id);
        if (m_zhixianInfo != null)
        {
            times = m_zhixianInfo.times;
        }
        return times;
    }

    /// <summary>
    /// Stores the stage as the last battle stage, and whether it had not yet been passed. For any
    /// nonzero battle_type it clears the hero-unlock stage; the main-unlock stage is cleared too
    /// when this stage is not the hero-unlock stage.
    /// </summary>
    protected void NoteBattleInfo()
    {
        UserRuntimeData.Share.LastBattleStageInfo = mStageInfo;
        UserRuntimeData.Share.StagePassCheck = !mStageInfo.IsPass;
        if (mStageInfo.StoryStage.battle_type != 0)
        {
            if (mStageInfo == UserRuntimeData.Share.UnlockHeroStageInfoForPosition)
            {
                UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
            }
            else
            {
                UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
                UserRuntimeData.Share.UnlockMainStageInfoForPosition = null;
            }
        }
    }

	/// <summary>
	/// The argument is unused, so OnBackKey passes null. It clears the stage-select flags and marks
	/// a return from the trial stage when StageNumber matches that string. It refreshes the hero
	/// rune or upgrade screen when opened from a hero screen, closes the widget, then routes by
	/// from.
	/// </summary>
	public void OnBtnClose(GameObject go)
	{
        StateStageSelect.isInStageInfo = false;
        GameRuntimeData.CurrentChuangguanChooseStageInfo = null;
        if (mStageInfo.StageNumber == MLString.shilian)
        {
            BattleStatus.backFromShilian = true;
        }
        // This refresh happens before CloseUI, while the widget still exists.
        if (from == BattleFromType.HeroInChuangGuan || from == BattleFromType.Hero)
        {
            if (StateHero.share.current is StateHeroRune)
            {
                StateHeroRune.share.UpdateUI();
            }
            else if (StateHero.share.current is StateHeroUpgrade)
            {
                StateHeroUpgrade.share.UpdateUI();
            }
        }
        CloseUI();

        switch (from)
        {
            case BattleFromType.AdventureStageInfo:
                // Opens the adventure menu first when it is not already open, then goes to the
                // event story.
                if (StateMainStage.share.m_stateAdventrueMenu == null)
                {
                    StateMainStage.share.OnAdventureMenuButton(null);
                }
                StateMainStage.share.ToEventStory(true);
                break;
            case BattleFromType.EventsStory:
                StateMainStage.share.ToEventStory(true);
                break;
            case BattleFromType.ChuangGuan:
                if (StateStageSelect.share != null)
                {
                    StateStageSelect.share.Guide();
                }
                break;
        }
	}

    /// <summary>
    /// Default close destroys the widget; subclasses may override it.
    /// </summary>
    protected virtual void CloseUI()
    {
        DestroyMe();
    }

    /// <summary>
    /// Does nothing without an action; otherwise runs the action, then destroys the widget.
    /// </summary>
    protected void OnBtnChangeFormation(GameObject go)
	{
        if (mChangeFormationAct != null)
        {
            mChangeFormationAct();
            DestroyMe();
        }
	}

    /// <summary>
    /// First refuses silently when an is_challenge 9 or 10 stage has no uses left. Then it records
    /// the stage id and checks action points, opening the purchase dialog when they fall short. If
    /// the battle line has room and none of the listed fight guides is running, it asks before
    /// fighting. Otherwise it goes straight to battle.
    /// </summary>
    protected virtual void OnBtnFight(GameObject go)
    {

        if (mStageInfo.StoryStage.is_challenge == 9)
        {
            // Example: challenge_time 3 with 3 uses gives 0, which is below 1, so the press is
            // ignored.
            if (mStageInfo.StoryStage.challenge_time - FindHardModeltimes() < 1)
            {
                return;
            }
        }

        if (mStageInfo.StoryStage.is_challenge == 10)
        {
            if (mStageInfo.StoryStage.challenge_time - FindHardModeltimes() < 1)
            {
                return;
            }
        }

        // Set before the action-point check because RequestBattle sends this value as enemy_id.
        GameRuntimeData.currentStage = mStageInfo.StoryStage.id;

        if (GameRuntimeData.userinfo.action_point < mStageInfo.StoryStage.cost)
        {
            if (buyActionPointCallback == null) buyActionPointCallback = () => 
            {
            };
            TopbarPanel.BuyActionPoint(buyActionPointCallback, MLString.Text00118, true);
        }
        else
        {
            if (CanAddToLine())
            {
                var v = GuideManager.Share.GetCurrentGuide();
                if (!(v == GuideType.Guide_1stChuangGuan_Fight || v == GuideType.Guide_2ndChuangGuan_Fight_Passing || v == GuideType.Guide_2ndChuangGuan_Fight || v == GuideType.Guide_4thChuangguan_Fight || v == GuideType.Guide_HeroStage_Fight))
                {
                    isPopUp = true;
                    var boxData = new WarningBoxData();
                    boxData.body = MLString.canadd2line;
                    boxData.Button2String = MLString.zhandoutext;
                    boxData.Button1String = MLString.Text00674;
                    // In the callback, 1 clears the stage-info flag and starts the battle, and 0
                    // runs the formation action. Any other value does neither, and isPopUp is
                    // cleared in every case.
                    WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, boxData, (i) =>
                    {
                        if (i == 1)
                        {
                            StateStageSelect.isInStageInfo = false;
                            GotoBattle();
                        }
                        else if (i == 0)
                        {
                            if (mChangeFormationAct != null)
                            {
                                mChangeFormationAct();
                            }
                        }
                        isPopUp = false;
                    }, true);
                    return;
                }
            }

            StateStageSelect.isInStageInfo = false;
            GameRuntimeData.CurrentChuangguanChooseStageInfo = null;
            GotoBattle();
        }
    }

    /// <summary>
    /// Records battle info, creates a loading screen, and registers it and the root with WWWCleaner
    /// for error handling before sending the request. currentInstanceStageId is reset to -1 right
    /// after sending.
    /// </summary>
    protected virtual void GotoBattle()
    {
        NoteBattleInfo();
        mLoadingUI = LoadingUI.Create(true);
        WWWCleaner.Get.AddErrorDestroyObject(mLoadingUI.gameObject);
        WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);
        RequestBattle(mStageInfo);
        GameRuntimeData.currentInstanceStageId = -1;
    }

    /// <summary>
    /// Sends a "story" battle-properties request with GameRuntimeData.currentStage as enemy_id and
    /// resets currentFriend. On a response it converts it with JsonResponse, stores it and the
    /// battle type, realtime flag and origin in BattleStatus, closes the widget and switches to the
    /// battle manager. A null response is logged and the widget stays open.
    /// </summary>
    protected void RequestBattle(StageInfo info)
    {
        var battleCardReq = new Card2pb.BattleCardsPropertyRequest();
        battleCardReq.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;
        battleCardReq.type = "story";
        var request = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, battleCardReq, (response) =>
        {
            if (response == null)
            {
                Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
                return;
            }
            response = BattleManager.share.JsonResponse(response);
            BattleStatus.battleInfo = response;
            BattleStatus.battleType = BattleType.ChuangGuan;
            BattleStatus.isRealtime = false;
            BattleStatus.from = from;

            CloseUI();

            StateManager.share.ToBattleManager();
        }, true, true, 100f);
        // If the request is already in the Error state when SendRequest2 returns, the widget
        // closes right away.
        if (request.state == WWWRequest.State.Error)
        {
            CloseUI();
        }
    }

    private void SetBaseInfo()
    {
        mName.text = mStageInfo.StoryStage.name();
        mDesc.text = mStageInfo.StoryStage.desc();
    }

    /// <summary>
    /// Sorts in descending order by comparing y to x. Example: values 5 for x and 3 for y give
    /// 3.CompareTo(5) &lt; 0, so x comes first.
    /// </summary>
    private int SortReward(RewardInfo x, RewardInfo y)
    {
        int xSortValue = x.GetSortValue();
        return y.GetSortValue().CompareTo(xSortValue);
    }

	/// <summary>
	/// Gathers reward rows whose id matches the stage's boss or global reward, keeps one entry per
	/// object type and id, sorts them, and fills up to REWARD_MAX slots. The remaining slots are
	/// hidden. In the three dungeon chapters, an operation with id 102 whose reward config contains
	/// "trial" adds an UP marker to every shown reward.
	/// </summary>
	private void SetRewards()
    {
        // The template is active while rewards are cloned, so AddChild copies start active; it is
        // hidden again at the end.
        mRewardPrefab.SetActive(true);
        var bossRewardId = mStageInfo.StoryStage.boss_reward_id;
        var globalRewardId = mStageInfo.StoryStage.global_reward_id;
        var allRewards = GameInfoDatabase.rewards.randRewardDetail.FindAll(x => x.reward_id ==  bossRewardId || x.reward_id == globalRewardId);
        var rewards = new List<RewardInfo>();
        foreach (var rrd in allRewards)
        {
            // A row with the same object type and id as an earlier one is skipped, so the first
            // row wins.
            var reward = rewards.Find(x => (int)x.ObjectType == rrd.type && x.ObjectID == rrd.object_id);
            if (reward != null) continue;
            var reward1 = new RewardInfo(rrd);
            rewards.Add(reward1);
        }
        rewards.Sort(SortReward);

        var isShowDouble = false;
        if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON || mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON || mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
        {
            var FindActivity = WidgetStateHuodong.FindOperationById(102);
            if (FindActivity != null)
            {
                var info = FindActivity.reward_info;
                foreach (var r in info)
                {
                    var configList = r.config;
                    var multi = r.multiple;
                    var isHaveSame = false;
                    foreach (var config in configList)
                    {
                        if (config == "trial")
                        {
                            isHaveSame = true;
                            break;
                        }
                    }
                    if (isHaveSame)
                    {
                        isShowDouble = true;
                        break;
                    }
                }
            }
        }
		List<Card2pb.RandRewardDetail> detaillist = new List<Card2pb.RandRewardDetail>();
        int index = 1;
        foreach (var reward in rewards)
        {
            if (index > REWARD_MAX) break;
            GameObject itemObj = mRewardIconObj[index - 1];
            itemObj.SetActive(true);
            // A slot keeps the RewardItem child from an earlier call, and a new clone is made only
            // when none exists.
            GameObject rewardItemObj = GenericHelper.FindChildByName(itemObj, RewardItemName, false);
            if (null == rewardItemObj)
            {
                rewardItemObj = NGUITools.AddChild(itemObj, mRewardPrefab);
                rewardItemObj.name = RewardItemName;
            }
            GameObject icon = GenericHelper.FindChildByName(rewardItemObj, "icon", false);
            Icons icons = Icons.Get(icon);
            icons.Init(reward);
            // Copied into a local so each press handler keeps its own reward.
            RewardInfo _rewardInfo = reward;
            UIEventListener.Get(rewardItemObj).onPress = delegate(GameObject go, bool state) {
                if (state)
                {
                    ShowTip(_rewardInfo);
                }
                else
                {
                    HideTip();
                }
            };

            if (isShowDouble)
            {
                GameObject doubleBG = GenericHelper.FindChildByName(rewardItemObj, "Sprite_double", true);
                UILabel doubleLable = GenericHelper.FindChildWidgetByName<UILabel>(rewardItemObj, "Label_double", true);
                doubleBG.SetActive(true);
                doubleLable.text = "UP";
            }
            ++index;
        }
        // Example: 4 rewards leave index at 5, so r_5 and r_6 are hidden.
        for (int i = index; i < REWARD_MAX + 1; ++i)
        {
            mRewardIconObj[i - 1].SetActive(false);
        }
        mRewardPrefab.SetActive(false);
    }

    /// <summary>
    /// Sets the add_lock sprite and its native size, and enables its Animator only for an unlocked
    /// slot; a null object does nothing.
    /// </summary>
    private void SetIconBg(GameObject go, string spriteName, bool isUnlock)
    {
        if (go != null)
        {
            // find bg
            UISprite sprite = GenericHelper.FindChildWidgetByName<UISprite>(go, "add_lock", false);
            if (sprite)
            {
                sprite.spriteName = spriteName;
                sprite.MakePixelPerfect();

                Animator anim = sprite.GetComponent<Animator>();
                anim.enabled = isUnlock;
            }
        }
    }

    /// <summary>
    /// A null object or a missing lock label leaves everything unchanged.
    /// </summary>
    private void SetLockText(GameObject go, string content)
    {
        if (go == null)
        {
            return;
        }
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(go, "lock_level_label", false);
        if (label != null)
        {
            label.text = content;
        }
    }

    /// <summary>
    /// Splits the stage's comma-separated event ids and adds each event's enemy to the dictionary
    /// when its id is not yet present. Existing keys are never overwritten. Ids that fail to parse,
    /// and events or enemies that are not found, are logged and skipped.
    /// </summary>
    public static void AddEventEnemies(Dictionary<int, Card2pb.Enemy> dictionary, int stageID)
    {
        var id = stageID;
        var stage = GameInfoDatabase.FindStage(id);
        if(stage == null)
        {
            return;
        }
        string eventIDList = stage.event_id;
        // Empty or "0" means the stage has no events.
        if (string.IsNullOrEmpty(eventIDList) || eventIDList == "0")
        {
            return;
        }
        string[] ids = eventIDList.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int r = 0;
            var isGood = int.TryParse(ids[i], out r);
            if (isGood)
            {
                Card2pb.StoryEvent ev = GameInfoDatabase.FindStoryEvent(r);
                if (ev == null)
                {
                    Logger.Out(string.Format("event not found {0} in stage {1}", r, id), LogLevel.ERROR);
                    continue;
                }
                var enemyID = ev.object_id;
                Card2pb.Enemy enemy = GameInfoDatabase.FindEnemy(enemyID);
                if (enemy == null)
                {
                    Logger.Out(string.Format("enemy not found {0} in event {1}", enemyID, r), LogLevel.ERROR);
                    continue;
                }
                if (!dictionary.ContainsKey(enemyID))
                {
                    dictionary.Add(enemyID, enemy);
                }
            }
            else
            {
                Logger.Out(string.Format("Illegal event id {0} in stage {1}", ids[i], id), LogLevel.ERROR);
            }
        }
    }

    /// <summary>
    /// Adds enemies from story-enemy rows whose story_id equals stageID. The first entry per enemy
    /// id wins, and enemies that are not found are skipped without logging.
    /// </summary>
    public static void AddStoryEnemies(Dictionary<int, Card2pb.Enemy> dictionary, int stageID)
    {
        var enemies = GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == stageID);
        foreach (var storyEnemy in enemies)
        {
            if (dictionary.ContainsKey(storyEnemy.enemy_id))
                continue;
            var enemy = GameInfoDatabase.FindEnemy(storyEnemy.enemy_id);
            if (enemy == null) continue;
            dictionary.Add(storyEnemy.enemy_id, enemy);
        }
    }

	/// <summary>
	/// Empty hook; UpdateInfo calls it after UpdateBaseUI.
	/// </summary>
	public virtual void UpdateSubUI()
	{

	}

    protected virtual void SetBtn()
    {
        if (mCostAP != null)
        {
            // Shows the action-point cost as a negative number; a cost of 6 gives "-6".
            mCostAP.text = "-" + mStageInfo.StoryStage.cost.ToString();  
        }
    }

    /// <summary>
    /// The default false hides the change-formation button.
    /// </summary>
    public void SetChangeFormBtnState(bool state = false)
    {
        this.mBtnChangeFormation.SetActive(state);
    }

    /// <summary>
    /// Also shows or hides the change button depending on whether an action was supplied. The three
    /// dungeon chapter ids select their own lines first; otherwise a Relay battle type selects the
    /// gold-rush line, and everything else uses the story line.
    /// </summary>
    public bool CanAddToLine()
    {
        mBtnChangeFormation.SetActive(mChangeFormationAct != null);
        var list = GameRuntimeData.GameUserInfo.userInfo.storyline;
        if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON)
        {
            list = GameRuntimeData.GameUserInfo.userInfo.yzslline;
        }
        else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON)
        {
            list = GameRuntimeData.GameUserInfo.userInfo.fsslline;
        }
        else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
        {
            list = GameRuntimeData.GameUserInfo.userInfo.nwslline;
        }
        else if (BattleStatus.battleType == BattleType.Relay)
        {
            list = GameRuntimeData.GameUserInfo.userInfo.goldrushline;
        }
        var result = GameRuntimeData.CanAddToLine(list);
        return result;
    }

    /// <summary>
    /// An unavailable sweep is drawn at half alpha with the lock icon shown; an available one is
    /// drawn fully opaque with the lock hidden.
    /// </summary>
    protected void SetSaodangAbleUI(bool isSaodangAble)
    {
        if (mBtnSweep != null && mBtnFight != null)
        {
            GameObject lockObj = GenericHelper.FindChildByName(mBtnSweep, "lockIcon", true);
            lockObj.gameObject.SetActive(false);
            if (isSaodangAble)
            {
                mBtnSweep.GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
            }
            else
            {
                mBtnSweep.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0.5f);
                lockObj.gameObject.SetActive(true);
            }
        }
    }

	/// <summary>
	/// True only when no story-line entry has position 2.
	/// </summary>
	private bool IsPo2Empty()
    {
        var result = true;

        var list = GameRuntimeData.GameUserInfo.userInfo.storyline;
        foreach (var pair in list)
        {
            if (pair.position == 2)
            {
                result = false;
                return result;
            }
        }

        return result;
    }

    /// <summary>
    /// Below unlock_hero_level[2] this reports false, the same as a filled slot, so Guide finishes
    /// the second change-line guide instead of stopping on it.
    /// </summary>
    private bool IsPo3Empty()
    {
        var result = true;

        if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[2])
        {
            result = false;
            return result;
        }
        var list = GameRuntimeData.GameUserInfo.userInfo.storyline;
        foreach (var pair in list)
        {
            if (pair.position == 3)
            {
                result = false;
                return result;
            }
        }
        return result;
    }


	private void OnBosstips(GameObject go, bool ispressed)
	{
	}

	/// <summary>
	/// Picks an entry of the static mdetaillist by the pressed object's name, then shows or hides
	/// the tip for it. An unmatched name leaves mdetail at its previous value.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
	{
        if (go.name.Equals("MissionRewardItem0"))
        {
            mdetail = mdetaillist[0];
        }
        else if (go.name.Equals("MissionRewardItem1"))
        {
            mdetail = mdetaillist[1];
        }
        else if (go.name.Equals("MissionRewardItem2"))
        {
            mdetail = mdetaillist[2];
        }
        else if (go.name.Equals("MissionRewardItem3"))
        {
            mdetail = mdetaillist[3];
        }
        else if (go.name.Equals("MissionRewardItem4"))
        {
            mdetail = mdetaillist[3];
        }
        var info = new RewardInfo(mdetail);
        if (ispressed)
        {
            ShowTip(info);
        }
        else
        {
            HideTip();
        }
    }
    /// <summary>
    /// Closes only when no sweep-choice, recharge or alchemy widget exists, no use-item dialog is
    /// open and no fight confirm box is showing; otherwise the key press is ignored.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (WidgetStateSweepChoice.share == null &&
                WidgetStateRecharge.share == null &&
                WidgetStateAlchemy.share == null
                && !TopbarPanel.isPopupUseItemDialog
                && !isPopUp
                )
        {
            OnBtnClose(null);
        }
    }
}
