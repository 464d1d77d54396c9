/*
 * Drives the union academy screen: it shows one institute entry's name, its current and next
 * effect values, an experience bar and donate buttons. It also offers static helpers that compute
 * institute bonuses from the static table and the user's progress records. OnEnter builds the UI
 * root, InitUI looks up widgets, builds the plus-skill row, selects the first Establish-type
 * institute and renders it; UpdateInstituteUI later switches the selection by id and re-renders.
 * The selection is held in currentsociatyitem, currentusersociatyitem and IsCurrentInstitutenull,
 * which UpdateUI and InitDonateItem both read. OnUpdate refreshes the donation cooldown label
 * every frame, and the static mShare lets other widgets reach the open instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateUnionAcademy : SceneState {
    /// <summary>
    /// Donating is allowed only while fewer than this many whole hours remain on the institute
    /// cooldown; see CanDonate.
    /// </summary>
    private const int LIMITED_DONATE_HOURS = 2;

    private UILabel LabelName;
    private UILabel LabelCurrentInfo;
    private UILabel LabelNextInfo;
    private string StringCurrentInfo;
    private string StringNextInfo;
    private UILabel Labelitemexp;
    private int currentexp;
    private int wholeexp;
    private UISlider sliderexp;
    private UnionAcademyDonateItem donateItem;
    private UnionAcademyDonateItem extradonateItem;
    private UITexture AcademySkillIcon;
    private string InstituteName;
    public GameObject tableinstitute;
    private GameObject NormalDonateItem;
    private GameObject MultiDonateItem;
    public UILabel LabelTimeLimit;
    /// <summary>
    /// User progress record for the selected institute; replaced only when a matching record is
    /// found, otherwise it keeps the previous record while IsCurrentInstitutenull is set.
    /// </summary>
    private Card2pb.UserSociatyInstitute currentusersociatyitem = new Card2pb.UserSociatyInstitute();
    /// <summary>
    /// Selected static institute entry; its id, type, initial, grow, icon and maxlevel drive every
    /// displayed value and the donate panel state.
    /// </summary>
    public Card2pb.SociatyInstitute currentsociatyitem = new Card2pb.SociatyInstitute ();
    /// <summary>
    /// True when no user record matched the selected institute; InitUIData then shows level-one
    /// values and an empty 0/10000 experience bar.
    /// </summary>
    private bool IsCurrentInstitutenull;
    private GameObject BtnRule;
    private GameObject sliderobj;
    private UILabel Label_unlock;
    private int Ismultipydonate = 1;
    private int firstbtn = 1;

    public List<GameObject> ListObjfirstlayer = new List<GameObject>();
    public List<GameObject> ListObjNextlayer = new List<GameObject>();
    public UnionAcademyPlusNextItem currentplusnextitem;
    public GameObject anim_tree_gainItem;
    private UILabel Label_con1_value;
    private UILabel Label_con2_value;
    /// <summary>
    /// Set while a help or donate popup is open so OnBackKey does not leave the screen underneath
    /// it.
    /// </summary>
    public bool isPopUp = false;

    public struct UnionAcademySkill {
        public int skillid;
        public int skilllevel;
    }

    /// <summary>
    /// Set true at the end of InitUI; nothing in this class resets it.
    /// </summary>
    public static bool IsInAcadHint = false;
    /// <summary>
    /// Shared result list filled by FindInstituteItemByType; each call clears it first, so it holds
    /// only the most recently requested type.
    /// </summary>
    public static List<Card2pb.SociatyInstitute> CurrentTypeInstitue = new List<Card2pb.SociatyInstitute>();

    // 经验卡经验
    public static int initialexp = 10000;
    // 每级升级增加
    public static int updataexp = 8000;

    /// <summary>
    /// Points at the instance that last ran OnEnter; OnLeave does not clear it.
    /// </summary>
    protected static StateUnionAcademy mShare = null;
    public static StateUnionAcademy share { get { return mShare; } }

    protected ui_union_academy ui;
    /// <summary>
    /// Must run before InitUI, because every widget lookup searches under the root created here.
    /// </summary>
    protected void CreateUI() {
        CreateUIRoot("ui_union_academy");
        ui = uiroot.GetComponent<ui_union_academy>();
    }

    #region Life

    public StateUnionAcademy() {
    }

    /// <summary>
    /// Order matters: mShare is set first so components created during InitUI can reach this
    /// instance, and UpdateUI needs the widgets and selection that InitUI sets up.
    /// </summary>
    public override void OnEnter() {
        mShare = this;
        CreateUI();
        InitUI();
        UpdateUI();
    }

    /// <summary>
    /// Drops the ui reference and destroys the shared union top bar that InitUI created.
    /// </summary>
    public override void OnLeave() {
        base.OnLeave();
        this.ui = null;
        UnionTopbar.Share.Destroy();
    }

    /// <summary>
    /// Remaining seconds are the cooldown end minus server time, and integer division by 3600 gives
    /// whole hours. Example: 7300 seconds left gives 2 hours, not below 2, so donating is refused;
    /// 7199 left gives 1 and is allowed. An expired cooldown gives zero or negative hours and
    /// returns true.
    /// </summary>
    public static bool CanDonate() {
        var mSecDiff = GameRuntimeData.userinfo.instituteCd.cd - GameRuntimeData.userinfo.now_server_time;
        var hours = mSecDiff / 3600;
        var mins = mSecDiff % 3600 / 60;
        var sec = mSecDiff % 60;
        if (hours < LIMITED_DONATE_HOURS) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Opens the private conversation in the chat panel, then sends OnClick to the screen's chat
    /// button so the panel is shown through the same handler as a manual tap.
    /// </summary>
    public void ToPrivateChat(String name, long userId) {
        GameObject Btn = GenericHelper.FindChildByName(mUIRoot, "btn_chat", true);
        ChatPanelNew.Share.ToPrivateChat(name, userId);
        Btn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Once the user is flagged as removed from the union this returns immediately, so the removal
    /// popup is raised only once; a sociaty_id of 0 sets that flag and offers a return to the main
    /// menu.
    /// </summary>
    public override void OnUpdate() {
        if (StateUnionLobby.share.isfired) {
            return;
        }
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0) {
            StateUnionLobby.share.isfired = true;
            TopbarPanel.PopupTip(string.Empty, MLString.union_fired, delegate {
                StateUnionLobby.share.Back2MainMenu();
            }, null);
            return;
        }
        if (LabelTimeLimit != null) {
            string day;
            TimeSpan DiffTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.instituteCd.cd) - MyTime.ConvertUnixTimeToDateTime((GameRuntimeData.userinfo.now_server_time));
            day = DiffTime.Hours.ToString();
            // Formats the remaining cooldown as HH:MM:SS, e.g. 3725 seconds gives 01:02:05; hours
            // are not wrapped at 24, so 90000 seconds shows 25:00:00.
            var mSecDiff = GameRuntimeData.userinfo.instituteCd.cd - GameRuntimeData.userinfo.now_server_time;
            var hours = mSecDiff / 3600;
            var mins = mSecDiff % 3600 / 60;
            var sec = mSecDiff % 60;
            LabelTimeLimit.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hours, mins, sec);
            // Turns red while donations are blocked; the color is set back to white only once the
            // cooldown has fully expired below.
            if (!CanDonate()) {
                LabelTimeLimit.color = Color.red;
            }
            // After expiry the difference is negative, so the label is overwritten with zeros and
            // restored to white.
            if ((GameRuntimeData.userinfo.instituteCd.cd - GameRuntimeData.userinfo.now_server_time) < 0) {
                LabelTimeLimit.text = string.Format("{0:D2}:{1:D2}:{1:D2}", "00", "00", "00");
                LabelTimeLimit.color = Color.white;
            }
        }
        // Skipped together with the timer while the removal check returns early.
        UnionTopbar.Share.OnUpdate();
    }

    private void InitUI() {
        // Starts as "no record" so InitInstituteItem only clears it on a real match; the title
        // appends the union's institute level after "LV".
        IsCurrentInstitutenull = true;
        string titleName = MLString.union_buildingname_research + " LV" + GameRuntimeData.GameUserInfo.userSociaty.institute_level;
        UnionTopbar.CreateTopbar(mUIRoot, titleName);
        LabelName = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_name", false);
        LabelCurrentInfo = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_current_desc", false);
        LabelNextInfo = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_next_desc", true);
        AcademySkillIcon = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "plus_skill_icon", false);
        sliderobj = GenericHelper.FindChildByName(mUIRoot, "slider_bar_exp", false);
        BtnRule = GenericHelper.FindChildByName(mUIRoot, "btn_rule", false);
        // The exp label is searched under the slider object, so sliderobj must be resolved first.
        Labelitemexp = GenericHelper.FindChildWidgetByName<UILabel>(sliderobj, "label_exp", false);
        tableinstitute = GenericHelper.FindChildByName(mUIRoot, "Table", false);
        NormalDonateItem = GenericHelper.FindChildByName(mUIRoot, "normal_donate", true);
        MultiDonateItem = GenericHelper.FindChildByName(mUIRoot, "multi_donate", true);
        LabelTimeLimit = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_reserchtime", true);
        GameObject BtnBack = GenericHelper.FindChildByName(mUIRoot, "btn_back", true);
        Label_unlock = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_unlock", true);
        Label_unlock.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(BtnBack, OnBtnBack, string.Empty);
        GenericHelper.NGUIOnClickSound(BtnRule, OnBtnRule, string.Empty);
        InitplusItem();
        InitInstituteItem();
        Initanim_tree_gainItem();
        // Re-selects by the id chosen in InitInstituteItem, which rebinds the user record and
        // performs the first UpdateUI.
        UpdateInstituteUI(currentsociatyitem.id);
        IsInAcadHint = true;
        // Repositions the table again 0.1 seconds later, after the row added in InitplusItem has
        // been laid out in the hierarchy.
        Invoke("UpdateTable",0.1f);
        GameObject Btn = GenericHelper.FindChildByName(mUIRoot, "btn_chat", true);
        GenericHelper.NGUIOnClickSound(Btn, this.OnChat, string.Empty);
    }

    #endregion
    #region Init
    /// <summary>
    /// Takes the first static entry of the Establish type; if none exists, currentsociatyitem keeps
    /// its freshly constructed default.
    /// </summary>
    private void InitInstituteItem() {
        foreach (Card2pb.SociatyInstitute institute in GameInfoDatabase.info.sociatyInstitute) {
            if (institute.type == (int)SocialInstituteType.Establish) {//建造
                currentsociatyitem = institute;
                break;
            }
        }
        FindUserInstituteItem(currentsociatyitem);
    }

    /// <summary>
    /// Two passes. The first stops at the first user record whose skill_id equals id, and each
    /// non-null, non-matching record seen before that sets IsCurrentInstitutenull to true; with no
    /// records at all the flag keeps its old value. The second pass picks the static entry with
    /// this id, and the last match wins if ids repeat.
    /// </summary>
    private void UpdateInsitituteItem(int id) {
        foreach (Card2pb.UserSociatyInstitute userinstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
            if (userinstitute != null) {
                if (userinstitute.skill_id == id) {
                    currentusersociatyitem = userinstitute;
                    IsCurrentInstitutenull = false;
                    break;
                } else {
                    IsCurrentInstitutenull = true;
                }
            }
        }
        foreach (Card2pb.SociatyInstitute institute in GameInfoDatabase.info.sociatyInstitute) {
            if (institute != null && institute.id == id) {
                currentsociatyitem = institute;
            }
        }
    }

    /// <summary>
    /// Same user-record matching as the first pass of UpdateInsitituteItem, done against a given
    /// static entry; currentsociatyitem is left unchanged.
    /// </summary>
    private void FindUserInstituteItem(Card2pb.SociatyInstitute institute) {
        foreach (Card2pb.UserSociatyInstitute userinstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
            if (userinstitute != null) {
                if (userinstitute.skill_id == institute.id) {
                    currentusersociatyitem = userinstitute;
                    IsCurrentInstitutenull = false;
                    break;
                } else {
                    IsCurrentInstitutenull = true;
                }
            }
        }
    }
    //根据SociatyInstitute得到UserSociatyInstitute
    public static Card2pb.UserSociatyInstitute FindUserInstitue(Card2pb.SociatyInstitute institute) {
        // Returns a new empty record when nothing matches, so callers test id == 0 or read level
        // directly; with several matches the last one wins.
        Card2pb.UserSociatyInstitute mUserSociatyInstitute = new Card2pb.UserSociatyInstitute();
        foreach (Card2pb.UserSociatyInstitute userinstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
            if (userinstitute != null && userinstitute.skill_id == institute.id) {
                mUserSociatyInstitute = userinstitute;
            }
        }
        return mUserSociatyInstitute;
    }
    //根据类型得到SociatyInstitute
    public static void FindInstituteItemByType(int Type) {
        // Cleared first so results of an earlier type never remain.
        CurrentTypeInstitue.Clear();
        foreach (Card2pb.SociatyInstitute institute in GameInfoDatabase.info.sociatyInstitute) {
            if (institute.type == Type) {
                CurrentTypeInstitue.Add(institute);
            }
        }
    }

    // 联合升级技能影响的数值
    public static int GetUnionVolume() {
        // Kept only if the table has no LeadArmy entry. For LeadArmy, a user without a record gets
        // initial, otherwise initial + (level - 1) * grow; e.g. initial 20, grow 2, level 4 gives
        // 26.
        float volume = 20f; // 带团改此数值
        Card2pb.UserSociatyInstitute userskill;
        foreach (Card2pb.SociatyInstitute skill in GameInfoDatabase.info.sociatyInstitute) {
            if (skill.id == (int)SkillID.LeadArmy) {
                userskill = FindUserInstitue(skill);
                if(userskill.id == 0) {
                    volume = skill.initial;
                } else {
                    volume = (FindUserInstitue(skill).level - 1) * skill.grow + skill.initial;
                }
            }
            // StreamlineDomination stacks on the LeadArmy value; when the user's level for it is
            // below 1, the volume computed so far is returned at once and the scan ends.
            if (skill.id == (int)SkillID.StreamlineDomination) {
                if (FindUserInstitue(skill) == null) {
                    return (int)volume;
                } else {
                    if (FindUserInstitue(skill).level < 1) {
                        return (int)volume;
                    }
                }
                // The LeadArmy base is recomputed here, independent of table order. Example:
                // LeadArmy initial 20, grow 2, level 4 gives 26; with StreamlineDomination grow 3
                // at level 3 the volume becomes 26 + 2 * 3 = 32.
                Card2pb.SociatyInstitute firstskill = findsocialskill((int)SkillID.LeadArmy);
                float currentvalue = 0f;
                if (firstskill != null) {
                    Card2pb.UserSociatyInstitute userfirstskill = FindUserInstitue(firstskill);
                    currentvalue = firstskill.initial + ((userfirstskill.level - 1) * firstskill.grow);
                }

                // A zero LeadArmy base leaves the volume from the earlier branch in place.
                if (currentvalue != 0f) {
                    volume = (FindUserInstitue(skill).level - 1) * skill.grow + currentvalue;
                }
            }

        }
        return (int)volume;
    }

    private void InitUIData() {
        //Institute Name
        if (currentsociatyitem != null) {
            InstituteName = currentsociatyitem.name();
        } else {
            InstituteName = string.Empty;
        }

        //current，next Desc
        if (currentsociatyitem != null) {
            if (!IsCurrentInstitutenull) {
                // A level L shows initial + (L - 1) * grow and next shows initial + L * grow; e.g.
                // initial 5, grow 1.5, level 3 gives 8 and 9.5. A level-0 record is shown like
                // level 1.
                float currentvalue = ((currentusersociatyitem.level - 1) * currentsociatyitem.grow) + currentsociatyitem.initial;
                float nextvalue = (currentusersociatyitem.level * currentsociatyitem.grow) + currentsociatyitem.initial;
                if (currentusersociatyitem.level == 0) {
                    currentvalue = currentsociatyitem.initial;
                    nextvalue = (currentsociatyitem.grow) + currentsociatyitem.initial;
                }
                // LeadArmy and StreamlineDomination are shown as counts with the strren suffix;
                // every other institute is shown as a percentage.
                if (currentsociatyitem.id == (int)SkillID.LeadArmy) {
                    StringCurrentInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), currentvalue, MLString.strren);
                    StringNextInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), nextvalue, MLString.strren);
                    // At level 16 the next-level line is replaced by the full-level text;
                    // percentage institutes switch at level 21 instead.
                    if (currentusersociatyitem.level - 1 == 15) {
                        StringNextInfo = MLString.academyskillareadyfull;
                    }
                } else if (currentsociatyitem.id == (int)SkillID.StreamlineDomination) {
                    Card2pb.SociatyInstitute firstskill = findsocialskill((int)SkillID.LeadArmy);
                    float currentvalue1 = 0f;
                    if (firstskill != null) {
                        Card2pb.UserSociatyInstitute userfirstskill = FindUserInstitue(firstskill);
                        currentvalue1 = firstskill.initial + ((userfirstskill.level - 1) * firstskill.grow);
                    }
                    // StreamlineDomination adds its own (level - 1) * grow to the LeadArmy value,
                    // matching the total that GetUnionVolume returns.
                    currentvalue = currentvalue1 + ((currentusersociatyitem.level - 1) * currentsociatyitem.grow);
                    nextvalue = currentvalue1 + ((currentusersociatyitem.level) * currentsociatyitem.grow);
                    StringCurrentInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), currentvalue, MLString.strren);
                    StringNextInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), nextvalue, MLString.strren);
                    if (currentusersociatyitem.level - 1 == 15) {
                        StringNextInfo = MLString.academyskillareadyfull;
                    }
                } else {
                    StringCurrentInfo = currentsociatyitem.desc() + currentvalue + "%";
                    StringNextInfo = currentsociatyitem.desc() + (nextvalue) + "%";
                    if (currentusersociatyitem.level - 1 == 20) {
                        StringNextInfo = MLString.academyskillareadyfull;
                    }
                }
            } else {
                // With no user record the current line shows initial and the next line shows
                // initial + grow.
                float currentvalue = (0)*currentsociatyitem.grow + currentsociatyitem.initial;
                float nextvalue = (1 * currentsociatyitem.grow) + currentsociatyitem.initial;
                if (currentsociatyitem.id == (int)SkillID.LeadArmy || currentsociatyitem.id == (int)SkillID.StreamlineDomination) {
                    StringCurrentInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), currentvalue, MLString.strren);
                    StringNextInfo = string.Format("{0} {1} {2}", currentsociatyitem.desc(), nextvalue, MLString.strren);
                } else {
                    StringCurrentInfo = currentsociatyitem.desc() + currentvalue + "%";
                    StringNextInfo = currentsociatyitem.desc() + (nextvalue) + "%";
                }
            }

        }

        //exp
        if (!IsCurrentInstitutenull) {
            // Required experience is 10000 + 8000 * (level - 1); e.g. level 3 needs 26000, and a
            // level-0 record gives 2000.
            currentexp = currentusersociatyitem.exp;
            wholeexp = initialexp + (updataexp * (currentusersociatyitem.level - 1));
        } else {
            currentexp = 0;
            wholeexp = initialexp;
        }
    }

    //根据SociatyInstitute.id获取
    public static Card2pb.SociatyInstitute findsocialskill(int id) {
        // Returns a default-constructed entry when no id matches; with duplicate ids the last
        // match wins.
        Card2pb.SociatyInstitute currentsociatyitem = new Card2pb.SociatyInstitute();
        foreach (Card2pb.SociatyInstitute item in GameInfoDatabase.info.sociatyInstitute) {
            if (item.id == id) {
                currentsociatyitem = item;
            }
        }
        return currentsociatyitem;
    }
    // 根据变态 判断加成数值
    public static float GetInstitutePlus(int instituteid) {
        Card2pb.SociatyInstitute currentsociatyitem = new Card2pb.SociatyInstitute();
        foreach (Card2pb.SociatyInstitute initem in GameInfoDatabase.info.sociatyInstitute) {
            if (initem.id == instituteid) {
                currentsociatyitem = initem;
            }
        }
        // Stays 0 when the user has no record with this skill_id; with several matching records
        // the last one in dictionary order decides.
        float grow = 0;
        foreach (Card2pb.UserSociatyInstitute userinstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
            if (userinstitute.skill_id == instituteid && currentsociatyitem != null) {
                // This uses the same (level - 1) formula the screen displays, with level 0
                // treated as level 1.
                grow = (Math.Max(userinstitute.level - 1, 0) * currentsociatyitem.grow + currentsociatyitem.initial);
            }
        }
        return grow;
    }
    public static List<UnionAcademySkill> GetInstituteSkillId() {
        // Filled only when the user belongs to a union. Each non-null record uses the first static
        // entry with the same id and a positive skill_id, and level is reduced by one, e.g. record
        // level 4 gives skilllevel 3.
        List<UnionAcademySkill> result = new List<UnionAcademySkill>();
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0) {
            foreach (Card2pb.UserSociatyInstitute userinstitute in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
                if (userinstitute != null) {
                    foreach (Card2pb.SociatyInstitute institute in GameInfoDatabase.info.sociatyInstitute) {
                        if (institute.id == userinstitute.skill_id && institute.skill_id > 0) {
                            UnionAcademySkill mUnionAcademySkill = new UnionAcademySkill();
                            mUnionAcademySkill.skillid = institute.skill_id;
                            mUnionAcademySkill.skilllevel = userinstitute.level - 1;
                            result.Add(mUnionAcademySkill);
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }
    public void Initanim_tree_gainItem() {
        // The gain animation starts hidden; ShowGainItem fills its two labels and shows it for one
        // second through gainitem.
        anim_tree_gainItem = GenericHelper.FindChildByName(mUIRoot, "anim_academy_gain", true);
        anim_tree_gainItem.SetActive(false);
        Label_con1_value = GenericHelper.FindChildWidgetByName<UILabel>(anim_tree_gainItem, "Label_con1_value", true);
        Label_con2_value = GenericHelper.FindChildWidgetByName<UILabel>(anim_tree_gainItem, "Label_con2_value", true);
    }

    private void OnBtnRule(GameObject go) {
        isPopUp = true;
        WidgetStateHelp.Create(this, MLString.help_text_union_skill, null);
    }

    System.Collections.IEnumerator gainitem() {
        anim_tree_gainItem.SetActive(true);
        yield return new WaitForSeconds(1f);
        // Guards against the object being destroyed during the one-second wait, for example when
        // the screen is left.
        if (anim_tree_gainItem != null) {
            anim_tree_gainItem.SetActive(false);
        }
    }
    public void ShowGainItem(int con1, int con2) {
        Label_con1_value.text = con1.ToString();
        Label_con2_value.text = con2.ToString();
        StartCoroutine(gainitem());
    }
    #endregion
    #region UI

    private void UpdateUI() {
        // Recomputes names, effect strings and experience before any widget is written.
        InitUIData();
        LabelName.text = InstituteName;
        LabelCurrentInfo.text = StringCurrentInfo;
        LabelNextInfo.text = StringNextInfo;
        sliderexp = sliderobj.GetComponent<UISlider>();
        // Fill fraction is current over required experience, e.g. 13000 / 26000 gives 0.5.
        sliderexp.value = (float)currentexp / (float)wholeexp;
        Labelitemexp.text = currentexp + "/" + wholeexp;
        AcademySkillIcon.mainTexture = ResManager.LoadTexture(currentsociatyitem.icon);
        InitDonateItem();
        UnionTopbar.Share.UpdateTopbar();
    }

    /// <summary>
    /// A tier is unlocked only if at least one user record belongs to an entry of the tier below
    /// and every such record has level &gt;= locklevel. It returns false at the first under-level
    /// record; for example, with locklevel 5, records at 5 and 6 pass but one at 4 fails.
    /// </summary>
    private bool IsUnlock(int type, int locklevel) {
        List<Card2pb.UserSociatyInstitute> list = new List<Card2pb.UserSociatyInstitute>();
        foreach (Card2pb.SociatyInstitute item in GameInfoDatabase.info.sociatyInstitute) {
            if (item.type == type - 1) {
                foreach (Card2pb.UserSociatyInstitute temp in GameRuntimeData.GameUserInfo.userSociatyInstitute.Values) {
                    if (temp.skill_id == item.id) {
                        list.Add(temp);
                        if (temp.level < locklevel) {
                            return false;
                        }
                    }
                }
            }
        }
        if (list != null && list.Count > 0) {
            return true;
        }
        return false;
    }

    private void InitDonateItem() {
        GameObject Panel = GenericHelper.FindChildByName(mUIRoot, "donate_panel", true);
        // The donate components are added once and reused on later UpdateUI calls.
        UnionAcademyDonateItem first = NormalDonateItem.GetComponent<UnionAcademyDonateItem>();
        if (first == null) first = NormalDonateItem.AddComponent<UnionAcademyDonateItem>();
        UnionAcademyDonateItem second = MultiDonateItem.GetComponent<UnionAcademyDonateItem>();
        if (second == null) second = MultiDonateItem.AddComponent<UnionAcademyDonateItem>();
        //额外学院未解锁
        if (currentsociatyitem.type == 2) {
            int locklevel = 0;
            int locknum = 0;
            foreach (Card2pb.InstituteLockNum item in GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.institutelocknum) {
                if (item.type == 2) {
                    locknum = item.num;
                    locklevel = item.level;
                }
            }
            if (!IsUnlock(currentsociatyitem.type, locklevel)) {
                Panel.SetActive(false);
                Label_unlock.gameObject.SetActive(true);
                Label_unlock.text = string.Format(MLString.unlockunionskill, MLString.primaryskill, locklevel, MLString.middleskill);
                return;
            }
        } else if (currentsociatyitem.type == 3) {
            int locklevel = 0;
            int locknum = 0;
            foreach (Card2pb.InstituteLockNum item in GameInfoDatabase.gameinfoConfig.sociatyInstituteConfig.institutelocknum) {
                if (item.type == 3) {
                    locknum = item.num;
                    locklevel = item.level;
                }
            }
            if (!IsUnlock(currentsociatyitem.type, locklevel)) {
                Panel.SetActive(false);
                Label_unlock.gameObject.SetActive(true);
                Label_unlock.text = string.Format(MLString.unlockunionskill, MLString.middleskill, locklevel - 1, MLString.seniorskill);
                return;
            }
        }
        //已满级
        if (!IsCurrentInstitutenull && currentusersociatyitem != null && (currentusersociatyitem.level > currentsociatyitem.maxlevel && currentusersociatyitem.level > 1)) {
            Panel.SetActive(false);
            Label_unlock.gameObject.SetActive(true);
            Label_unlock.text = MLString.academyskillareadyfull;
            return;
        }
        Panel.SetActive(true);
        Label_unlock.text = string.Empty;
        // The normal button's flag is true when pvp_point is under 20, and only this button
        // receives the popup callbacks that keep isPopUp in step with its dialog.
        if (GameRuntimeData.userinfo.pvp_point <20) {
            first.InitItem(currentsociatyitem.type, 1, currentsociatyitem.id, true, startPopUp, closePopUp);
        } else {
            first.InitItem(currentsociatyitem.type, 1, currentsociatyitem.id, false, startPopUp, closePopUp);
        }
        // The multi-donate button's flag is true only when a double record exists and its double
        // value is nonzero.
        if ((GameRuntimeData.userinfo.institutedouble != null && (GameRuntimeData.userinfo.institutedouble.@double != 0))) {
            second.InitItem(currentsociatyitem.type, 2, currentsociatyitem.id, true);
        } else {
            second.InitItem(currentsociatyitem.type, 2, currentsociatyitem.id, false);
        }
    }

    private void InitplusItem() {
        // Clones the "plus_skill_item" object once into the table, gives the copy a plus-skill
        // component with index 1 and mode 0, fills CurrentTypeInstitue with type 1 entries, then
        // hides the source object.
        ListObjfirstlayer.Clear();
        foreach (GameObject obj in ListObjfirstlayer) {
            if (obj != null) {
                GameObject.Destroy(obj);
            }
        }
        for (int i = 0; i < 1; i++) {
            GameObject obj = GenericHelper.FindChildByName(mUIRoot, "plus_skill_item", true);
            GameObject currentobj = NGUITools.AddChild(tableinstitute, obj);
            ListObjfirstlayer.Add(currentobj);
            currentobj.SetActive(true);
            UnionAcademyPlusSkillItem item = currentobj.AddComponent<UnionAcademyPlusSkillItem>();
            item.InitItemBtn(i + 1, 0);
            item.SetTitle(MLString.Union_UnionSkill);
            FindInstituteItemByType(i + 1);
            obj.SetActive(false);
        }
        // Lays out the table right away; UpdateTable repeats this after a short delay.
        tableinstitute.GetComponent<UITable>().Reposition();
    }

    public void Updateplustable() {
        // Sets the flag so the table also repositions on its own update, besides the immediate
        // call.
        tableinstitute.GetComponent<UITable>().repositionNow = true;
        tableinstitute.GetComponent<UITable>().Reposition();
    }

    private void InitfirstbtnplusItem() {
        ListObjfirstlayer.Clear();
        foreach (GameObject obj in ListObjfirstlayer) {
            if (obj != null) {
                GameObject.Destroy(obj);
            }
        }
        // Builds three rows for types 1 to 3 in mode 1; afterwards CurrentTypeInstitue holds only
        // type 3 entries, because each call clears the list.
        for (int i = 0; i < 3; i++) {
            GameObject obj = GenericHelper.FindChildByName(mUIRoot, "plus_skill_item", true);
            obj.SetActive(false);
            GameObject currentobj = NGUITools.AddChild(tableinstitute, obj);
            ListObjfirstlayer.Add(currentobj);
            currentobj.SetActive(true);
            UnionAcademyPlusSkillItem item = currentobj.AddComponent<UnionAcademyPlusSkillItem>();
            item.InitItemBtn(i + 1, 1);
            FindInstituteItemByType(i + 1);
        }
        tableinstitute.GetComponent<UITable>().Reposition();
    }
    #endregion
    /// <summary>
    /// Public entry for switching the selected institute: rebinds the static and user records by
    /// id, then re-renders everything including the donate buttons.
    /// </summary>
    public void UpdateInstituteUI(int id) {
        UpdateInsitituteItem(id);
        UpdateUI();
    }

    public void UpdateTable() {
        tableinstitute.GetComponent<UITable>().Reposition();
    }
    #region 按键响应
    private void OnBtnBack(GameObject go) {
        OnBack();
    }

    /// <summary>
    /// Hands control back to the union lobby by clearing its sub-state and showing its info panel
    /// again.
    /// </summary>
    private void OnBack() {
        StateUnionLobby.share.ToNull();
        StateUnionLobby.share.Event_Info_Panel.SetActive(true);
    }

    private void OnChat(GameObject go) {
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
    }

    /// <summary>
    /// Passed to the normal donate item so its dialog can block the back key while it is open.
    /// </summary>
    public void startPopUp() {
        isPopUp = true;
    }
    public void closePopUp() {
        isPopUp = false;
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null) {
        // The hardware back key is ignored while a popup is marked open.
        if (!isPopUp) {
            OnBtnBack(null);
        }
    }
    #endregion
}
