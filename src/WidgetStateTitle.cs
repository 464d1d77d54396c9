/*
 * Shows the player's titles in three switchable tabs (titles of type 1, titles of type 2, and
 * titles whose ids appear in the user's bought-id list), each backed by a recycling NGUI
 * UIWrapContent list. OnEnter builds the UI, fills the three lists through UpdateTitleTable, wires
 * the tab and close buttons, and writes the summed stat bonuses of all bought titles into one
 * label. Each list row gets a per-type data component that fills its view, plus a TitleItemStatus
 * holding the title id and a 0/1/2 state. Clicking a row's button in state 1 sends a setTitle
 * request, and a successful reply rebuilds the lists. The Util helpers turn attribute keys, status
 * codes and timeout strings into label text and sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class WidgetStateTitle : WidgetState
{
    /// <summary>
    /// Holds the instance from the latest Create and is set back to null in OnLeave.
    /// </summary>
    public static WidgetStateTitle share;

    ui_widget_title ui;
    UILabel Label_main_title;
    List<GameObject> titleobjlist = new List<GameObject>();
    /// <summary>
    /// These lists are filled once by UpdateTitleTable and rebuilt by UpdateData. The wrap-content
    /// callbacks index straight into them, so list order is row order.
    /// </summary>
    List<Title> achievetitle = new List<Title>();
    List<Title> activitytitle = new List<Title>();
    List<Title> owntitle = new List<Title>();
    /// <summary>
    /// The own-titles tab sets 0, outside the two values noted here.
    /// </summary>
    int titletype = 1;//1是成就,2是活动
    Vector3 scrollViewPos = new Vector3(0, 64, 0);


    public static WidgetStateTitle Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null)
    {
        // Other code reaches the open title panel through share, which is overwritten by each
        // Create.
        share = WidgetState.CreateWidget<WidgetStateTitle>(state_parent, ui_parent, data, action_destroy_me);
        return share;
    }

    public override void OnEnter()
    {
        // The prefab must carry a ui_widget_title component, because every later step reads its
        // controls through ui.
        CreateUIRoot("ui_new/ui_widget_title");
        ui = mUIRoot.GetComponent<ui_widget_title>();
        Label_main_title = ui.label_main_title;
        this.Label_main_title.text = MLString.Label_main_title;

        // Fills the three lists and configures their wrap contents before OnBtnAchieveToggle picks
        // the achievement scroll view as the default tab.
        this.UpdateTitleTable();
        OnBtnAchieveToggle(ui.btn_chengjiu.gameObject);

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, this.OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_chengjiu.gameObject, this.OnBtnAchieveToggle);
        GenericHelper.NGUIOnClickSound(ui.btn_huodong.gameObject, this.OnBtnActivityToggle);
        GenericHelper.NGUIOnClickSound(ui.btn_yongyou.gameObject, this.OnBtnOwnToggle);

        // Totals the bonuses of every bought title, so an id listed twice in every_bought_id
        // counts twice. Example: attr_1 "both_atk" 50, attr_2 "life" 200 and an unrecognized
        // attr_3 add 50 to patkr and matkr and 200 to lifer. This is the only place the totals are
        // computed, so UpdateData does not refresh the label.
        long atk, matk, def, mdef, life;
        long patkr = 0;
        long matkr = 0;
        long defr = 0;
        long mdefr = 0;
        long lifer = 0;
        for (int j = 0; j < GameRuntimeData.userinfo.every_bought_id.Count; j++)
        {
            int boughtId = GameRuntimeData.userinfo.every_bought_id[j];
            Title boughtTitle = GameInfoDatabase.FindTitle(boughtId);
            // Ids with no matching title are skipped here, as they are in UpdateData and
            // UpdateTitleTable when filling owntitle.
            if (boughtTitle != null)
            {
                // SumAttr zeroes all five outputs first, so each call adds only its own attribute
                // and the running totals live in the *r variables.
                SumAttr(boughtTitle.attr_1, boughtTitle.attr_value_1, out atk, out matk, out def, out mdef, out life);
                patkr += atk;
                matkr += matk;
                defr += def;
                mdefr += mdef;
                lifer += life;

                SumAttr(boughtTitle.attr_2, boughtTitle.attr_value_2, out atk, out matk, out def, out mdef, out life);
                patkr += atk;
                matkr += matk;
                defr += def;
                mdefr += mdef;
                lifer += life;
                SumAttr(boughtTitle.attr_3, boughtTitle.attr_value_3, out atk, out matk, out def, out mdef, out life);
                patkr += atk;
                matkr += matk;
                defr += def;
                mdefr += mdef;
                lifer += life;

            }
        }
        // The label reads as five "name+total" pairs separated by spaces, in the order physical
        // attack, magic attack, physical defense, magic defense, life.
        ui.label_allattr.text = MLString.titleattrall_atk1 + "+" + patkr + " " + MLString.titleattrall_matk1 + "+" + matkr + " " + MLString.titleattrall_def1 + "+" + defr + " " + MLString.titleattrall_mdef1 + "+" + mdefr + " " + MLString.titleattrall_life1 + "+" + lifer;
    }
    /// <summary>
    /// Maps one attribute key and value onto five stat deltas. Each single key fills one output,
    /// both_atk fills atk and matk, both_def fills def and mdef, and any other key (empty included)
    /// leaves all five at zero. It uses the same keys as TitleAddData.Add and Util.GetAttrName.
    /// </summary>
    void SumAttr(string attr, long value, out long atk, out long matk, out long def, out long mdef, out long life)
    {
        atk = 0;
        matk = 0;
        def = 0;
        mdef = 0;
        life = 0;
        if (attr == "physical_atk")
        {
            atk += value;
        }
        else if (attr == "physical_def")
        {
            def += value;
        }
        else if (attr == "magic_atk")
        {
            matk += value;
        }
        else if (attr == "magic_def")
        {
            mdef += value;
        }
        else if (attr == "life")
        {
            life += value;
        }
        else if (attr == "both_atk")
        {
            atk += value;
            matk += value;

        }
        else if (attr == "both_def")
        {
            def += value;
            mdef += value;
        }
    }
    public override void OnLeave()
    {
        for (int i = 0; i < titleobjlist.Count; i++)
        {
            UnityEngine.Object.Destroy(titleobjlist[i]);
        }
        titleobjlist.Clear();
        // Once the panel has left, WidgetStateTitle.share is null, so callers must check it before
        // use.
        share = null;
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }
    }
    public override void OnUpdate()
    {
    }
    void OnBtnClose(GameObject go)
    {
        DestroyMe();
    }
    /// <summary>
    /// The three tab handlers differ only in which button gets the "new_all_ann1" sprite, the
    /// titletype value, and which single scroll view stays active. The go argument is ignored,
    /// which lets OnEnter call this one directly.
    /// </summary>
    void OnBtnAchieveToggle(GameObject go)
    {
        UISprite btnSpriteA = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_chengjiu.gameObject, "Background");
        UISprite btnSpriteB = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_huodong.gameObject, "Background");
        UISprite btnSpriteC = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_yongyou.gameObject, "Background");
        btnSpriteA.spriteName = "new_all_ann1";
        btnSpriteB.spriteName = "new_all_ann2";
        btnSpriteC.spriteName = "new_all_ann2";
        titletype = 1;
        ui.scrollview_achieve.gameObject.SetActive(true);
        ui.scrollview_activity.gameObject.SetActive(false);
        ui.scrollview_own.gameObject.SetActive(false);
    }
    void OnBtnActivityToggle(GameObject go)
    {
        UISprite btnSpriteA = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_chengjiu.gameObject, "Background");
        UISprite btnSpriteB = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_huodong.gameObject, "Background");
        UISprite btnSpriteC = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_yongyou.gameObject, "Background");
        btnSpriteA.spriteName = "new_all_ann2";
        btnSpriteB.spriteName = "new_all_ann1";
        btnSpriteC.spriteName = "new_all_ann2";
        titletype = 2;
        ui.scrollview_achieve.gameObject.SetActive(false);
        ui.scrollview_activity.gameObject.SetActive(true);
        ui.scrollview_own.gameObject.SetActive(false);
    }
    void OnBtnOwnToggle(GameObject go)
    {
        UISprite btnSpriteA = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_chengjiu.gameObject, "Background");
        UISprite btnSpriteB = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_huodong.gameObject, "Background");
        UISprite btnSpriteC = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_yongyou.gameObject, "Background");
        btnSpriteA.spriteName = "new_all_ann2";
        btnSpriteB.spriteName = "new_all_ann2";
        btnSpriteC.spriteName = "new_all_ann1";
        titletype = 0;
        ui.scrollview_achieve.gameObject.SetActive(false);
        ui.scrollview_activity.gameObject.SetActive(false);
        ui.scrollview_own.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears first because UpdateTitleTable only appends. It then rebuilds the lists from the same
    /// sources and resets each wrap content's scroll view. The minIndex/maxIndex range and the item
    /// callbacks set by UpdateTitleTable are kept as they were.
    /// </summary>
    void UpdateData()
    {
        achievetitle.Clear();
        activitytitle.Clear();
        owntitle.Clear();
        List<Title> allTitles = GameInfoDatabase.info.title;
        for (int j = 0; j < GameRuntimeData.userinfo.every_bought_id.Count; j++)
        {
            int boughtId = GameRuntimeData.userinfo.every_bought_id[j];
            Title boughtTitle = GameInfoDatabase.FindTitle(boughtId);
            if (boughtTitle != null)
            {
                owntitle.Add(boughtTitle);
            }
        }
        // The achievement and activity lists follow the order of GameInfoDatabase.info.title,
        // while the own list follows every_bought_id order; ids with no matching title are
        // dropped.
        for (int i = 0; i < allTitles.Count; i++)
        {
            if (allTitles[i].type == 1)
            {
                achievetitle.Add(allTitles[i]);
            }
        }
        for (int i = 0; i < allTitles.Count; i++)
        {
            if (allTitles[i].type == 2)
            {
                activitytitle.Add(allTitles[i]);
            }
        }

        ui.wrap_list_achieve.ResetScrollView();
        ui.wrap_list_activity.ResetScrollView();
        ui.wrap_list_own.ResetScrollView();
    }

    /// <summary>
    /// Appends without clearing, so it relies on empty lists and runs once from OnEnter. Each Init*
    /// call comes after its list is filled, because UIWrapContentOpreat derives the index range
    /// from the list's count.
    /// </summary>
    void UpdateTitleTable()
    {
        List<Title> allTitles = GameInfoDatabase.info.title;
        for (int j = 0; j < GameRuntimeData.userinfo.every_bought_id.Count; j++)
        {
            int boughtId = GameRuntimeData.userinfo.every_bought_id[j];
            Title boughtTitle = GameInfoDatabase.FindTitle(boughtId);
            if (boughtTitle != null)
            {
                owntitle.Add(boughtTitle);
            }
        }
        InitOwnTitle();
        for (int i = 0; i < allTitles.Count; i++)
        {
            if (allTitles[i].type == 1)
            {
                achievetitle.Add(allTitles[i]);
            }
        }
        InitAchieveTitle();
        for (int i = 0; i < allTitles.Count; i++)
        {
            if (allTitles[i].type == 2)
            {
                activitytitle.Add(allTitles[i]);
            }
        }
        InitActivityTitle();
    }

    void InitOwnTitle()
    {
        Util.Judge(this.owntitle, this.ui.wrap_list_own);
        int n = this.ui.wrap_list_own.transform.childCount;
        // When every owned title fits into the rows already under the wrap content (for example 3
        // titles and 5 children), culling is switched off for this list only.
        if (this.owntitle.Count <= n)
        {
            this.ui.wrap_list_own.cullContent = false;
        }
        this.ui.wrap_list_own.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitOwn);
        Util.UIWrapContentOpreat(this.ui.wrap_list_own, this.owntitle);
    }

    void OnInitOwn(GameObject go, int wrapIndex, int realIndex)
    {
        // Wrap rows are recycled, so the data and status components are added the first time a row
        // is seen and reused on later calls.
        OwnTitleData otd = go.GetComponent<OwnTitleData>();
        if (otd == null)
        {
            otd = go.AddComponent<OwnTitleData>();
            otd.gameObject.AddComponent<TitleItemStatus>();
        }
        // realIndex arrives as 0 or negative, because UIWrapContentOpreat sets maxIndex 0 and
        // minIndex 1-Count; negating it gives a list index. Example: 3 titles give minIndex -2, so
        // realIndex 0, -1 and -2 show entries 0, 1 and 2, and any other value hides the row.
        realIndex = -realIndex;
        int count = this.owntitle.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        TitleItemStatus tis = otd.GetComponent<TitleItemStatus>();
        tis.id = owntitle[realIndex].id;
        // Every row in this list is owned, so its status is only 1 or 2. The id in userinfo.draw5
        // gets 2, the same rule Util.FindStatus applies on the other tabs.
        if (owntitle[realIndex].id == GameRuntimeData.userinfo.draw5)
        {
            tis.status = 2;
        }
        else
        {
            tis.status = 1;
        }
        otd.InitData(owntitle[realIndex], tis.status, tis.id);
        own_titleitem ti = otd.GetComponent<own_titleitem>();
        // OnBtnStatus reads TitleItemStatus from the button's parent, so btn_status must be a
        // direct child of this row object.
        GenericHelper.NGUIOnClickSound(ti.btn_status.gameObject, this.OnBtnStatus);
    }

    void InitAchieveTitle()
    {
        Util.Judge(this.achievetitle, this.ui.wrap_list_achieve);
        this.ui.wrap_list_achieve.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitAchieveTitle);
        Util.UIWrapContentOpreat(this.ui.wrap_list_achieve, this.achievetitle);
    }

    /// <summary>
    /// Uses the same recycling and index mapping as OnInitOwn, but the status comes from
    /// Util.FindStatus, since an achievement title may not be owned and can then get status 0.
    /// </summary>
    void OnInitAchieveTitle(GameObject go, int wrapIndex, int realIndex)
    {
        AchieveTitleData atd = go.GetComponent<AchieveTitleData>();
        if (atd == null)
        {
            atd = go.AddComponent<AchieveTitleData>();
            atd.gameObject.AddComponent<TitleItemStatus>();
        }
        realIndex = -realIndex;
        int count = this.achievetitle.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        TitleItemStatus tis = atd.GetComponent<TitleItemStatus>();
        tis.id = achievetitle[realIndex].id;
        Util.FindStatus(achievetitle, realIndex, tis);
        atd.InitData(achievetitle[realIndex], tis.status, tis.id);
        achieve ac = atd.GetComponent<achieve>();
        GenericHelper.NGUIOnClickSound(ac.btn_status.gameObject, this.OnBtnStatus);
    }

    void InitActivityTitle()
    {
        Util.Judge(this.activitytitle, this.ui.wrap_list_activity);
        this.ui.wrap_list_activity.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitActiviityTitle);
        Util.UIWrapContentOpreat(this.ui.wrap_list_activity, this.activitytitle);
    }

    /// <summary>
    /// Mirrors OnInitAchieveTitle for the activity list and its activity_titleitem view.
    /// </summary>
    void OnInitActiviityTitle(GameObject go, int wrapIndex, int realIndex)
    {
        ActivityTitleData atd = go.GetComponent<ActivityTitleData>();
        if (atd == null)
        {
            atd = go.AddComponent<ActivityTitleData>();
            atd.gameObject.AddComponent<TitleItemStatus>();
        }
        realIndex = -realIndex;
        int count = this.activitytitle.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        TitleItemStatus tis = atd.GetComponent<TitleItemStatus>();
        tis.id = activitytitle[realIndex].id;
        Util.FindStatus(activitytitle, realIndex, tis);
        atd.InitData(activitytitle[realIndex], tis.status, tis.id);
        activity_titleitem ati = atd.GetComponent<activity_titleitem>();
        GenericHelper.NGUIOnClickSound(ati.btn_status.gameObject, this.OnBtnStatus);
    }

    void OnBtnStatus(GameObject go)
    {
        TitleItemStatus tis = go.transform.parent.gameObject.GetComponent<TitleItemStatus>();
        // Only status 1 (owned but not the draw5 title) sends a request; 0 and 2 return without
        // contacting the server.
        if (tis.status == 0 || tis.status == 2)
        {
            return;
        }
        ActRewardRequest request = new ActRewardRequest();
        // The row's title id is sent in an ActRewardRequest to WWWURL.setTitle.
        request.id = tis.id;

        WWWRequestHelper.SendRequest2<ActRewardRequest, PublicResponse>(
            WWWURL.setTitle,
            request,
            (response) =>
            {
                // On success the three lists are rebuilt and WidgetStateUserInfoBase.share
                // refreshes its UI. A false status leaves the panel unchanged.
                if (response.status)
                {
                    this.UpdateData();
                    WidgetStateUserInfoBase.share.UpdateUI();
                }
            });
    }
}
/// <summary>
/// Per-row state written by the OnInit callbacks and read by OnBtnStatus. status is 0 when the id
/// is not in every_bought_id, 1 when it is owned, and 2 when it equals userinfo.draw5, matching the
/// three labels in Util.GetStatus.
/// </summary>
public class TitleItemStatus : MonoBehaviour
{
    public int id;
    public int status;
}
/// <summary>
/// Accumulates attribute bonuses across repeated Add calls using the same keys as
/// WidgetStateTitle.SumAttr. RemoveAll sets all five back to zero before a fresh total.
/// </summary>
public class TitleAddData
{
    /// <summary>
    /// 物攻加成
    /// </summary>
    public float physical_atk = 0;
    /// <summary>
    /// 物防加成
    /// </summary>
    public float physical_def = 0;
    /// <summary>
    /// 魔攻加成
    /// </summary>
    public float magic_atk = 0;
    /// <summary>
    /// 魔防加成
    /// </summary>
    public float magic_def = 0;
    /// <summary>
    /// 生命加成
    /// </summary>
    public float life = 0;

    /// <summary>
    /// Unknown keys are ignored, and both_atk and both_def add the value to two fields. Example:
    /// Add("both_def", 20) then Add("magic_def", 5) leaves physical_def at 20 and magic_def at 25.
    /// </summary>
    public void Add(string attr, long value)
    {
        if (attr == "physical_atk")
        {
            this.physical_atk += value;
        }
        else if (attr == "physical_def")
        {
            this.physical_def += value;
        }
        else if (attr == "magic_atk")
        {
            this.magic_atk += value;
        }
        else if (attr == "magic_def")
        {
            this.magic_def += value;
        }
        else if (attr == "life")
        {
            this.life += value;
        }
        else if (attr == "both_atk")
        {
            this.physical_atk += value;
            this.magic_atk += value;

        }
        else if (attr == "both_def")
        {
            this.physical_def += value;
            this.magic_def += value;
        }
    }

    public void RemoveAll()
    {
        this.physical_atk = 0;
        this.physical_def = 0;
        this.magic_atk = 0;
        this.magic_def = 0;
        this.life = 0;
    }
}

/// <summary>
/// The three row data classes run the same InitData steps and differ only in the view component
/// they fetch.
/// </summary>
public class OwnTitleData : MonoBehaviour
{
    own_titleitem ui;

    public void InitData(Title title, int status, int id)
    {
        // InitUI runs first on every call, since each later line reads its controls through ui.
        this.InitUI();
        Util.GetText(title, ui.label_attr);
        ui.label_cond.text = MLExtension.content(title);
        
        // The texture path is "activity/" followed by the title's img value.
        ui.texture_title.mainTexture = ResManager.LoadTexture("activity/" + title.img);
        UISprite bsp = ui.btn_status.GetComponent<UISprite>();
        Util.GetStatus(ui.label_status, bsp, status);
        Util.GetTimeOutText(ui.label_timeout, id);
        
    }

    void InitUI()
    {
        ui = this.GetComponent<own_titleitem>();
    }
}
public class AchieveTitleData : MonoBehaviour
{
    achieve ui;
    
    public void InitData(Title title, int status, int id)
    {
        this.InitUI();
        Util.GetText(title, ui.label_attr);
        ui.label_cond.text = MLExtension.content(title);
        ui.texture_title.mainTexture = ResManager.LoadTexture("activity/" + title.img);
        UISprite bsp = ui.btn_status.GetComponent<UISprite>();
        Util.GetStatus(ui.label_status, bsp, status);
        Util.GetTimeOutText(ui.label_timeout, id);
    }

    void InitUI()
    {
        ui = this.GetComponent<achieve>();
    }
}
public class ActivityTitleData : MonoBehaviour
{
    activity_titleitem ui;


    public void InitData(Title title, int status, int id)
    {
        this.InitUI();
        Util.GetText(title, ui.label_attr);
        ui.label_cond.text = MLExtension.content(title);
        ui.texture_title.mainTexture = ResManager.LoadTexture("activity/" + title.img);
        UISprite bsp = ui.btn_status.GetComponent<UISprite>();
        Util.GetStatus(ui.label_status, bsp, status);
        Util.GetTimeOutText(ui.label_timeout, id);
    }

    void InitUI()
    {
        ui = this.GetComponent<activity_titleitem>();
    }
}
public static class Util
{
    /// <summary>
    /// Status 1 is the only state given the "new_all_ann1" sprite, the same sprite the selected tab
    /// button uses. Values other than 0, 1 and 2 leave both label and sprite as they were.
    /// </summary>
    public static void GetStatus(UILabel label, UISprite btnsp, int status)
    {
        switch (status)
        {
            case 0:
                label.text = MLString.title_noget;
                btnsp.spriteName = "new_all_ann2";
                break;
            case 1:
                label.text = MLString.title_geted;
                btnsp.spriteName = "new_all_ann1";
                break;
            case 2:
                label.text = MLString.title_current;
                btnsp.spriteName = "new_all_ann2";
                break;
        }
    }
    /// <summary>
    /// Returns an empty string for any key outside the seven handled ones, so an unknown key yields
    /// a line starting with "+" in GetText.
    /// </summary>
    public static string GetAttrName(string attr)
    {
        if (attr == "physical_atk")
        {
            return MLString.titleattr_physical_atk;
        }
        else if (attr == "physical_def")
        {
            return MLString.titleattr_physical_def;
        }
        else if (attr == "magic_atk")
        {
            return MLString.titleattr_magic_atk;
        }
        else if (attr == "magic_def")
        {
            return MLString.titleattr_magic_def;
        }
        else if (attr == "life")
        {
            return MLString.titleattr_life;
        }
        else if (attr == "both_atk")
        {
            return MLString.titleattr_both_atk;
        }
        else if (attr == "both_def")
        {
            return MLString.titleattr_both_def;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// bulletin_title holds '|'-separated "id:unixSeconds" entries, and only the first entry whose
    /// id equals the row's id is shown. Example: for "3:A|7:B" and id 7, the second entry matches,
    /// and B is converted and written as year, month and day through MLString.tiletimeout.
    /// </summary>
    public static void GetTimeOutText(UILabel label_timeout, int id)
    {
        // The label is hidden first, so a recycled row that matched before does not keep an old
        // date when its new title has no entry.
        label_timeout.gameObject.SetActive(false);
        string uidstr = GameRuntimeData.GameUserInfo.userInfo.bulletin_title;
        if (!string.IsNullOrEmpty(uidstr))
        {
            string[] timeid = uidstr.Split('|');
            for (int i = 0; i < timeid.Length; i++)
            {
                string[] entry = timeid[i].Split(':');
                // int.Parse throws on an entry that is not a number, and entry[1] requires every
                // entry to contain a ':'.
                int entryId = int.Parse(entry[0]);
                if (entryId == id)
                {
                    System.DateTime timeoutDate = MyTime.ConvertUnixTimeToDateTime(int.Parse(entry[1]));
                    label_timeout.gameObject.SetActive(true);
                    label_timeout.text = string.Format(MLString.tiletimeout, timeoutDate.Year, timeoutDate.Month, timeoutDate.Day);
                    break;
                }
            }
        }
    }

    public static void UIWrapContentOpreat(UIWrapContent content, List<Title> list)
    {
        // Maps a list of Count items onto the index range from 1-Count up to 0, which is why the
        // OnInit callbacks negate realIndex. Example: 4 titles set minIndex to -3.
        content.minIndex = -list.Count + 1;
        content.maxIndex = 0;
        content.gameObject.SetActive(true);
        content.ResetScrollView();
    }

    /// <summary>
    /// Hides the wrap content when its list is empty and leaves it untouched otherwise.
    /// </summary>
    public static void Judge(List<Title> list, UIWrapContent content)
    {
        if (list.Count == 0)
        {
            content.gameObject.SetActive(false);
            return;
        }

    }

    /// <summary>
    /// index must be valid for list, and every caller checks it first. A draw5 match wins over
    /// ownership; otherwise a linear scan of every_bought_id gives 1 if the id is found and 0 if
    /// not.
    /// </summary>
    public static void FindStatus(List<Title> list, int index, TitleItemStatus tis)
    {
        if (list[index].id == GameRuntimeData.userinfo.draw5)
        {
            tis.status = 2;
        }
        else
        {
            bool owned = false;
            for (int i = 0; i < GameRuntimeData.userinfo.every_bought_id.Count; i++)
            {
                if (list[index].id == GameRuntimeData.userinfo.every_bought_id[i])
                {
                    owned = true;
                    break;
                }
            }
            if (owned)
            {
                tis.status = 1;
            }
            else
            {
                tis.status = 0;
            }
        }
    }

    /// <summary>
    /// Builds up to three "name+value" lines. attr_2 appears only when attr_1 is also non-empty,
    /// and attr_3 gets no trailing newline. Example: attr_1 "magic_atk" 30, attr_2 "" and attr_3
    /// "life" 100 give the magic attack name with +30, a newline, then the life name with +100.
    /// </summary>
    public static void GetText(Title title, UILabel label_attr)
    {
        string gettext = string.Empty;
        if (title.attr_1 != string.Empty)
        {
            gettext += GetAttrName(title.attr_1) + "+" + title.attr_value_1 + "\n";
        }
        if (title.attr_2 != string.Empty && title.attr_1 != string.Empty)
        {
            gettext += GetAttrName(title.attr_2) + "+" + title.attr_value_2 + "\n";
        }
        if (title.attr_3 != string.Empty)
        {
            gettext += GetAttrName(title.attr_3) + "+" + title.attr_value_3;
        }
        label_attr.text = gettext;
    }

    public static void LoadTexture(Title titledata, UIWrapContent content)
    {
        
    }
    
}
