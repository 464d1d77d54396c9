/*
 * Runs step-by-step tutorial guides. A guide's group is its integer value divided by 100: for
 * example, guide 2201 belongs to group 22. Guide and group settings are loaded from guide.json.
 * Progress is kept in one save object: the current guide, its step, and a finish count for each
 * group. Every change to it is written to user settings, and it can be merged with a copy from the
 * server. InitData starts a guide only if that guide may run next, then builds the indicator,
 * dialog and mask for it. A click, the auto-destroy timer or an explicit Finish call ends the
 * guide, and finishing the last guide of a group adds to that group's count and clears the current
 * guide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;
using Card2pb;

/// <summary>
/// One component on the StateManager object, reached through Share, which also runs its one-time
/// setup; most members require that setup to have loaded the config and the save object first.
/// </summary>
public class GuideManager : MonoBehaviour {

	private const string kSaveData  = "GuideMngSaveData";
    private const string kGuideJson = "guide.json";

	/// <summary>
	/// Cached instance returned by Share; ToNull clears it so the next Share call finds or adds the
	/// component again and sets it up again.
	/// </summary>
	private static GuideManager mShare;
	public bool IsGuiding;
	private GuideBuilder builder;
	/// <summary>
	/// Guide data keyed by guide ID. This and groupDictionary are filled by LoadConfig, and lookups
	/// in either throw until it has run.
	/// </summary>
	private Dictionary<GuideType, GuideData> dataDictionary;
	private Dictionary<int, GuideGroupData> groupDictionary;
	private GuideConfig guideConfig;

    /// <summary>
    /// Progress that gets persisted; currentGuide and currentStep read and write through it, so it
    /// must be non-null before either is used.
    /// </summary>
    private GuideManagerSaveData gmSaveData;

    /// <summary>
    /// Holder object carrying a GuideFake for guides that are not force guides; OnClick uses it
    /// when the clicked object has no guide type attached.
    /// </summary>
    private GameObject mGuideCurrentObject = null;


    private GameObject ArrowOfSkill = null;
    private GameObject ArrowPoint = null;
    private GameObject mScreenTouchEffect = null;
    private ParticleSystem[] particleEffects = null;

    /// <summary>
    /// Set by every SaveData call and cleared by GetSaveData2Post, so each change is handed out for
    /// posting once.
    /// </summary>
    private bool SaveDataIsDirty = false;
	/// <summary>
	/// Once true, later calls to InitDataFromServer-triggering methods skip the server merge, and
	/// LoadLocalData stops overwriting the merged data.
	/// </summary>
	private bool IsInitFromServer = false;

    private Action autoDestroyAction = null;
    /// <summary>
    /// Seconds left before the current guide finishes by itself; -1 turns the countdown off.
    /// </summary>
    private float autoDestroyTimer = -1;

    private bool mFirstBattle = false;

    public const int StageForRune = 1122;
    public const int StageForEquip = 1123;
    public const int StageForCompose = 1201;
    public const int NextStageForCompose = 1223;
    public const int StageFor7Day = 1105;
    public const int NextStageFor7Day = 1125;
    public const int PAtkJewelID = 101;
    public const int MAtkJewelId = 201;
    public const long HolyKnightCardID = 3008L;
    public const long IceQueenCardID = 7009L;
    public const long MedusaCardID = 8003L;
    public const long EquipId = 0L;
    public const long KCardId = 5005L;

    public bool needToPrepare = true;

    /// <summary>
    /// Order matters: GetNextForceGuideGroup returns the first unfinished group in list order.
    /// </summary>
    private List<forceguideitem> forceguidegroup = new List<forceguideitem>();

    /// <summary>
    /// Clearing the server flag lets LoadLocalData reload from user settings, and the next lazy
    /// call merges server data in again.
    /// </summary>
    public void Reset()
    {
        IsInitFromServer = false;
        SaveDataIsDirty = false;
        gmSaveData = null;
        LoadLocalData();
    }

    /// <summary>
    /// Replaces progress with an empty save object and writes it to user settings, so every group
    /// reads as unfinished.
    /// </summary>
    public void ClearLocalData()
    {
        gmSaveData = new GuideManagerSaveData();
        SaveData();
    }

    public GuideManagerSaveData GetSaveData()
    {
        return gmSaveData;
    }

	/// <summary>
	/// Returns null while StateManager.share or its object is missing; otherwise it reuses or adds
	/// the component on that object.
	/// </summary>
	public static GuideManager Share
    {
        get
        {
            if (mShare == null)
            {
                if (StateManager.share != null && StateManager.share.gameObject != null)
                {
                    mShare = StateManager.share.gameObject.GetComponent<GuideManager>();
                    if (mShare == null)
                    {
                        mShare = StateManager.share.gameObject.AddComponent<GuideManager>();
                    }
                    if (mShare != null)
                    {
                        // Runs only when the cached instance was null, so config and resources are
                        // loaded once per instance.
                        mShare.InitGuidData();
                    }
                }
            }
            return mShare;
        }
    }

	// 解决循环引用问题 
	public static void ToNull(){
		if(mShare != null)
			mShare.Destroy();
		mShare = null;
	}

    /// <summary>
    /// Appends on every call; a repeated call duplicates the entries, but the lookups stop at the
    /// first match, so their results stay the same.
    /// </summary>
    public void InitForceGuideGroup()
    {
        forceguideitem mNew;

        mNew = new forceguideitem();
        mNew.groupid = 11;
        mNew.entry = 0;
        forceguidegroup.Add(mNew);
        mNew = new forceguideitem();
        mNew.groupid = 63;
        mNew.entry = 0;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 22;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);
        mNew = new forceguideitem();
        mNew.groupid = 60;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 65;
        mNew.entry = 0;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 50;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 23;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);
        mNew = new forceguideitem();
        mNew.groupid = 57;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 130;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);

        mNew = new forceguideitem();
        mNew.groupid = 64;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);
        mNew = new forceguideitem();
        mNew.groupid = 61;
        mNew.entry = 1;
        forceguidegroup.Add(mNew);
    }

    /// <summary>
    /// Only the first entry with this group ID decides the answer: entry 1 gives true, entry 0
    /// stops the search with false, and a group not in the list also gives false.
    /// </summary>
    public bool GroupStartFromMap( int groupid )
    {
        for( int i = 0 ; i < forceguidegroup.Count ; i++ )
        {
            if( forceguidegroup[i].groupid == groupid )
            {
                if (forceguidegroup[i].entry == 1)
                    return true;
                else
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 0 when every listed group is finished or the list is empty.
    /// </summary>
    public int GetNextForceGuideGroup()
    {
        for (int i = 0; i < forceguidegroup.Count; i++)
        {
            if (!IsGroupFinish(forceguidegroup[i].groupid ))
                return forceguidegroup[i].groupid;
        }
        return 0;
    }

	/// <summary>
	/// Example: guide 2201 gives group 22, which is in the list, so it counts as a force guide.
	/// </summary>
	bool IsForceGuide(GuideType guide){
		int group = (int)guide/100;
		for (int i = 0; i < forceguidegroup.Count; i++) {
			if(forceguidegroup[i].groupid == group){
				return true;
			}
		}
		return false;
	}

    public void Update()
    {
        UpdateTouchEffect();

        if (builder != null)
            builder.FollowTarget();

        // The timer only counts down while positive; it fires once, when it first drops below
        // zero.
        if (autoDestroyTimer > 0)
        {
            autoDestroyTimer -= Time.deltaTime;
            if (autoDestroyTimer < 0)
            {
                // If this finish completes the group, FinishGuideGroup has already set
                // autoDestroyAction to null, so the check below finds nothing to run.
                FinishCurrentGuide();

                if (autoDestroyAction != null)
                {
                    autoDestroyAction();
                }
                autoDestroyAction = null;
            }
        }
    }

    /// <summary>
    /// Reacts only to the first touch at the moment it begins, converting its screen position
    /// through the NGUI 2D camera.
    /// </summary>
    private void UpdateTouchEffect()
    {
        if (mScreenTouchEffect == null || StateManager.share == null)
            return;

        Vector3 worldPosition;

        Camera mCamera = StateManager.share.ngui_2d_camera;

        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
        {
            worldPosition = mCamera.ScreenToWorldPoint( Input.touches[0].position );

            PlayTouchEffect( worldPosition );
        }
    }

    private void PlayTouchEffect( Vector3 position )
    {
        // No effect is shown while time is stopped or the battle is paused.
        if (Time.timeScale == 0 || BattleManager.share.pauseGame) 
        {
            return;
        }

        if (mScreenTouchEffect != null)
        {
            mScreenTouchEffect.SetActive(true);
            mScreenTouchEffect.transform.position = position;

            // Emits one particle from each particle system under the effect object, so a tap shows
            // a single burst.
            foreach (ParticleSystem p in particleEffects)
            {
                p.Emit(1);
            }
        }
    }


    /// <summary>
    /// Every assignment writes the whole save object to user settings through SaveData.
    /// </summary>
    private GuideType currentGuide
    {
        get
        {
            return gmSaveData.cGuide;
        }
        set
        {
            gmSaveData.cGuide = value;
            SaveData();
        }
    }

    public GuideType GetCurrentGuide()
    {
        return currentGuide;
    }

    public void ClearCurrentGuide()
    {
        currentGuide = GuideType.Null;
    }

    /// <summary>
    /// Each set saves, so setting both currentGuide and currentStep writes twice.
    /// </summary>
    public GuideStepType currentStep
    {
        get
        {
            return gmSaveData.CurrentStep;
        }
        set
        {
            gmSaveData.CurrentStep = value;
            SaveData();
        }
    }

    /// <summary>
    /// LoadConfig comes first because the rollback inside later loading looks guides up in the
    /// config dictionaries.
    /// </summary>
    private void InitGuidData()
    {
        LoadConfig();
        InitLocalData();

        InitArrowPoint();
        InitScreenTouchEffect();
    }

    /// <summary>
    /// The arrow is created once and kept hidden; InitData shows it and moves it under the guide's
    /// link object when needed.
    /// </summary>
    private void InitArrowPoint()
    {
        if (ArrowPoint != null) {
            return;
        }
        GameObject tPref = ResManager.LoadNGUIRes("ArrowPoint");
        ArrowPoint = GameObject.Instantiate(tPref);
        ArrowPoint.SetActive(false);
 
    }

    /// <summary>
    /// Parented under the NGUI 2D root at the origin with unit scale, so positions from the 2D
    /// camera land in the same space.
    /// </summary>
    private void InitScreenTouchEffect()
    {
        if (mScreenTouchEffect != null)
            return;

        GameObject tPref = ResManager.LoadNGUIRes("ScreenTouch");


        mScreenTouchEffect = GameObject.Instantiate(tPref);
        mScreenTouchEffect.transform.parent = StateManager.share.ngui_2d_root.transform;

        mScreenTouchEffect.transform.localPosition = Vector3.zero;
        mScreenTouchEffect.transform.localScale = Vector3.one;

        // Passing true includes inactive children, which matters because the effect object is
        // deactivated right after.
        particleEffects = mScreenTouchEffect.GetComponentsInChildren<ParticleSystem>(true);

        mScreenTouchEffect.SetActive(false);
    }

	/// <summary>
	/// Reads guide.json as bytes through FileManager and parses it with LitJson into GuideConfig
	/// before building both lookup tables.
	/// </summary>
	private void LoadConfig(){

        string path = kGuideJson;

        byte[] bytes = FileManager.Get().GetBytes(path);
		using (TextReader sr = new StreamReader(new MemoryStream(bytes))) {
            guideConfig = JsonMapper.ToObject<GuideConfig>(sr);
		}

        groupDictionary = new Dictionary<int, GuideGroupData>();
        dataDictionary  = new Dictionary<GuideType, GuideData>();

        foreach (var groupData in guideConfig.GroupDatas) {
            // Dictionary.Add throws on a repeated group ID or guide ID, so each ID must appear
            // only once in the config.
            groupDictionary.Add(groupData.ID, groupData);

            foreach (var data in groupData.GuideDatas) {
                dataDictionary.Add((GuideType)data.ID, data);
            }
        }
	}

    /// <summary>
    /// Returns without marking anything when there is no user info or the server string is null or
    /// empty, so a later call will try again.
    /// </summary>
    public void InitDataFromServer()
    {
        if (GameRuntimeData.GameUserInfo == null)
            return;

        string str_SaveData_base64 = GameRuntimeData.GameUserInfo.userInfo.guide;

        if (str_SaveData_base64 == null || str_SaveData_base64.Equals(String.Empty))
            return;

        // Set before decoding, so even when the server data fails to parse, the merge is not
        // attempted again.
        IsInitFromServer = true;

        byte[] SaveData_bytes = System.Convert.FromBase64String(str_SaveData_base64);
        string str_SaveData = Encoding.Default.GetString(SaveData_bytes);

        GuideManagerSaveData sdataFromServer = null;
        // The text "empty" means the server holds no progress; a parse failure is swallowed, and
        // sdataFromServer stays null.
        if (str_SaveData != "empty")
        {
            try
            {
                sdataFromServer = JsonMapperExt.ToObject<GuideManagerSaveData>(str_SaveData);
            }
            catch (Exception)
            {
            }
        }

        if (gmSaveData == null)
            gmSaveData = new GuideManagerSaveData();

        // Adds only groups the local data lacks; where both sides have a group, the local record
        // is kept.
        if (sdataFromServer != null)
        {
            foreach (GuideSaveData sd in sdataFromServer.SaveDataDictionary.Values)
            {
                bool isKnown = false;
                foreach (GuideSaveData localData in gmSaveData.SaveDataDictionary.Values)
                {
                    if (localData.ID == sd.ID)
                    {
                        isKnown = true;
                        break;
                    }
                }
                if (!isKnown)
                {
                    gmSaveData.SaveDataDictionary.Add(sd.ID, sd);
                }
            }
        }

        // 如果存在，当前引导则对引导进度异常的数据进行回滚
        if (currentGuide != GuideType.Null) 
        {
            RollbackGuide();
        }
    }
	
	/// <summary>
	/// Makes sure a save object exists without reading anything stored.
	/// </summary>
	private void InitLocalData() {

        if (gmSaveData == null)
            gmSaveData = new GuideManagerSaveData();
	}

    private void LoadLocalData()
    {
        // Skipped after a server merge so that stored local data does not replace the merged
        // result.
        if (IsInitFromServer)
            return;

        gmSaveData = null;

        // For user ID "1" stored settings are not read, so progress starts empty.
        if (UserSetting.getUserID() != "1")
        {
            string SaveData = UserSetting.getCurUserSetting().getAttr(kSaveData, String.Empty);

            try
            {
                gmSaveData = JsonMapperExt.ToObject<GuideManagerSaveData>(SaveData);
            }
            catch (Exception)
            {
            }
        }

        if (gmSaveData == null)
            gmSaveData = new GuideManagerSaveData();

        // 如果存在，当前引导则对引导进度异常的数据进行回滚
        if (currentGuide != GuideType.Null) 
        {
            RollbackGuide();
        }
    }
    
    /// <summary>
    /// Called at load with a guide still current, to move progress back to a point the guide can
    /// safely restart from.
    /// </summary>
    public void RollbackGuide(){

        GuideData data;
        if (!dataDictionary.TryGetValue(currentGuide, out data))
        {
            currentGuide = GuideType.Null;
            return;
        }

        // 如果当前引导所有的追踪引导都完成， 则退出
        bool flag = false;

        //使用了图鉴功能后,成就也可以引导. 可能会触发这种情况.
        foreach(GuideSaveData sd in gmSaveData.SaveDataDictionary.Values)
        { 
            // The current guide is kept only if at least one group record is unfinished; with no
            // records at all, it is cleared.
            if( sd.Finish == false )
            { 
                flag = true; 
                break;
            }
        }

        // 退出
        if (flag == false)
        {
            currentGuide = GuideType.Null;
			return;
        }


        // 如果当前引导步骤结束， 则更换回前置引导
        if (currentStep == GuideStepType.End)
        {
            // A finished last guide means the whole group is done, so the group is counted instead
            // of rolled back.
            if (data.Seq == GuideSeqType.End || data.Seq == GuideSeqType.Start_End)
            {
                FinishGuideGroup(data.GroupID);
                return;
            }

            // For a finished middle guide, the rollback target is taken from the next guide's data
            // rather than the current one's.
            GuideType guide1 = (GuideType)((int)currentGuide + 1);
            if (!dataDictionary.TryGetValue(guide1, out data))
            {
	            currentGuide = GuideType.Null;
				return;
            }
        }

        // guide的，回滚引导
        {
            // Example: with current guide 1102 at step Begin and a Rolllback value of 1101,
            // current becomes 1101 at End, and CheckGuide then accepts 1102 again as current + 1.
            GuideType guide = (GuideType)data.Rolllback;
            if (guide == GuideType.Abort)
            {
                FinishGuideGroup(data.GroupID);
                return;
            }

            currentGuide = guide;
            currentStep = GuideStepType.End;
        }
    }

	/// <summary>
	/// Returns true when the guide becomes current, even if parent is null and nothing is drawn.
	/// </summary>
	public bool InitData(Transform parent, GuideType guideType) {
        if (Config.Get().NoGuide)
            return false;
        // Loads server progress lazily, before the first check needs it.
        if (!IsInitFromServer)
            InitDataFromServer();

		// CheckGuide can also create the group's save record through CheckGroup.
		if (CheckGuide(guideType)) {

            if( builder != null)
            {
                builder.Destroy();
                builder = null;
            }

            if ( mGuideCurrentObject != null)
            {
                DestroyObject(mGuideCurrentObject);
                mGuideCurrentObject = null;
            }

            // Fields are written directly so the new guide and step are saved in one write.
            gmSaveData.cGuide = guideType;
            gmSaveData.CurrentStep = GuideStepType.Begin;
            SaveData();

			if (dataDictionary.TryGetValue(guideType, out GuideData guideData)) {
				// With a null parent no builder, indicator or click handler is created, yet the
				// guide is still marked as current.
				if (parent != null) {

                    // Force guides get no GuideFake holder, so a click on an object without a
                    // guide type cannot finish them through OnClick.
                    if (IsForceGuide(guideType) == false)
                    {
                        mGuideCurrentObject = new GameObject();
                        mGuideCurrentObject.transform.parent = parent;

                        GuideFake tGF = mGuideCurrentObject.AddComponent<GuideFake>();
                        tGF.mCurrentType = guideType;
                    }

                    builder = new GuideBuilder(parent);
                    // The listed guides draw their builder at 65% size; all others use full size.
                    switch (guideType)
                    {
                        case GuideType.Guide_rune_upgradeok:
                        case GuideType.Guide_Click_BackBtn1:
                        case GuideType.Guide_select_diff2:
                        case GuideType.Guide_Click_BackBtn2:
                        case GuideType.Guide_Select_Diff3:
                            builder.scale(0.65f, 0.65f, 1f);
                            break;
                        default:
                            builder.scale(1f, 1f, 1f);
                            break;
                    }
					var offset = new Vector3(guideData.IndicatorOffsetX, guideData.IndicatorOffsetY, 0);

					var dialogOffset = new Vector3(guideData.DialogOffsetX, guideData.DialogOffsetY, 0);
					var dialogScale  = new Vector3(guideData.DialogScaleX, guideData.DialogScaleY, 1);
					var dialogDir    = guideData.DialogDir;

					var maskOffset   = new Vector3(guideData.MaskOffsetX, guideData.MaskOffsetY, 0);
					var maskScale    = new Vector3(guideData.MaskScaleX, guideData.MaskScaleY, 1);

                    var dialogMessage = string.Empty;
                    // Text is looked up under the key "guidetext" followed by the message ID, and
                    // only when that ID is positive; otherwise the dialog text is empty.
                    if (guideData.DialogMessageId > 0)
                    {
                        string key = "guidetext" + guideData.DialogMessageId;
                        dialogMessage = edStr.Inst.GetStr(key);
                    }


                    // The builder's setters chain, each returning the builder so the next can be
                    // applied.
                    builder.SetIndicator(guideData.IndicatorType, guideData.IndicatorDirection, offset)
						   .SetDialog(dialogMessage, dialogOffset, dialogScale, dialogDir)
						   .SetMask(guideData.MaskType, maskOffset, maskScale);					
				

                    GameObject parentObj = parent.gameObject;
                    // The halo arrow appears only when there is an indicator and the guide asks
                    // for a halo; otherwise any arrow left from a previous guide is hidden.
                    if ( guideData.IndicatorType != IndicatorType.None && guideData.HasHalo ) 
                    {
                        if( ArrowPoint == null)
                        {
                            InitArrowPoint();
                        }

                        ArrowPoint.SetActive(true);                                              

                        // Parenting the arrow to the builder's link object makes the arrow follow
                        // the target that FollowTarget tracks in Update.
                        ArrowPoint.transform.parent = builder.LinkObj.transform;

                        if ( guideData.MaskType == MaskType.None)
                        {
                            ArrowPoint.transform.localPosition = maskOffset; 
                        }
                        else
                        {
                            ArrowPoint.transform.localPosition = maskOffset; 
                        } 

                        ArrowPoint.transform.localScale = Vector3.one;                        
                    }else
                    if (ArrowPoint != null)
                    {
                        ArrowPoint.SetActive(false);
                    }

					// Tags the parent with this guide type so that OnClick on that object finishes
					// exactly this guide.
					GuidClickEvent guidClickEvent = GuidClickEvent.Get(parentObj);
					guidClickEvent.GuideType = guideType;

                    // Values are in seconds, counted down by Time.deltaTime in Update; 0 or less
                    // turns the timer off.
                    if (guideData.AutoDestroy > 0) {
                        autoDestroyTimer = guideData.AutoDestroy;
                    } else {
                        autoDestroyTimer = -1;
                    }
				}

                IsGuiding = true;

				return true;
			}
		}

		return false;
	}

	public bool IsCurrentGuide(GuideType _guideType) {
		return currentGuide == _guideType;
	}

	/// <summary>
	/// The guide handler is assigned first and the earlier delegate is added after it, so the guide
	/// step finishes before the object's own click logic runs.
	/// </summary>
	public void AddOnClick(GameObject go) {
		
		UIEventListener.VoidDelegate orig = UIEventListener.Get(go).onClick;
		UIEventListener.Get(go).onClick = OnClick;
		UIEventListener.Get(go).onClick += orig;
	}

	public GameObject GetIndicator() {
		if (builder == null)
			return null;
		return builder.IndicatorObj;
	}

	public GameObject GetMaskObj() {
		if (builder == null)
			return null;
		return builder.MaskObj;
	}
	/// <summary>
	/// Only the child UITexture named "Texture" under the mask is changed; without a builder, mask
	/// or texture nothing happens.
	/// </summary>
	public void SetMaskAlpha(float a) {
		if (builder == null)
			return;
		if (builder.MaskObj == null)
			return;

		UITexture texture = GenericHelper.FindChildWidgetByName<UITexture> (builder.MaskObj, "Texture", false);
		if (texture == null)
			return;
		
		texture.alpha = a;
	}
	/// <summary>
	/// Stops the head and text animations and sets both to the builder's stored rest positions, so
	/// the dialog does not animate in.
	/// </summary>
	public void DisableDialogAnim() { 
	
		if(builder == null)
			return;
		if(builder.DialogObj == null)
			return;
	
		UITexture _headTexture = GenericHelper.FindChildWidgetByName<UITexture>(builder.DialogObj,"HeadTexture",false);
		if(_headTexture != null){
			Animator animator = _headTexture.GetComponent<Animator>();
			if(animator != null){
				animator.enabled = false;
			}
			_headTexture.gameObject.transform.localPosition = builder.DialogHeadPos;
		}
		
		GameObject _textObj = GenericHelper.FindChildByPartName(builder.DialogObj,"Texture") ;
		if(_textObj != null){
			Animator textAnimator = _textObj.GetComponent<Animator> ();
			if(textAnimator != null){
				textAnimator.enabled = false;
			}
			_textObj.transform.localPosition = builder.DialogMessagePos;
		}
	}

	/// <summary>
	/// Example: with current guide 1101, only 1102 is accepted; with current 0, only a Start or
	/// Start_End guide whose group passes CheckGroup is accepted.
	/// </summary>
	public bool CheckGuide(GuideType guideType) {

        var currentGuideIndex = (int)currentGuide;
        var nextGuideIndex    = (int)guideType;

        if (!dataDictionary.TryGetValue(guideType, out GuideData nextData))
            return false;

        // 如果是起始引导
        if (currentGuideIndex == 0) {
            if (nextData.Seq == GuideSeqType.Start ||
                nextData.Seq == GuideSeqType.Start_End) {

                int groupID = nextData.GroupID;
                if (!CheckGroup (groupID))
                    return false;
            }
            else {
                return false;
            }
        }
        else {
            // Guides in a sequence must be started in strict +1 order, so a skipped or repeated ID
            // is rejected.
            if (nextGuideIndex != currentGuideIndex + 1){
                return false;
            }
        }

        return true;
	}

	/// <summary>
	/// Cleanup of time scale, arrow and builder happens before the guard below, so even a call for
	/// a guide that is not current clears the screen.
	/// </summary>
	private void FinishGuide(GuideType guideType){

        int iType0  = (int)guideType;
        int iType  = (int)currentGuide;
        int iStep = (int)currentStep;

        // Restores the battle's own time scale when a battle state exists, otherwise normal speed.
        if (Time.timeScale == 0) {
            if (StateBattleMain.share != null)
                StateBattleMain.share.SetBattleTimeScale();
            else
                Time.timeScale = 1;
        }
        if (ArrowPoint != null)
        {
            ArrowPoint.SetActive(false);
        }

        if (builder != null) {
            builder.Destroy();
            builder = null;
        }

		// A guide that is not current, or an already ended current guide, returns here, so a
		// repeated call cannot increment the group count twice.
		if (currentGuide != guideType)
			return;
		if (currentStep == GuideStepType.End)
			return;
		// Marked End before the config lookup, so an unknown guide still counts as ended.
		currentStep = GuideStepType.End;

        GuideData data;
        if (!dataDictionary.TryGetValue(guideType, out data)) {
            return;
        }

        if (data.Sync) {
            Sync ();
        }

        // Guides with the default sequence value or Start end only their own step; the remaining
        // sequence values also count a group finish.
        if (data.Seq == default(GuideSeqType) || data.Seq == GuideSeqType.Start) {
            return;
        }
		FinishGuideGroup(data.GroupID);
	}

	/// <summary>
	/// Refuses unknown or finished groups, players above a positive level limit, and groups whose
	/// mutex groups are finished.
	/// </summary>
	private bool CheckGroup(int groupID) {

        if (!groupDictionary.TryGetValue(groupID, out GuideGroupData groupData))
            return false;

        if (TryGetGuideSaveData(groupID, out GuideSaveData saveData) && saveData.Finish == true)
            return false;

        if (groupData.LimitLevel > 0 && GameRuntimeData.userinfo.level > groupData.LimitLevel)
            return false;

        foreach (int id in groupData.Mutex) {
            if (IsGroupFinish(id)) {
                return false;
            }
        }

        // Creates the record on success, so a started group has a save entry with Num 0 before it
        // is ever finished.
        if (saveData == null) {
            saveData = new GuideSaveData();
            saveData.ID     = groupID;
            saveData.Num    = 0;
            saveData.Finish = false;
            gmSaveData.SaveDataDictionary.Add(saveData.ID, saveData);
        }
		return true;
	}

	/// <summary>
	/// Example: guide 6301 checks group 63.
	/// </summary>
	public bool IsGroupFinish(GuideType _guideType) {

         int iGroupID = (int)_guideType / 100;

		return IsGroupFinish(iGroupID);
	}

	/// <summary>
	/// A group with no save record counts as unfinished.
	/// </summary>
	private bool IsGroupFinish(int groupID) {
        if (!IsInitFromServer)
            InitDataFromServer();

        if (TryGetGuideSaveData(groupID, out GuideSaveData guideSaveData) ) {   
			return guideSaveData.Finish;
        }

		return false;
	}

	/// <summary>
	/// Clicks on objects without a guide type fall back to the GuideFake holder, if one exists.
	/// </summary>
	public void OnClick(GameObject go) {

		var guideClickEvent = GuidClickEvent.Get(go);
		if (guideClickEvent == null || guideClickEvent.GuideType == GuideType.Null)
        {
            if (mGuideCurrentObject != null)
            {
                GuideFake tFK = mGuideCurrentObject.GetComponent<GuideFake>();
                if (tFK != null)
                {
                    // Ends the guide's step and then always counts a group finish for its group,
                    // whatever its sequence value.
                    FinishGuide(tFK.mCurrentType);
                    FinishGuideGroup((int)tFK.mCurrentType/100);

                    // 保险起见直接删除吧吧
                    DestroyObject(mGuideCurrentObject);
                }
            }
		
			return;
		}
        Debug.Log("一般来说不会有问题，但是引导挂的组件，和事件触发的组件不一致，引导就会断掉：请注意 " + go.name);


		// The clicked object's own guide type is used, which may differ from the current guide;
		// FinishGuide then only clears the screen.
		FinishGuide(guideClickEvent.GuideType);
	}
	public void OnMaskClick(GameObject go ) {
    }

	/// <summary>
	/// When no guide is running, only the time scale and visuals are restored, and progress is left
	/// untouched.
	/// </summary>
	public void FinishCurrentGuide() {

        if (!IsGuiding)
        {
            if (Time.timeScale == 0)
            {
                if (StateBattleMain.share != null)
                    StateBattleMain.share.SetBattleTimeScale();
                else
                    Time.timeScale = 1;
            }

            if (ArrowPoint != null)
            {
                ArrowPoint.SetActive(false);
            }

            if (builder != null)
            {
                builder.Destroy();
                builder = null;
            }
            return;
        }

        Debug.LogWarning("GuideManager.Share.Finish" + currentGuide);
        FinishGuide(currentGuide);
    }

	/// <summary>
	/// Finishes only when the given guide is the current one, so stale calls from old screens do
	/// nothing.
	/// </summary>
	public void Finish(GuideType guideType) {
        if (currentGuide == guideType)
            FinishGuide(guideType);
    }

    public void FinishCurrentGuideGroup()
    {
        FinishGuideGroup(currentGuide);
    }

    /// <summary>
    /// Checking first keeps a finished group's count from being raised again.
    /// </summary>
    public void FinishGroup(GuideType guideType)
    {
        if (!IsGroupFinish(guideType))
        {
            FinishGuideGroup(guideType);
        }
    }

    public void FinishGuideGroup(GuideType guideType) {

		int iGroupID = (int)guideType / 100;
		FinishGuideGroup(iGroupID);
	}

    /// <summary>
    /// Example: for a group with Max 2, the first call sets Num to 1 and leaves it unfinished; the
    /// second sets Num to 2 and marks it finished.
    /// </summary>
    private void FinishGuideGroup(int groupID) {

        if (!groupDictionary.TryGetValue(groupID, out GuideGroupData groupData))
            return;

        if (!TryGetGuideSaveData(groupID, out GuideSaveData saveData)) {
            saveData = new GuideSaveData();
            saveData.ID     = groupID;
            saveData.Num    = 0;
            saveData.Finish = false;
            gmSaveData.SaveDataDictionary.Add(saveData.ID, saveData);
        }

        saveData.Num++;
        if (saveData.Num >= groupData.Max) {
            saveData.Finish = true;
        }

        // 如果是当前引导组， 则再立即该引导组
        int currentGroupID = (int)currentGuide / 100;
        // If the current guide belongs to this group, it is dropped and guiding stops, even when
        // the group still needs more finishes.
        if (currentGroupID == groupID) {
            gmSaveData.cGuide = GuideType.Null;
            gmSaveData.CurrentStep = GuideStepType.Begin;
            IsGuiding = false;
        }

        SaveData();
        Sync();

        // Cancels any pending auto-finish, because the guide it was timing no longer applies.
        autoDestroyTimer = -1;
        autoDestroyAction = null;
    }

    /// <summary>
    /// Marks the group finished at once regardless of its Max, and leaves the current guide
    /// unchanged.
    /// </summary>
    public void InsertGuideGroup(GuideType aGroupType)
    {
        int groupID = (int)aGroupType / 100;

        GuideGroupData groupData;
        if (!groupDictionary.TryGetValue(groupID, out groupData))
            return;

        if (!TryGetGuideSaveData(groupID, out GuideSaveData saveData))
        {
            saveData = new GuideSaveData();
            saveData.ID = groupID;
            saveData.Num = 0;
            saveData.Finish = false;
            gmSaveData.SaveDataDictionary.Add(saveData.ID, saveData);
        }

        saveData.Num++;
        saveData.Finish = true;

        SaveData();
    }

	/// <summary>
	/// A last guide counts as a group finish; any other guide moves to the next ID at step Begin
	/// without drawing it.
	/// </summary>
	public void SkipGuide() {
		GuideType guideType = currentGuide;
		if (guideType == GuideType.Null)
			return ;
		if (builder != null) {
			builder.Destroy();
			builder = null;
		}
        if (!dataDictionary.TryGetValue(guideType, out GuideData data))
            return;

        if (data.Seq == GuideSeqType.End || data.Seq == GuideSeqType.Start_End)
        {
			FinishGuideGroup(data.GroupID);
        }
        else
        {
			gmSaveData.cGuide = (GuideType)((int)guideType + 1);
			gmSaveData.CurrentStep = GuideStepType.Begin;
            SaveData();
        }
	}

	/// <summary>
	/// Hides the shared visuals and removes the builder but keeps progress, the arrow objects and
	/// the instance.
	/// </summary>
	public void Destroy() {
		if (builder != null) {
			builder.Destroy();
			builder = null;
		}
        if( ArrowPoint != null)
        {
            ArrowPoint.SetActive(false);
        }

        if (ArrowOfSkill != null)
        {
            ArrowOfSkill.SetActive(false);
        }
    }

    private void Sync()
    {
    }

	/// <summary>
	/// Example: with current guide 1103, asking about 1101 returns true because it comes earlier in
	/// the same group; asking about 1103 returns whether its step is End.
	/// </summary>
	public bool IsGuideEnd(GuideType GuideType) {

        if (GuideType == GuideType.Null)
            return true;

        if (currentGuide == GuideType)
        {
            return currentStep == GuideStepType.End;
        }

        int groupID = (int)GuideType / 100;

        // 如果当前引导在进行中， 则返回
        if (currentGuide != GuideType.Null)
        {
            int currentGroupID = (int)currentGuide / 100;

            if (groupID == currentGroupID)
            {
                if (GuideType < currentGuide)
                    return true;
            }
        }

        // 如果组完成，返回true
        if (IsGroupFinish(groupID))
        {

            return true;
        }

		return false;
	}

    /// <summary>
    /// Returns false with a null result when no save object or dictionary exists, rather than
    /// throwing.
    /// </summary>
    private bool TryGetGuideSaveData(int groupID, out GuideSaveData guideSaveData)
    {
        if (gmSaveData == null || gmSaveData.SaveDataDictionary == null)
        {
            guideSaveData = null;
            return false;
        }

        return gmSaveData.SaveDataDictionary.TryGetValue(groupID, out guideSaveData);
    }

    /// <summary>
    /// Returns the first unfinished group in the dictionary's enumeration order, or 0 when there is
    /// none.
    /// </summary>
    public int CurrentUnfinishGroup() {
        if (gmSaveData == null || gmSaveData.SaveDataDictionary == null)
            return 0;

        foreach (GuideSaveData sd in gmSaveData.SaveDataDictionary.Values) {

            // groupid 66就是使用图鉴功能引起来的。这里需要需要跳过。
            if (sd.Finish == false && sd.ID != 66) {
                return sd.ID;
            }
        }
        return 0;
    }

    /// <summary>
    /// The removal is only in memory until the next SaveData call writes progress out.
    /// </summary>
    public void RemoveGroupFromSave(int groupid)
    {
        if (!IsInitFromServer)
            InitDataFromServer();

        if (gmSaveData == null || gmSaveData.SaveDataDictionary == null)
            return ;
       
        gmSaveData.SaveDataDictionary.Remove(groupid);
    }

    /// <summary>
    /// Serializes the whole save object to JSON under kSaveData in the current user's settings, and
    /// flags it for posting.
    /// </summary>
    private void SaveData() {

        SaveDataIsDirty = true;

        string gmSaveDataString = JsonMapper.ToJson(gmSaveData);
        UserSetting.getCurUserSetting().setAttr(kSaveData, gmSaveDataString, String.Empty);
    }

    /// <summary>
    /// Hands out the JSON once per change and returns null until progress changes again.
    /// </summary>
    public string GetSaveData2Post()
    {
        if (SaveDataIsDirty)
        {
            SaveDataIsDirty = false;
            string gmSaveDataString = JsonMapper.ToJson(gmSaveData);
            return gmSaveDataString;
        }
        return null;
    }

    public void setfirstbattle(bool flag)
    {
        mFirstBattle = flag;
    }

	#region Helpers

	public bool TryGetGroupData(int groupID, out GuideGroupData groupData) {
		return groupDictionary.TryGetValue(groupID, out groupData);
	}

	/// <summary>
	/// True only when the player has at least 10 scraps for card 7009 and does not yet own that
	/// card.
	/// </summary>
	public bool ReadyForCompose() {
		UserCardScrap scrap = GameRuntimeData.FindUserScrapByCard( 7009 );
		if (scrap == null) {
			return false;
		}
		if (scrap.number < 10) {
			return false;
		}

		UserCardData ud = GameRuntimeData.FindUserCardWithCardID( 7009 );
		if (ud != null) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// True when the player holds at least 10 scraps of equipment 0.
	/// </summary>
	public bool ReadyForEquip() {
		UserEquipScrap scrap = GameRuntimeData.FindUserScrapByEquip(0);
		if (scrap == null) {
			return false;
		}
		if (scrap.number < 10) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// True when the player holds at least 10 scraps for card 5005, whether or not the card is
	/// owned.
	/// </summary>
	public bool ReadyForAwaken() {
		UserCardScrap scrap = GameRuntimeData.FindUserScrapByCard( 5005 );
		if (scrap == null) {
			return false;
		}
		if (scrap.number < 10) {
			return false;
		}
		return true;
	}

	public bool ReadyFor7Days() {
		return UnlockHelper.Get7DayUnlock();
	}

	public bool ReadyForInlay() {
		if (!UnlockHelper.EquipEnchaseUnlock())
			return false;
		return true;
	}

	public const int EquipScrapID = 40705;
	/// <summary>
	/// Needs the feature unlocked and at least 20 of equipment scrap EquipScrapID.
	/// </summary>
	public bool ReadyForEquipScrapCombine() {
		if(!UnlockHelper.EquipEquipScrapUnlock())
			return false;
		UserEquipScrap scrap = GameRuntimeData.FindUserEquipScrap(EquipScrapID);
		if(scrap == null || scrap.number < 20)
			return false;
		return true;
	}

	public bool ReadyForEquipWash() {
		if(!UnlockHelper.EquipWashUnlock())
			return false;
		return true;
	}

	#endregion
}

/// <summary>
/// Serialized as a whole by LitJson, both to user settings and for posting; the dictionary is keyed
/// by group ID.
/// </summary>
public class GuideManagerSaveData
{
    public GuideManagerSaveData()
    {
    }

    public GuideType cGuide = GuideType.Null;
    public GuideStepType CurrentStep = GuideStepType.Begin;
	// 每个已完成引导小组的引导次数
    public Dictionary<int, GuideSaveData> SaveDataDictionary = new Dictionary<int, GuideSaveData>();
}

/// <summary>
/// Progress of one guide group, stored under its group ID.
/// </summary>
public class GuideSaveData {
    public int ID;
    /// <summary>
    /// Count of times the group was finished; FinishGuideGroup marks it finished once this reaches
    /// the group's Max.
    /// </summary>
    public int Num;
    /// <summary>
    /// Set by FinishGuideGroup at Max or by InsertGuideGroup at once; once set, CheckGroup refuses
    /// to start the group.
    /// </summary>
    public bool Finish;
}
