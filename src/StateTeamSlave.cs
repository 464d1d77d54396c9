/*
 * Shows a five-slot main formation and a five-slot support formation read from StateTeam.share,
 * and lets the player rearrange the support cards by touch. OnEnter builds the UI prefab and sets
 * the orientation of three labels by language. Init then wires the buttons and label arrays and
 * runs CheckUnlock, CreateMainCard, CreateSlaveCard and UpdateSlaveNumber in that order, because
 * the card builders depend on the unlock counts and slot lists. The slaves array, the slaveSkills
 * labels and each card's position field are kept in step: position is rewritten to the slot index
 * so removal callbacks and TouchPlayer can find a card by it. Each OnUpdate runs TouchPlayer,
 * which picks a support card when a touch begins and swaps or moves it on release.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

//按城镇UI刷出的阵型里的佣兵
public class StateTeamSlave : SceneState
{
    /// <summary>
    /// Main cards from StateTeam.share; its Count also decides how many support slots keep an
    /// enabled collider in CreateSlaveCard.
    /// </summary>
    List<UserCardData> mainCard;
    /// <summary>
    /// Template child "cardiconprefab" of pgo_main; it is hidden in Init and cloned for each icon,
    /// and each clone is activated after placement.
    /// </summary>
    GameObject cardPrefab;
    /// <summary>
    /// The main frames "frame_1".."frame_5" under "mainframeGO", stored as indexes 0..4. Init
    /// clears the list before CreateMainCard appends, so running Init again still leaves five
    /// entries.
    /// </summary>
    List<Transform> mSlots = new List<Transform>();
    /// <summary>
    /// Support frames under "slaveframeGO"; index i matches slaves[i], slaveSkills[i] and a card's
    /// position after placement. TouchPlayer compares a hit transform against these entries to find
    /// the drop slot.
    /// </summary>
    List<Transform> mSlaveSlots = new List<Transform>();
    List<UILabel> mainLabels;

    /// <summary>
    /// Set to the latest instance in OnEnter and read through share.
    /// </summary>
    protected static StateTeamSlave mShare;

    bool m_isShow;
    bool m_changed;

    /// <summary>
    /// Support icon picked when a touch begins; it stays set across frames until a release places
    /// it or sends it back.
    /// </summary>
    PVPFormationIcon m_selectCardIcon;

    /// <summary>
    /// Support icon per slot; null marks an empty slot, which CreateSlaveCard(UserCardData) looks
    /// for and the removal callback restores.
    /// </summary>
    PVPFormationIcon[] slaves = new PVPFormationIcon[TEAMMAX];
    /// <summary>
    /// Skill text label per support slot; its text moves with the card when TouchPlayer swaps or
    /// moves one.
    /// </summary>
    UILabel[] slaveSkills = new UILabel[TEAMMAX];
    UILabel[] mainStates = new UILabel[TEAMMAX];
    UILabel[] slaveStates = new UILabel[TEAMMAX];

    public StateTeamSlave()
        : base()
    {
    }

    int mainNum = 0;
    int slaveNum = 0;
    /// <summary>
    /// Rotates which unlocked skill UpdateSkillDesc shows; the wrap at the end of that method keeps
    /// it in 0..999.
    /// </summary>
    protected int counter;
    float startPreportyTime;
    float preportySpan = 0.1f;
    /// <summary>
    /// Slot count per row; CheckUnlock reads unlock levels 0..4 for main slots and 5..9 for support
    /// slots.
    /// </summary>
    const int TEAMMAX = 5;
    protected ui_scene_teamslave ui;

    public override void OnEnter()
    {
        mShare = this;

        // CreateUI must run first, because every ui field used below comes from the component it
        // fetches.
        CreateUI();

        // For language "sc" the three text labels keep no rotation and grow only in height; for
        // any other value they grow freely and are turned -90 degrees about z.
        if (BattleStatus.curLanguage == "sc")
        {
            ui.mltext_slave.overflowMethod = UILabel.Overflow.ResizeHeight;
            ui.mltext_slave.transform.localEulerAngles = new Vector3(0f, 0, 0f);

            ui.mltext_main.overflowMethod = UILabel.Overflow.ResizeHeight;
            ui.mltext_main.transform.localEulerAngles = new Vector3(0f, 0, 0f);

            ui.mltext_skill.overflowMethod = UILabel.Overflow.ResizeHeight;
            ui.mltext_skill.transform.localEulerAngles = new Vector3(0f, 0, 0f);
        }
        else
        {
            ui.mltext_slave.overflowMethod = UILabel.Overflow.ResizeFreely;
            ui.mltext_slave.transform.localEulerAngles = new Vector3(0f, 0, -90f);

            ui.mltext_main.overflowMethod = UILabel.Overflow.ResizeFreely;
            ui.mltext_main.transform.localEulerAngles = new Vector3(0f, 0, -90f);

            ui.mltext_skill.overflowMethod = UILabel.Overflow.ResizeFreely;
            ui.mltext_skill.transform.localEulerAngles = new Vector3(0f, 0, -90f);
        }

        Init();
    }

    void Init()
    {
        // Close and OnHelp are hooked through GenericHelper with a click sound, and both receive
        // the clicked GameObject.
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, Close);
        GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnHelp);
        cardPrefab = ui.pgo_main.transform.Find("cardiconprefab").gameObject;

        cardPrefab.SetActive(false);

        m_changed = false;
        mSlots.Clear();
        mSlaveSlots.Clear();
        // Resetting slaves to null marks every support slot as empty before CreateSlaveCard fills
        // the slots from saved data.
        for (int i = 0; i < TEAMMAX; i++)
        {
            slaves[i] = null;
            slaveSkills[i] = null;

            slaveStates[i] = null;
            mainStates[i] = null;
        }

        slaveSkills[0] = ui.label_protip1;
        slaveSkills[1] = ui.label_protip2;
        slaveSkills[2] = ui.label_protip3;
        slaveSkills[3] = ui.label_protip4;
        slaveSkills[4] = ui.label_protip5;
        // Every support slot starts with the "no support" text; GetSkillDesc overwrites it for
        // filled slots.
        foreach (UILabel ul in slaveSkills)
        {
            ul.text = MLString.teamSlaveNo;
        }

        slaveStates[0] = ui.label_tip1;
        slaveStates[1] = ui.label_tip2;
        slaveStates[2] = ui.label_tip3;
        slaveStates[3] = ui.label_tip4;
        slaveStates[4] = ui.label_tip5;
        foreach (UILabel ul in slaveStates)
        {
            ul.text = string.Empty;
        }

        mainStates[0] = ui.label_maintip1;
        mainStates[1] = ui.label_maintip2;
        mainStates[2] = ui.label_maintip3;
        mainStates[3] = ui.label_maintip4;
        mainStates[4] = ui.label_maintip5;
        foreach (UILabel ul in mainStates)
        {
            ul.text = string.Empty;
        }

        // Order matters: CheckUnlock sets mainNum and slaveNum, CreateMainCard sets mainCard,
        // which CreateSlaveCard reads, and UpdateSlaveNumber shows slaveNum.
        CheckUnlock();
        CreateMainCard();
        CreateSlaveCard();
        UpdateSlaveNumber();
    }

    /// <summary>
    /// Counts unlocked slots by comparing the player level with unlock_hero_level. For example,
    /// with levels 1, 5, 10 for the first three slots and player level 7, main slots 0 and 1
    /// unlock, mainNum becomes 2, and slot 2 shows the unlock text with 10.
    /// </summary>
    void CheckUnlock()
    {
        mainNum = 0;
        for (int i = 0; i < TEAMMAX; i++)
        {
            int level = GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i];
            if (GameRuntimeData.userinfo.level >= level)
            {
                mainStates[i].text = string.Empty;
                mainNum++;
            }
            else
            {
                mainStates[i].text = string.Format(MLString.teamSlaveUnlock, level);
            }
        }

        slaveNum = 0;
        // Support slots use config entries 5..9; locked ones get empty text rather than an unlock
        // message, and only slaveNum records them.
        for (int i = 0; i < TEAMMAX; i++)
        {
            int level = GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i + TEAMMAX];
            if (GameRuntimeData.userinfo.level >= level)
            {
                slaveStates[i].text = string.Empty;
                slaveNum++;
            }
            else
            {
                slaveStates[i].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Shows the occupied support cards against the unlocked support slots, both formatted through
    /// teamSlaveNum.
    /// </summary>
    void UpdateSlaveNumber()
    {
        int occupiedCount = StateTeam.share.GetSlaveCard().Count;
        ui.label_teamnum.text = string.Format(MLString.teamSlaveNum, occupiedCount, slaveNum);
    }

    void CreateMainCard()
    {
        mainCard = StateTeam.share.GetMainCard();

        GameObject frame = GenericHelper.FindChildByName(ui.gameObject, "mainframeGO"); ;

        for (int i = 1; i <= TEAMMAX; i++)
        {
            Transform tr = frame.transform.Find("frame_" + i);
            mSlots.Add(tr);
        }

        int cnt = 0;
        foreach( UserCardData ucd in mainCard)
        {
            // Cards beyond mainNum are skipped with continue, so only the first mainNum cards in
            // list order get icons.
            if (cnt >= mainNum)
                continue;

            Transform transform = mSlots[cnt];
            GameObject icon = GameObject.Instantiate(cardPrefab);
            icon.transform.SetParent(transform);
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one;

            // Drag-drop and collider are removed so TouchPlayer's raycast cannot hit main icons;
            // only support icons move.
            UIDragDropItem did = icon.GetComponent<UIDragDropItem>();
            GameObject.Destroy(did);

            Collider collider = icon.GetComponent<Collider>();
            GameObject.Destroy(collider);

            icon.SetActive(true);

            // Both callback arguments are null here, while support icons pass a removal callback
            // as the fourth argument.
            PVPFormationIcon pvpFormationIcon = PVPFormationIcon.Create(icon,ucd,null,null );
            

            cnt++;
        }
}

    void CreateSlaveCard()
    {
        List<UserCardData> list = StateTeam.share.GetSlaveCard();
        
        GameObject frame = GenericHelper.FindChildByName(ui.gameObject, "slaveframeGO"); 

        for (int i = 1; i <= TEAMMAX; i++)
        {
            Transform tr = frame.transform.Find("frame_" + i);
            mSlaveSlots.Add(tr);
        }

        // A support slot keeps its collider only if a main card exists at that index. For example,
        // 3 main cards leave colliders on slots 0..2 and turn off slots 3 and 4.
        int cnt = mainCard.Count;
        for (int i = 0; i < TEAMMAX; i++)
        {
            if (i >= cnt)
            {
                mSlaveSlots[i].GetComponent<Collider>().enabled = false;
            }
        }

        for (int i = 0; i < list.Count; i++)
        {
            UserCardData ucd = list[i];
            // Stored positions up to 10 are used as the slot index directly, and larger ones are
            // reduced by 11; for example, position 13 maps to slot 2.
            int tempPos = ucd.position <= 10 ? ucd.position : ucd.position - 11;
            Transform transform = mSlaveSlots[tempPos];

            GameObject icon = GameObject.Instantiate(cardPrefab);
            // The icon becomes a sibling of the slot, not its child, and copies the slot's local
            // pose. Its name "card_<id>" is what TouchPlayer matches with StartsWith("card").
            icon.transform.SetParent(transform.parent);
            icon.name = "card_" + ucd.card_id.ToString();
            icon.transform.localPosition = transform.transform.localPosition;
            icon.transform.localRotation = transform.transform.localRotation;
            icon.transform.localScale = transform.transform.localScale;

            icon.SetActive(true);

            // Removal callback: it clears the slot's text and entry by the card's position, sets
            // position to 0, removes the card from StateTeam and refreshes the count. It relies on
            // position holding the slot index, which is assigned just below.
            PVPFormationIcon pvpFormationIcon = PVPFormationIcon.Create(icon, ucd, null, (s1) =>
            {
                slaveSkills[s1.position].text = MLString.teamSlaveNo;
                if (slaves[s1.position] != null)
                {
                    slaves[s1.position] = null;
                }
                s1.position = 0;
                StateTeam.share.RemoveSlaveCard(s1);
                UpdateSlaveNumber();
            });
            slaves[tempPos] = pvpFormationIcon;
            // Overwrites the stored position with the local slot index; from here on, every lookup
            // by position uses 0..4.
            ucd.position = tempPos;
            GetSkillDesc(ucd, tempPos);
        }
    }

    /// <summary>
    /// Puts a new support card in the first empty slot, scanning left to right. If all five slots
    /// are filled, nothing is created and the card's position is unchanged.
    /// </summary>
    public void CreateSlaveCard(UserCardData aUserCard)
    {
        //查找空slaves
        for (int i = 0; i < 5; i++)
        {
            if (slaves[i] == null)
            {
                Transform transform = mSlaveSlots[i];

                GameObject icon = GameObject.Instantiate(cardPrefab);
                icon.transform.SetParent(transform.parent);
                icon.name = "card_" + aUserCard.card_id.ToString();
                icon.transform.localPosition = transform.transform.localPosition;
                icon.transform.localRotation = transform.transform.localRotation;
                icon.transform.localScale = transform.transform.localScale;

                icon.SetActive(true);
                PVPFormationIcon pvpFormationIcon = PVPFormationIcon.Create(icon, aUserCard, null, (s1) =>
                {
                    slaveSkills[s1.position].text = MLString.teamSlaveNo;
                    if (slaves[s1.position] != null)
                    {
                        slaves[s1.position] = null;
                    }
                    s1.position = 0;
                    StateTeam.share.RemoveSlaveCard(s1);
                    UpdateSlaveNumber();
                });
                slaves[i] = pvpFormationIcon;
                aUserCard.position = i;
                GetSkillDesc(aUserCard, i);
                UpdateSlaveNumber();
                break;
            }
        }
    }

    /// <summary>
    /// Builds the slot's text from the unlocked skills, highest index first: each one adds its buff
    /// line followed by the value in NGUI green color markup. Skills with an empty buff string are
    /// skipped.
    /// </summary>
    void GetSkillDesc(UserCardData slaveCardData, int index)
    {
        if (slaveCardData != null)
        {
            bool unlock = false;
            StringBuilder sb = new StringBuilder();

            for (int skillidx = 2; skillidx >= 0; skillidx--)
            {
                // check unlock
                unlock = slaveCardData.SupportSkillUnlock(skillidx);
                if (unlock)
                {
                    int skillLevel = skillidx + 1;
                    int skillIndex = skillidx;

                    string buffString = string.Empty;
                    float value = 0f;
                    slaveCardData.GetServantSkill1AttrString(skillIndex, ref buffString, ref value);
                    if (string.IsNullOrEmpty(buffString))
                    {
                        continue;
                    }
                        sb.AppendLine(buffString);
                    sb.AppendFormat("[00ff00]+{0}[-]", value);
                }
            }

            this.slaveSkills[index].text = sb.ToString();
            // unlock holds the result for skill 0, the last one checked, so a locked skill 0
            // replaces the built text with the "no support" text.
            if (!unlock)
            {
                this.slaveSkills[index].text = MLString.teamSlaveNo;
            }
        }
    }

    /// <summary>
    /// Refreshes support labels in StateTeam's list order, not by card position, showing one skill
    /// each. The highest unlocked index k picks skill counter % (k+1); for example, k=2 and counter
    /// 7 shows skill 1. With an empty buff string, the skill name from SkillConfigInfo is shown
    /// instead, or nothing if that skill is not found.
    /// </summary>
    void UpdateSkillDesc()
    {
        List<UserCardData> slaveCardList = StateTeam.share.GetSlaveCard();

        for (int i = 0; i < TEAMMAX; i++)
        {
            UserCardData slaveCardData = null;
            if (slaveCardList.Count > i)
            {
                slaveCardData = slaveCardList[i];
            }
            if (slaveCardData != null)
            {
                bool unlock = false;

                for (int skillidx = 2; skillidx >= 0; skillidx--)
                {
                    // check unlock
                    unlock = slaveCardData.SupportSkillUnlock(skillidx);
                    if (unlock)
                    {
                        // get skillid
                        int skillLevel = skillidx + 1;
                        int skillIndex = counter % skillLevel;

                        string buffString = string.Empty;
                        float value = 0;
                        slaveCardData.GetServantSkill1AttrString(skillIndex, ref buffString, ref value);
                        if (string.IsNullOrEmpty(buffString))
                        {
                            int skillId = slaveCardData.GetSupportSkillId(skillIndex);
                            SkillDataInfo skillDataInfo = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
                            if (skillDataInfo != null)
                            {
                                slaveSkills[i].text = skillDataInfo.name;
                            }
                            else
                            {
                                slaveSkills[i].text = String.Empty;
                            }
                        }
                        else
                        {
                            // The value is truncated to int here, while GetSkillDesc formats the
                            // float.
                            slaveSkills[i].text = buffString + "\n+" + (int)value;
                        }
                        break;
                    }
                }
                if (!unlock)
                {
                    this.slaveSkills[i].text = MLString.teamSlaveNo;
                }
            }
        }

        // Wraps at 1000 so counter stays in 0..999; for example, 999 becomes 0.
        counter = ( counter + 1 ) % 1000;
    }

    /// <summary>
    /// Restores the hero display on StateTeam before leaving this state.
    /// </summary>
    void Close(GameObject go)
    {
        StateTeam.share.ShowHeros();
        this.OnLeave();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // After this, any method that reads ui needs OnEnter to run again.
        ui = null;
    }

    public override void OnUpdate()
    {
        // current is inherited from SceneState and is updated first when it is set.
        if (current)
            current.OnUpdate();

        TouchPlayer();
    }

    /// <summary>
    /// Handles only the first touch. A touch on a "card" object selects it; releasing over another
    /// card swaps the two, releasing over a support frame moves the card there, and releasing
    /// anywhere else sends it back.
    /// </summary>
    private void TouchPlayer()
    {
        bool touch = false, touchBegin = false, touchEnd = false;
        Vector3 posInput = new Vector3();
        if (Input.touchCount > 0)
        {
            touch = true;
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                touchEnd = true;
            }
            else if (Input.touches[0].phase == TouchPhase.Began)
            {
                touchBegin = true;
            }
            else if (Input.touches[0].phase == TouchPhase.Moved)
            {

            }
            posInput = Input.touches[0].position;
        }

        // touch is true whenever a touch exists, so this returns only when there is none; mouse
        // input is not read.
        if (!touch && !touchBegin && !touchEnd)
        {
            return;
        }

        // The selected icon's collider is off during the raycast so the hit finds what lies under
        // the dragged icon, and it is turned back on afterwards.
        if (null != m_selectCardIcon)
        {
            m_selectCardIcon.SetCollider(false);
        }
        bool hit = UICamera.Raycast(posInput);

        if (null != m_selectCardIcon)
        {
            m_selectCardIcon.SetCollider(true);
        }

        if (!hit)
        {
            if (touchEnd)
            {
                if (m_selectCardIcon)
                {
                    m_selectCardIcon.SetBack();
                    m_selectCardIcon = null;
                }
                touchEnd = false;
            }
            return;
        }

        GameObject go = UICamera.hoveredObject;

        if (null == m_selectCardIcon)
        {
            // Only objects whose names begin with "card" are picked; main icons lost their
            // collider in CreateMainCard and cannot be hit.
            if (go.transform.name.StartsWith("card"))
            {
                Transform transform = go.transform;
                m_selectCardIcon = transform.GetComponent<PVPFormationIcon>();
                m_selectCardIcon.SetFront();
            }
        }
        else
        {
            if (touchEnd)
            {
                if (go.transform.name.StartsWith("card"))
                {
                    PVPFormationIcon targetIcon = go.transform.GetComponent<PVPFormationIcon>();
                    // Both icons swap display positions; the slot indexes of both are then looked
                    // up in slaves so that data and labels can follow.
                    m_selectCardIcon.Swap(targetIcon, targetIcon.transform.localPosition);
                    int targetIndex = -1;

                    for (int i = 0; i < TEAMMAX; i++)
                    {
                        if (slaves[i] == targetIcon)
                        {
                            targetIndex = i;
                            break;
                        }
                    }

                    int selectedIndex = -1;
                    for (int i = 0; i < TEAMMAX; i++)
                    {
                        if (slaves[i] == m_selectCardIcon)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }

                    if (targetIndex == -1)
                    {
                        Debug.LogError("targetIndex = -1");
                    }
                    if (selectedIndex == -1)
                    {
                        Debug.LogError("selectedIndex = -1");
                    }

                    List<UserCardData> slaveCardLsit = StateTeam.share.GetSlaveCard();
                    // Data is found by position, which holds the slot index after CreateSlaveCard.
                    // Positions are exchanged only if the target has data, while the slaves
                    // entries and label texts are always exchanged.
                    UserCardData sourceData = slaveCardLsit.Find((s) => { return s.position == selectedIndex; });
                    UserCardData targetData = slaveCardLsit.Find((s) => { return s.position == targetIndex; });
                    //交换位置
                    int tempPos;
                    if (targetData != null)
                    {
                        tempPos = targetData.position;
                        targetData.position = sourceData.position;
                        sourceData.position = tempPos;
                    }

                    PVPFormationIcon tempTarget = slaves[targetIndex];
                    slaves[targetIndex] = slaves[selectedIndex];
                    slaves[selectedIndex] = tempTarget;
                    string tempSkill = slaveSkills[targetIndex].text;
                    slaveSkills[targetIndex].text = slaveSkills[selectedIndex].text;
                    slaveSkills[selectedIndex].text = tempSkill;
                    m_changed = true;
                }
                else if (go.transform.name.StartsWith("frame_"))
                {
                    int frameIndex = go.transform.name.IndexOf('_');
                    int targetIndex = -1;
                    // The drop index comes from matching the hit frame against mSlaveSlots; frames
                    // whose collider CreateSlaveCard disabled cannot be hit.
                    for (int i = 0; i < TEAMMAX; i++)
                    {
                        if (mSlaveSlots[i] == go.transform)
                        {
                            targetIndex = i;
                            break;
                        }
                    }

                    int sourceIndex = -1;
                    for (int i = 0; i < TEAMMAX; i++)
                    {
                        if (m_selectCardIcon == slaves[i])
                        {
                            sourceIndex = i;
                            break;
                        }
                    }

                    // Releasing over the card's own frame sends it back and clears the selection
                    // without changing data.
                    if (targetIndex == sourceIndex)
                    {
                        m_selectCardIcon.SetBack();
                        m_changed = true;
                        m_selectCardIcon = null;
                        return;
                    }

                    // On a move to a frame, the icon goes to the frame's local position and its
                    // data position becomes the target index. The old slot becomes empty and shows
                    // the "no support" text.
                    m_selectCardIcon.Swap(null, go.transform.localPosition);

                    if (targetIndex == -1)
                    {
                        Debug.LogError("targetIndex = -1");
                    }
                    if (sourceIndex == -1)
                    {
                        Debug.LogError("selectedIndex = -1");
                    }

                    List<UserCardData> slaveCardLsit = StateTeam.share.GetSlaveCard();
                    UserCardData sourceData = slaveCardLsit.Find((s) => { return s.position == sourceIndex; });

                    //交换位置
                    sourceData.position = targetIndex;

                    slaves[targetIndex] = slaves[sourceIndex];
                    slaves[sourceIndex] = null;
                    slaveSkills[targetIndex].text = slaveSkills[sourceIndex].text;
                    slaveSkills[sourceIndex].text = MLString.teamSlaveNo;
                    m_changed = true;
                }
                else
                {
                    // Any other hit object sends the icon back.
                    m_selectCardIcon.SetBack();
                }
                m_selectCardIcon = null;
                touchEnd = false;
            }
        }
    }

    /// <summary>
    /// Toggles the help window on each click.
    /// </summary>
    void OnHelp(GameObject go)
    {
        ui.pgo_helpwindow.SetActive(!ui.pgo_helpwindow.activeSelf);
    }

    /// <summary>
    /// Returns the instance set by the last OnEnter, or null before any.
    /// </summary>
    public static StateTeamSlave share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// Loads the screen prefab through CreateUIRoot and keeps its ui_scene_teamslave component for
    /// all later label and button access.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_teamSlave");
        ui = uiroot.GetComponent<ui_scene_teamslave>();
    }
}
