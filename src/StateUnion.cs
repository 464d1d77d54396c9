/*
 * Drives the guild list screen, where the player browses guilds, selects one, searches by name or
 * id, applies to join, or opens a panel to create a new guild. OnEnter builds the UI, wires the
 * buttons and sends one list request. Its callback sorts the cached guild list and sets up a
 * recycling wrap list; OnInitializeItem and InitItem then fill rows on demand. Selection lives in
 * curitem (the row object) and curitemindex (the list index), which the click, search and recycle
 * paths must keep in step. The join and create buttons both check a cooldown captured at entry
 * against server time, and OnUpdate moves the scroll view smoothly after a search.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateUnion : SceneState
{
    /// <summary>
    /// Set to the last entered instance in OnEnter and not cleared in OnLeave, so it can point at a
    /// state that has already left.
    /// </summary>
    protected static StateUnion mShare;
    public static StateUnion share { get { return mShare; } }

    protected ui_unionlist ui;
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_unionlist");
        ui = uiroot.GetComponent<ui_unionlist>();
    }

    /// <summary>
    /// The order matters: the UI root must exist before InitUI looks up its children, and InitUI
    /// must find the scroll view and wrap content before Init's request callback uses them.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        InitUI();

        Init();
    }

    /// <summary>
    /// ui is nulled last so that any list response still in flight is dropped by the null check in
    /// RequestUnionListCallback.
    /// </summary>
    public override void OnLeave()
    {
        StopAllCoroutines();
        ToState();
        base.OnLeave();
        ui = null;
    }



    void ToState()
    {
        ChangeState(null, true);
    }

    /// <summary>
    /// curitemindex is the selected guild's index in unionlist, with -1 meaning nothing has been
    /// selected yet; curitem is the pooled row object showing it, or null while that row is
    /// recycled for another guild.
    /// </summary>
    int curitemindex = -1;
    GameObject curitem = null;
    void InitUI()
    {
        StateMainMenu.share.ChangeBackground();
        // The cooldown is a snapshot: remaining time is later worked out as join_sociaty_cd minus
        // the server time elapsed since this moment, so it is never re-read from userinfo while
        // the screen is open.
        join_sociaty_cd = GameRuntimeData.userinfo.join_sociaty_cd;
        join_sociaty_cd_start = GameRuntimeData.userinfo.now_server_time;

        CreateTopBar();


        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBack);
        GenericHelper.NGUIOnClickSound(ui.btn_create.gameObject, OnBtnCreate);
        GenericHelper.NGUIOnClickSound(ui.btn_request.gameObject, OnBtnRequest);
        GenericHelper.NGUIOnClickSound(ui.btn_search.gameObject, OnBtnSearch);


        createpanel = GenericHelper.FindChildByName(mUIRoot, "CreatePanel");

        GameObject so = GenericHelper.FindChildByName(mUIRoot, "Scroll View");
        mScrollView = so.GetComponent<UIScrollView>();

        // Hidden until the list response arrives, then shown and reset in
        // RequestUnionListCallback.
        so.SetActive(false);
        GameObject scrol_content = GenericHelper.FindChildByName(so, "wrap_list_item", true);
        mRewardWrap = scrol_content.GetComponent<UIWrapContent>();

        ui.label_declaration.text = string.Empty;
        ui.label_request.text = MLString.union_addapply;

        if (Config.Get().Language == LanguageType.en)
        {
            
            ui.input_search.GetComponent<UIInput>().value = string.Empty;
            ui.input_name.GetComponent<UIInput>().value = string.Empty;
        }



        // This default text is later treated as a value by OnBtnSearch, so an untouched search box
        // searches for the placeholder string itself.
        UIInput input = ui.input_search.GetComponent<UIInput>();
        input.value = MLString.unionnamesearch;
        ui.label_input_search.text = MLString.unionnamesearch;
    }


    void Init()
    {
        WWWRequest reuqest = WWWRequestHelper.SendRequest2<GetSociatyTableResponse>(WWWURL.getSociatyTable, RequestUnionListCallback);
    }

    List<SociatyInfo> unionlist = new List<SociatyInfo>();
    UnionIconData mUnionIconData = new UnionIconData();
    /// <summary>
    /// Only apply_sociaty_id is read from the response; the guild rows come from
    /// GameRuntimeData.GameUserInfo.userSociatyInfoTable.
    /// </summary>
    void RequestUnionListCallback(GetSociatyTableResponse response)
    {
        if (response == null)
        {
            return;
        }

        // The response can arrive after OnLeave has nulled ui, and this return keeps the rest from
        // touching destroyed widgets.
        if (ui == null)
        {
            return;
        }

       

        unionlist.Clear();
        unionlist.AddRange(GameRuntimeData.GameUserInfo.userSociatyInfoTable.ToArray());

        // Sorts by level, highest first, then by today_construct, highest first. For example,
        // (level 5, 10), (level 3, 40) and (level 5, 20) become (5, 20), (5, 10), (3, 40).
        unionlist.Sort(
           (x, y) =>
           {
               if (x.level == y.level)
               {
                   return y.today_construct.CompareTo(x.today_construct);
               }
               else
               {
                   return y.level.CompareTo(x.level);
               }
           }

            );

        unionapplyed = response.apply_sociaty_id;

        mScrollView.gameObject.SetActive(true);
        mScrollView.ResetPosition();
        mRewardWrap.onInitializeItem = OnInitializeItem;
        // The wrap content counts downward, so its indices run from 0 to -(Count-1), and
        // OnInitializeItem negates them. With 4 guilds, the indices 0..-3 map to list entries
        // 0..3.
        mRewardWrap.minIndex = -unionlist.Count + 1;
        mRewardWrap.maxIndex = 0;
        mRewardWrap.gameObject.SetActive(true);
        mRewardWrap.ResetScrollView();

    }

    /// <summary>
    /// Called by the wrap content each time a pooled row scrolls into a new slot. realIndex is
    /// negated back to a list index, and slots outside 0..Count-1 are hidden.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = -realIndex;
        int count = unionlist.Count;

        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }



        InitItem(realIndex, go);
        // The first selection happens automatically: while nothing is selected, the row that shows
        // guild 0 is clicked on the player's behalf.
        if (curitemindex == -1)
        {
            if (realIndex == 0)
            {
                OnItemClick(go);
            }
        }
    }


    /// <summary>
    /// Fills a pooled row from unionlist[index] and stores the guild and index on its UnionItem.
    /// Widget lookups are cached on that component the first time the row is used.
    /// </summary>
    void InitItem(int index, GameObject itemObj)
    {
        SociatyInfo sinfo = unionlist[index];

        UnionItem itembase = UnionItem.GetUnionItem(itemObj);
        itembase.info = sinfo;
        itembase.realindex = index;

        if (itembase.unionname == null)
        {
            itembase.unionname = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_unionname");
            itembase.unionlevel = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_level");
            itembase.unionplayers = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_players");
            itembase.unionleader = GenericHelper.FindChildWidgetByName<UILabel>(itemObj, "text_unionleader");
            itembase.unionemblem0 = GenericHelper.FindChildWidgetByName<UITexture>(itemObj, "union_emblem0");
            itembase.unionemblem1 = GenericHelper.FindChildWidgetByName<UITexture>(itemObj, "union_emblem1");
            itembase.unionemblem2 = GenericHelper.FindChildWidgetByName<UITexture>(itemObj, "union_emblem2");
        }

        // The leader label gets its own UnionItem, whose tmp points back at the row, so OnLeader
        // can select that row before it opens the leader's lineup.
        UnionItem leaderbase = UnionItem.GetUnionItem(itembase.unionleader.gameObject);
        leaderbase.info = sinfo;
        leaderbase.tmp = itemObj;

        // mUnionIconData is one shared decoder, reloaded from each guild's icon string before its
        // three emblem layers are loaded and tinted.
        mUnionIconData.SetIconString(sinfo.icon);
        itembase.unionemblem0.mainTexture =  ResManager.LoadRes< Texture>(mUnionIconData.GetIconMaskName());
        itembase.unionemblem1.mainTexture = ResManager.LoadRes<Texture>(mUnionIconData.GetIconName());
        itembase.unionemblem2.mainTexture =  ResManager.LoadRes<Texture>(mUnionIconData.GetIconBakName()) ;
        itembase.unionemblem1.color = mUnionIconData.GetIconColor();
        itembase.unionemblem2.color = mUnionIconData.GetIconBakColor();
        itembase.unionname.text = sinfo.name;

        itembase.unionlevel.text = string.Empty + sinfo.level;
        itembase.unionplayers.text = string.Empty + sinfo.current_count + "/" + sinfo.depot;
        itembase.unionleader.text = sinfo.chairman_name;



        GenericHelper.NGUIOnClickSound(itemObj, OnItemClick);



        // Rows are recycled, so the highlight must follow the data and not the object. If the
        // selected object now shows another guild, it is un-highlighted and curitem is cleared. If
        // a different object now shows the selected index, it is highlighted and becomes curitem.
        if (curitem == itemObj)
        {
            if (index != curitemindex)
            {
                GameObject bg_selected = GenericHelper.FindChildByName(itemObj, "bg_selected");
                if (bg_selected != null)
                {
                    bg_selected.SetActive(false);
                }
                GameObject bg = GenericHelper.FindChildByName(itemObj, "bg");
                if (bg != null)
                {
                    bg.SetActive(true);
                }

                curitem = null;
            }
        }
        else
        {
            if (index == curitemindex)
            {
                GameObject bg_selected = GenericHelper.FindChildByName(itemObj, "bg_selected");
                if (bg_selected != null)
                {
                    bg_selected.SetActive(true);
                }
                GameObject bg = GenericHelper.FindChildByName(itemObj, "bg");
                if (bg != null)
                {
                    bg.SetActive(false);
                }


                curitem = itemObj;
                ui.label_declaration.text = itembase.info.declaration;
                UpdateRequestBtnWithCurItem();
            }
        }


        
    }


    /// <summary>
    /// True while the leader's player-info popup is open. It is set before the lineup request and
    /// cleared only by that popup's close callback, and OnBackKey ignores the back key while it is
    /// set.
    /// </summary>
    public bool isPopUp = false;
    void OnLeader(GameObject go)
    {
        UnionItem ub = UnionItem.GetUnionItem(go);
        if (ub == null)
        {
            return;
        }

        isPopUp = true;
        OnItemClick(ub.tmp);

        // The request asks for the lineup of the guild's chairman, taken from the SociatyInfo
        // stored on the leader label.
        LeadBoardLineupRequest req = new LeadBoardLineupRequest();
        req.user_id = ub.info.chairman;
        req.kind = 2;


        WWWRequest lrequest = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, (response) =>
        {
            TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateMainMenu.share, response, -1, 1,false,true,
            () => { isPopUp = false; });
        });
    }

    /// <summary>
    /// Runs each frame. It clears the name placeholder once the create input gains focus, so the
    /// player doesn't have to delete it, and it moves any scroll animation that Scroll2 started one
    /// step further.
    /// </summary>
    public override void OnUpdate()
    {

        if (createpanel.activeSelf)
        {
            UIInput input = ui.input_name.GetComponent<UIInput>();
            if (input.isSelected)
            {
                string input_str = input.value;
                if (input_str == MLString.union_name_limit)
                {
                    input.value = string.Empty;
                }
            }
        }

        MoveScrollView();
    }

    void OnBack(GameObject go)
    {
        StateMainMenu.share.ToMainStage(StateMainStage.MenuType.MainStage);
    }

    /// <summary>
    /// Moves the highlight from the previous curitem to the clicked row, shows that guild's
    /// declaration and updates the request button text. It does nothing for a null object, because
    /// GetUnionItem returns null only for null.
    /// </summary>
    void OnItemClick(GameObject go)
    {
        UnionItem ub = UnionItem.GetUnionItem(go);
        if (ub == null)
        {
            return;
        }


        UILabel curname = GenericHelper.FindChildWidgetByName<UILabel>(curitem, "text_unionname");

        ui.label_declaration.text = ub.info.declaration;

        if (curitem != null)
        {
            GameObject bg_selected = GenericHelper.FindChildByName(curitem, "bg_selected");
            if (bg_selected != null)
            {
                bg_selected.SetActive(false);
            }
            GameObject bg = GenericHelper.FindChildByName(curitem, "bg");
            if (bg != null)
            {
                bg.SetActive(true);
            }
        }


        GameObject bg_selected2 = GenericHelper.FindChildByName(go, "bg_selected");
        if (bg_selected2 != null)
        {
            bg_selected2.SetActive(true);
        }
        GameObject bg2 = GenericHelper.FindChildByName(go, "bg");
        if (bg2 != null)
        {
            bg2.SetActive(false);
        }

        curitem = go;
        curitemindex = ub.realindex;

        UpdateRequestBtnWithCurItem();
    }


    void OnBtnCreate(GameObject go)
    {

        if (!UnlockHelper.UnionUnlock())
        {
            MessageBoxMgr.instance.PopTip(string.Empty, UnlockHelper.GetUnionUnlockMessage());
            return;
        }

        // A positive sociaty_id is taken to mean the player already belongs to a guild.
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_create_aready);
            return;
        }

        // Remaining cooldown is the snapshot minus the server seconds elapsed since entry. For
        // example, a cd of 3600 taken at server time 1000 leaves 3000 at time 1600, which is shown
        // as 00:50:00. The tip also shows the configured full cooldown in hours, worked out as
        // seconds / 3600.0.
        int cd = join_sociaty_cd;
        if (cd > 0)
        {
            cd -= GameRuntimeData.userinfo.now_server_time - join_sociaty_cd_start;
        }
        if (cd > 0)
        {
            float tcd = GameInfoDatabase.gameinfoConfig.baseConfig.join_sociaty_cd / 3600.0f;
            string tipmessage = string.Format(MLString.union_create_cdtime1, tcd, TransformSecToTime(cd));
            TopbarPanel.PopupTip(string.Empty, tipmessage);
            return;
        }

        if (createpanel == null)
        {
            return;
        }
        createpanel.SetActive(true);

        ui.label_createprice.text = GameInfoDatabase.gameinfoConfig.baseConfig.create_sociaty_gem.ToString();
        if (Config.Get().Language == LanguageType.en)
        {
            // For English, the price label is placed 42 units left of the x of the Sprite child
            // under mltext_nsfhflcj.
            ui.label_createprice.transform.localPosition = new Vector3(ui.mltext_nsfhflcj.transform.Find("Sprite").localPosition.x - 42, 0);
        }

        UIInput input = ui.input_name.GetComponent<UIInput>();
        // The input starts out holding the limit message as a placeholder. OnUpdate clears it on
        // focus, and OnBtnCreateOk rejects it as an empty name.
        input.value = MLString.union_name_limit;
        ui.label_input_name.text = input.value;

        // These handlers are attached every time the panel opens, not once in InitUI.
        GenericHelper.NGUIOnClickSound(ui.btn_createcancel.gameObject, OnBtnCreateCancel);
        GenericHelper.NGUIOnClickSound(ui.btn_createok.gameObject, OnBtnCreateOk);
    }

    void OnBtnCreateCancel(GameObject go)
    {
        HideCreatePanel();
    }

    /// <summary>
    /// The name is read before the panel is hidden, and the panel closes whatever the result, so a
    /// failed check means the player has to reopen it.
    /// </summary>
    void OnBtnCreateOk(GameObject go)
    {
        UIInput input = ui.input_name.GetComponent<UIInput>();

        string input_str = input.value;

        HideCreatePanel();


        if (input_str == string.Empty || input_str == MLString.union_name_limit)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.mustinputunionname);
            return;
        }

        // The gem check is done on the client first. If it fails, a dialog offers to open
        // recharge, and no request is sent.
        if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.baseConfig.create_sociaty_gem)
        {
            TopbarPanel.PopupDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan,
            () => { },
            () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
            });

            return;
        }

        if(Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
            int coinvalue = GameInfoDatabase.gameinfoConfig.baseConfig.create_sociaty_gem;
            UniCloudHelper.trackconsumecoin(MLString.Text00007, coinvalue, "consume_coin", "consume_coin");
        }

        CreateSociatyRequest req = new CreateSociatyRequest();
        req.name = input_str;
        req.icon = "1";

        WWWRequest lrequest = WWWRequestHelper.SendRequest2<CreateSociatyRequest, PublicErrorCodeResponse>(WWWURL.createSociaty, req, CreateSociatyCallback);

    }

    /// <summary>
    /// Each error code leads to one tip. Code 1 shows the success tip with
    /// StateMainMenu.ToUnionLobby as its action. Code 3 shows the same cooldown tip as OnBtnCreate,
    /// treating a non-positive snapshot as 0 seconds. Code 5 offers recharge. Unknown codes show a
    /// generic failure tip.
    /// </summary>
    void CreateSociatyCallback(PublicErrorCodeResponse response)
    {
        if (response == null)
        {
            return;
        }
        if (response.error == 1)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_create_success, StateMainMenu.share.ToUnionLobby);
        }
        else if (response.error == 2)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_create_aready);
        }
        else if (response.error == 3)
        {
            int cd = join_sociaty_cd;
            if (cd > 0)
            {
                cd -= GameRuntimeData.userinfo.now_server_time - join_sociaty_cd_start;
            }
            else
            {
                cd = 0;
            }
            float tcd = GameInfoDatabase.gameinfoConfig.baseConfig.join_sociaty_cd / 3600.0f;
            string tipmessage = string.Format(MLString.union_create_cdtime1, tcd, TransformSecToTime(cd));
            TopbarPanel.PopupTip(string.Empty, tipmessage);
        }
        else if (response.error == 4)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_create_namelawless);
        }
        else if (response.error == 5)
        {
            TopbarPanel.PopupDialog(string.Empty, MLString.uniongemless,
                MLString.Text_QuXiao, MLString.Text00320,
            () => { },
            () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
            });
        }
        else
        {
            TopbarPanel.PopupTip(string.Empty, MLString.unioncreatefail);
        }
    }

    void HideCreatePanel()
    {
        if (createpanel == null)
        {
            return;
        }
        createpanel.SetActive(false);
    }




    /// <summary>
    /// Applies to the guild in curitem after the same membership and cooldown checks as creation.
    /// It does nothing while no row is selected, which happens while the selected row is recycled
    /// out of view.
    /// </summary>
    void OnBtnRequest(GameObject go)
    {
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_add_aready);
            return;
        }

        int cd = join_sociaty_cd;
        if (cd > 0)
        {
            cd -= GameRuntimeData.userinfo.now_server_time - join_sociaty_cd_start;
        }


        if (cd > 0)
        {
            float tcd = GameInfoDatabase.gameinfoConfig.baseConfig.join_sociaty_cd / 3600.0f;
            string tipmessage = string.Format(MLString.union_add_cdtime2, tcd, TransformSecToTime(cd));
            TopbarPanel.PopupTip(string.Empty, tipmessage);
            return;
        }

        UnionItem curub = UnionItem.GetUnionItem(curitem);
        if (curub == null)
        {
            return;
        }
        // A guild counts as full when current_count has reached depot, its capacity as the row
        // shows it ("current/depot").
        if (curub.info.current_count >= curub.info.depot)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.unionisfull);
            return;
        }


        AddApplyRequest req = new AddApplyRequest();
        req.sociaty_id.Add(curub.info.id);
        WWWRequest lrequest = WWWRequestHelper.SendRequest2<AddApplyRequest, AddApplyResponse>(WWWURL.addApplySociaty, req, AddApplyRequestCallback);
    }

    List<int> unionapplyed;
    /// <summary>
    /// On success, the server's list of applied ids replaces unionapplyed, so the button label for
    /// the selected guild switches at once. Code 2 sends the player to the guild lobby.
    /// </summary>
    void AddApplyRequestCallback(AddApplyResponse response)
    {
        if (response == null)
        {
            return;
        }
        if (response.error == 1)
        {
            unionapplyed = response.apply_sociaty_id;
            UpdateRequestBtnWithCurItem();
            TopbarPanel.PopupTip(string.Empty, MLString.unionaddapply);
        }
        else if (response.error == 2)
        {
            StateMainMenu.share.ToUnionLobby();
        }
        else if (response.error == 3)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_full);
        }
        else
        {
            TopbarPanel.PopupTip(string.Empty, MLString.union_addapply_fail);
        }
    }

    /// <summary>
    /// Shows the "applied" label if the selected guild's id is in unionapplyed. It needs both a
    /// non-null curitem and an unionapplyed list, which is first set by the list response.
    /// </summary>
    void UpdateRequestBtnWithCurItem()
    {
        bool isapplyed = false;
        UnionItem ub = UnionItem.GetUnionItem(curitem);
        for (int i = 0; i < unionapplyed.Count; ++i)
        {
            if (ub.info.id == unionapplyed[i])
            {
                isapplyed = true;
                break;
            }
        }

        if (isapplyed)
        {
            ui.label_request.text = MLString.union_addapplyed;
        }
        else
        {
            ui.label_request.text = MLString.union_addapply;
        }
    }

    GameObject createpanel = null;

    int join_sociaty_cd = 0;
    int join_sociaty_cd_start = 0;

    UIScrollView mScrollView;
    UIWrapContent mRewardWrap = null;


    float scrollviewstarty = -57f;

    /// <summary>
    /// Starts an animated scroll that brings list entry index into view, and at once moves the
    /// selection there. It returns early if a move is already running, so a second call made before
    /// the first one ends has no effect.
    /// </summary>
    void Scroll2(int index)
    {



        if (ui == null)
        {
            return;
        }


        if (mScrollView == null)
        {
            return;
        }

        if (bMoveScrollView)
        {
            return;
        }

        // The target y is the index times the row height. For example, with itemSize 100 and index
        // 3 the scroll view moves to local y 300, while x and z stay as they were.
        float cy = mRewardWrap.itemSize * index;


        oldScrollViewPos = mScrollView.transform.localPosition;
        newScrollViewPos = new Vector3(oldScrollViewPos.x, cy, oldScrollViewPos.z);
        bMoveScrollView = true;

        curitemindex = index;
        // Only the pooled rows that exist are visited. The target row is highlighted only if one
        // of them already shows that index; otherwise InitItem highlights it later when a row is
        // recycled to that index.
        foreach (Transform tsf in mRewardWrap.transform)
        {
            GameObject go = tsf.gameObject;
            UnionItem ub = UnionItem.GetUnionItem(go);
            if (ub == null)
            {
                continue;
            }
            if (ub.realindex != curitemindex)
            {
                GameObject bg_selected = GenericHelper.FindChildByName(go, "bg_selected");
                if (bg_selected != null)
                {
                    bg_selected.SetActive(false);
                }
                GameObject bg = GenericHelper.FindChildByName(go, "bg");
                if (bg != null)
                {
                    bg.SetActive(true);
                }
                if (curitem != null)
                {
                    UnionItem ub2 = UnionItem.GetUnionItem(curitem);
                    if (ub2 != null)
                    {
                        if (ub2.realindex == ub.realindex)
                        {
                            curitem = null;
                        }
                    }
                }
            }
            else
            {

                GameObject bg_selected = GenericHelper.FindChildByName(go, "bg_selected");
                if (bg_selected != null)
                {
                    bg_selected.SetActive(true);
                }
                GameObject bg = GenericHelper.FindChildByName(go, "bg");
                if (bg != null)
                {
                    bg.SetActive(false);
                }

                curitem = go;
                ui.label_declaration.text = ub.info.declaration;
                UpdateRequestBtnWithCurItem();
            }
        }










    }

    bool bMoveScrollView = false;
    Vector3 oldScrollViewPos;
    Vector3 newScrollViewPos;
    /// <summary>
    /// Moves the scroll view toward newScrollViewPos by 30 units per frame, in the direction set by
    /// comparing the target with the start position. The last step is clamped: going from 0 to 75,
    /// the steps are 30, 30, then 30 - (90 - 75) = 15, and the flag clears at exactly 75.
    /// </summary>
    void MoveScrollView()
    {
        if (bMoveScrollView)
        {
            float minimove = 30f;
            Vector3 pos = mScrollView.transform.localPosition;


            if (newScrollViewPos.y >= oldScrollViewPos.y)
            {


                pos.y += minimove;
                if (pos.y >= newScrollViewPos.y)
                {
                    minimove -= pos.y - newScrollViewPos.y;
                    bMoveScrollView = false;
                }



                mScrollView.MoveRelative(new Vector3(0, minimove, 0));
            }
            else
            {
                pos.y -= minimove;
                if (pos.y <= newScrollViewPos.y)
                {
                    minimove -= (newScrollViewPos.y - pos.y);
                    bMoveScrollView = false;
                }


                mScrollView.MoveRelative(new Vector3(0, -1 * minimove, 0));
            }
        }
    }


    /// <summary>
    /// Looks for an exact name match first, reporting a full guild instead of selecting it, and
    /// then for a matching numeric id. The first match found is scrolled to with Scroll2.
    /// </summary>
    void OnBtnSearch(GameObject go)
    {
        UIInput input = ui.input_search.GetComponent<UIInput>();
        string namestr = input.value;


        int id = 0;
        if (int.TryParse(namestr, out id))
        {
            id = System.Int32.Parse(namestr);
        }

        // The empty check runs after parsing, so an empty box ends with a tip even though the
        // parse has already failed quietly.
        if (namestr == string.Empty)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.unionfindname);
            return;
        }

        bool find = false;
        for (int i = 0; i < unionlist.Count; ++i)
        {
            if (unionlist[i].name == namestr)
            {

                if (unionlist[i].depot == unionlist[i].current_count)
                {
                    TopbarPanel.PopupTip(string.Empty, MLString.union_full);
                    return;
                }


                find = true;
                Scroll2(i);
                break;
            }
        }

        // An id of 0 is never matched, so text that is not a number, or that parses to 0, can only
        // match by name.
        for (int i = 0; i < unionlist.Count; ++i)
        {
            if (unionlist[i].id == id && id != 0)
            {
                find = true;
                Scroll2(i);
                break;
            }
        }


        if (!find)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.unionnotfind);
            return;
        }


    }

    /// <summary>
    /// Formats seconds as zero-padded HH:MM:SS. For example, 3725 gives 1 hour, (125 / 60) = 2
    /// minutes and 5 seconds, so "01:02:05". Hours are not capped, so 100 hours shows as "100".
    /// </summary>
    private string TransformSecToTime(int sec)
    {
        string restulstr = string.Empty;
        int hours = sec / 3600;
        if (hours < 10)
        {
            restulstr = "0" + hours + ":";
        }
        else
        {
            restulstr = "" + hours + ":";
        }
        int minutes = (sec % 3600) / 60;
        if (minutes < 10)
        {
            restulstr += "0" + minutes + ":";
        }
        else
        {
            restulstr += "" + minutes + ":";
        }

        int second = sec % 60;
        if (second < 10)
        {
            restulstr += "0" + second;
        }
        else
        {
            restulstr += second;
        }
        return restulstr;
    }



   
    TopbarPanel m_topbar;
    void CreateTopBar()
    {
        m_topbar = TopbarPanel.Attach(mUIRoot);
    }
    /// <summary>
    /// Safe to call before CreateTopBar has run, because the null check just skips the refresh.
    /// </summary>
    public void UpdateTopBar()
    {
        if (m_topbar != null)
        {
            m_topbar.UpdateTopbar();
        }
    }



    /// <summary>
    /// The back key acts like the back button and returns to the main stage, except while the
    /// leader popup is open.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
    {
        if (isPopUp)
        {
            return;
        }
        OnBack(null);
    }

}

/// <summary>
/// A per-object data holder for one guild row, or for its leader label. It keeps the row's
/// SociatyInfo, its list index, cached widget references and, for the leader label, the row object
/// in tmp.
/// </summary>
public class UnionItem : MonoBehaviour
{    
    public SociatyInfo info;

    public GameObject tmp;

    public UILabel unionname;
    public UILabel unionlevel;
    public UILabel unionplayers;
    public UILabel unionleader;

    public UITexture unionemblem0;
    public UITexture unionemblem1;
    public UITexture unionemblem2;
    /// <summary>
    /// -1 until InitItem assigns the row its list index. Scroll2 and OnItemClick compare this value
    /// against curitemindex.
    /// </summary>
    public int realindex = -1;
    /// <summary>
    /// Returns the object's UnionItem and adds one if none exists, so for any non-null object it
    /// never returns null. Callers' null checks therefore only catch a null object.
    /// </summary>
    public static UnionItem GetUnionItem(GameObject go)
    {
        if (go == null)
        {
            return null;
        }

        UnionItem ib = go.GetComponent<UnionItem>();
        if (ib == null)
        {
            ib = go.AddComponent<UnionItem>();

        }
        return ib;
    }

}
