/*
 * Shows a leaderboard panel whose tabs switch between player rankings and a union ranking,
 * fetching each list from the server and feeding it to a reusable scrolling wrap list. The
 * selected tab lives in the static RankinglistItem.kind, so UpdateUI reads it to choose the
 * request and UpdateButton reads it to highlight the matching tab. Player responses go through
 * InitRankItem into mUsers, and union data goes through InitSociatyRankItem into mSociaty. Each
 * list's item callback then fills rows on demand. Selecting a union opens a detail popup from
 * which the player can message the chairman or apply to join.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class Rankinglistpanel : WidgetState
{
    GameObject RankListItemPrefab;
    List<RankinglistItem> scrollItemList;

    List<GameObject> objlist = new List<GameObject>();
    string StrLightButName = "new_all_ann1";
    string StrDarkButName = "new_all_ann2";

    const int ITEM_CACHED_MAX = 24;
    const int ITEM_WIDTH = 110;

    int RankCount = 100;

    bool IsRequesting;

    /// <summary>
    /// Assigned in OnEnter after CreateUI finishes, so it stays null while the UI is being built.
    /// </summary>
    protected static Rankinglistpanel mShare;

    public static Rankinglistpanel share
    {
        get
        {
            return mShare;
        }
    }

    List<LeadBoardUser> UserRankDataList = new List<LeadBoardUser>();
    /// <summary>
    /// Registers OnBackKey with the back-key handler so the hardware back button closes this panel,
    /// or a player info popup above it.
    /// </summary>
    static public Rankinglistpanel Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, System.Action<int> action_destroy_me = null)
    {
        Rankinglistpanel self = CreateWidget<Rankinglistpanel>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(self.gameObject, self.OnBackKey);
        return self;
    }

    public override void OnEnter()
    {
        CreateUI();
        mShare = this;
    }

    /// <summary>
    /// Destroys the panel's UI root and then calls ResManager.ClearUp, which runs whether or not
    /// the root existed.
    /// </summary>
    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            Object.Destroy(mUIRoot);
        }
        ResManager.ClearUp();
    }

    public override void OnUpdate()
    {
    }

    private ranklist ui;

    Vector3 ITEM_INFO_SHOW_POS = new Vector3(-270f, -28f, 0f);
    Vector3 ITEM_INFO_HIDE_POS = new Vector3(-1000f, -28f, 0f);

    /// <summary>
    /// Called on entry and again after every tab click. It starts the request for the current kind,
    /// re-registers the click handlers on all tab buttons and the close button, and refreshes the
    /// tab highlights. Peak arena and union rankings each use their own request; every other kind
    /// shares the generic leaderboard request, which carries the kind.
    /// </summary>
    void UpdateUI()
    {
        if (RankinglistItem.kind == LeadBoardKind.PeakArenaRank)
        {
            InitRequest();
        }
        else if (RankinglistItem.kind == LeadBoardKind.UnionRank)
        {
            InitUnionRankInfo();
        }
        else
        {
            InitRequest(RankinglistItem.kind);
        }

        GenericHelper.NGUIOnClickSound(ui.btn_1.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_2.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_3.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_5.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_4.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_6.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_7.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_8.gameObject, OnChooseRankkind);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose);
        UpdateButton();
    }

    private int NumberPerRow = 1;

    void CreateUI()
    {
        CreateUIRoot("RankList");

        ui = mUIRoot.GetComponent<ranklist>();
        UpdateUI();

        ui.label_unionrank.text = MLString.TextGongHuiPaiHang;
    }

    /// <summary>
    /// Clicks are ignored while IsRequesting is true. Only the generic InitRequest(kind) sets that
    /// flag, and its callback clears it.
    /// </summary>
    private void OnBtnClose(GameObject go)
    {
        if (IsRequesting == false)
        {
            DestroyMe();
        }
    }

    /// <summary>
    /// Maps the clicked tab to a leaderboard kind by comparing the GameObject against each button.
    /// The order of checks does not matter, because each button is a distinct object. A GameObject
    /// that matches no button leaves kind unchanged, and the current list is simply reloaded.
    /// </summary>
    void OnChooseRankkind(GameObject go)
    {
        if (go == ui.btn_1.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.ArenaRank;
        }
        else if (go == ui.btn_2.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.FightPointRank;
        }
        else if (go == ui.btn_3.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.LevelRank;
        }
        else if (go == ui.btn_5.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.FriendshipRan;
        }
        else if (go == ui.btn_4.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.ChapterRank;
        }
        else if (go == ui.btn_6.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.PeakArenaRank;
        }
        else if (go == ui.btn_7.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.UnionRank;
        }
        else if (go == ui.btn_8.gameObject)
        {
            RankinglistItem.kind = LeadBoardKind.TowerRank;
        }

        UpdateUI();
    }

    /// <summary>
    /// Each of the eight tab sprites takes the light sprite name only when its kind equals the
    /// current one, so exactly one tab is lit when kind is one of these eight.
    /// </summary>
    void UpdateButton()
    {
        ui.sprite_1.spriteName = RankinglistItem.kind == LeadBoardKind.ArenaRank ? StrLightButName : StrDarkButName;
        ui.sprite_2.spriteName = RankinglistItem.kind == LeadBoardKind.FightPointRank ? StrLightButName : StrDarkButName;
        ui.sprite_3.spriteName = RankinglistItem.kind == LeadBoardKind.LevelRank ? StrLightButName : StrDarkButName;
        ui.sprite_4.spriteName = RankinglistItem.kind == LeadBoardKind.ChapterRank ? StrLightButName : StrDarkButName;
        ui.sprite_5.spriteName = RankinglistItem.kind == LeadBoardKind.FriendshipRan ? StrLightButName : StrDarkButName;
        ui.sprite_6.spriteName = RankinglistItem.kind == LeadBoardKind.PeakArenaRank ? StrLightButName : StrDarkButName;
        ui.sprite_7.spriteName = RankinglistItem.kind == LeadBoardKind.UnionRank ? StrLightButName : StrDarkButName;
        ui.sprite_8.spriteName = RankinglistItem.kind == LeadBoardKind.TowerRank ? StrLightButName : StrDarkButName;
    }

    private List<Card2pb.LeadBoardUser> mUsers;
    private List<Card2pb.SociatyInfo> mSociaty = new List<Card2pb.SociatyInfo>();

    /// <summary>
    /// Row callback for the union list. The wrap list hands out realIndex values from minIndex up
    /// to 0, so negating them gives a list index from 0 to count-1. Rows outside that range are
    /// hidden. The displayed rank is index + 1; for example, realIndex -4 shows mSociaty[4] as rank
    /// 5.
    /// </summary>
    void OnInitializeSociatyItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (mSociaty == null)
        {
            return;
        }
        RankinglistItem ril = go.GetComponent<RankinglistItem>();
        if (ril == null)
            ril = go.AddComponent<RankinglistItem>();

        // realIndex counts downward from 0, so it is flipped to a positive list index.
        realIndex = -realIndex;
        int count = mSociaty.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ril.InitUserData(mSociaty[realIndex], realIndex + 1);
    }

    /// <summary>
    /// A null list hides the whole scroll list and leaves the previous mSociaty in place. Otherwise
    /// the list is stored first so that the row callback, which ResetScrollView triggers, reads the
    /// new data.
    /// </summary>
    void InitSociatyRankItem(List<Card2pb.SociatyInfo> info)
    {
        if (info == null)
        {
            ui.wrap_list_item.gameObject.SetActive(false);
            return;
        }

        mSociaty = info;

        ui.wrap_list_item.onInitializeItem = OnInitializeSociatyItem;
        // With 20 unions, minIndex becomes -19 and maxIndex 0, which gives exactly 20 row
        // positions.
        ui.wrap_list_item.minIndex = -info.Count + 1;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();

        // The fixed row for the player's own union is shown only when the player both has union
        // data and a non-zero union id.
        GameObject go = ui.widget_ranklistitem_self;
        RankinglistItem ril = go.AddComponent<RankinglistItem>();
        if (GameRuntimeData.GameUserInfo.userSociaty == null || GameRuntimeData.userinfo.sociaty_id == 0)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            ril.InitSelfUnionData();
        }
    }

    /// <summary>
    /// Row callback for the player leaderboards. It uses the same negated-index scheme as
    /// OnInitializeSociatyItem, but it passes only the user, with no explicit rank.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        RankinglistItem ril = go.GetComponent<RankinglistItem>();
        if (ril == null)
            ril = go.AddComponent<RankinglistItem>();

        realIndex = -realIndex;
        int count = mUsers.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ril.InitUserData(mUsers[realIndex]);
    }

    /// <summary>
    /// A missing response or user list hides the scroll list. Otherwise mUsers is replaced before
    /// ResetScrollView so the row callback reads the new entries.
    /// </summary>
    void InitRankItem(LeadBoardResponse response)
    {
        if (response == null || response.users == null)
        {
            ui.wrap_list_item.gameObject.SetActive(false);
            return;
        }

        mUsers = response.users;

        ui.wrap_list_item.onInitializeItem = OnInitializeItem;
        ui.wrap_list_item.minIndex = -mUsers.Count + 1;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();

        GameObject go = ui.widget_ranklistitem_self;
        RankinglistItem ril = go.AddComponent<RankinglistItem>();
        // The player's own row prefers the server-supplied own entry; without one, it is filled
        // from local player data.
        if (response.own != null)
        {
            ril.InitUserData(response .own);
        }
        else
        {
            ril.InitSelfData();
        }
        go.SetActive(true);

    }

    /// <summary>
    /// Marks a request in flight, which blocks the close button, and sends the kind as an int. The
    /// callback fills the list and clears the flag.
    /// </summary>
    void InitRequest(LeadBoardKind kind)
    {
        IsRequesting = true;
        LeadBoardRequest request = new LeadBoardRequest();
        request.kind = (int)kind;
        WWWRequest WR=WWWRequestHelper.SendRequest2<LeadBoardRequest, LeadBoardResponse>(WWWURL.getRankinglist, request, delegate(LeadBoardResponse response) {
            InitRankItem(response);
            IsRequesting = false;
        });
    }

    /// <summary>
    /// Peak arena ranking request, which sends no request body and is handled by the same
    /// InitRankItem path.
    /// </summary>
    void InitRequest()
    {
        WWWRequest WR = WWWRequestHelper.SendRequest2<LeadBoardResponse>(WWWURL.getPeakArenaRank, delegate(LeadBoardResponse response)
        {
            InitRankItem(response);
            IsRequesting = false;
        });
    }

    /// <summary>
    /// The response object is not read; the union list shown is taken from
    /// GameRuntimeData.GameUserInfo.userSociatyInfoTable once the request completes.
    /// </summary>
    void InitUnionRankInfo()
    {
        WWWRequest WR = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.GetUnionRank, response =>
        {
            InitSociatyRankItem(GameRuntimeData.GameUserInfo.userSociatyInfoTable);
        });
    }

    void OnInitializeUnionItem(GameObject go, int wrapIndex, int realIndex)
    {
        RankinglistItem ril = go.GetComponent<RankinglistItem>();
        if (ril == null)
            ril = go.AddComponent<RankinglistItem>();

        realIndex = -realIndex;
        int count = mUsers.Count;
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        ril.InitUserData(mUsers[realIndex]);
    }

    /// <summary>
    /// Fills the union detail popup, but only while the union tab is selected. The emblem is built
    /// from three textures: a mask on the cover, then two tinted layers found by child name. The
    /// chat button is hidden when the current player is that union's chairman. The click handlers
    /// capture this info, so each button acts on the union last shown.
    /// </summary>
    public void InitSociatyRank(SociatyInfo info,int rank)
    {
        if (RankinglistItem.kind != LeadBoardKind.UnionRank)
        {
            return;
        }

        ui.pgo_rank_info.gameObject.SetActive(true);

        UITexture rtexure2 = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_union_emblem_cover, "emblem_1");
        UITexture rtexure3 = GenericHelper.FindChildWidgetByName<UITexture>(ui.pgo_union_emblem_cover, "emblem_2");


        UnionIconData iconData = new UnionIconData();
        iconData.SetIconString(info.icon);

        UITexture rtexure = ui.pgo_union_emblem_cover.GetComponent<UITexture>();
        rtexure.mainTexture = ResManager.LoadRes<Texture>(iconData.GetIconMaskName());
        rtexure2.mainTexture = ResManager.LoadRes<Texture>(iconData.GetIconName());
        rtexure3.mainTexture = ResManager.LoadRes<Texture>(iconData.GetIconBakName());

        rtexure2.color = iconData.GetIconColor();
        rtexure3.color = iconData.GetIconBakColor();

        ui.label_name.text = info.name;
        ui.label_union.text = info.chairman_name;
        ui.label_rank.text = rank.ToString();
        ui.label_id.text = string.Format("ID:{0}",info.id.ToString());
        // Shows membership as current/maximum, for example "18/30".
        ui.label_member.text = string.Format("{0}/{1}", info.current_count, info.depot);
        ui.label_annoucement.text = info.declaration;

        if (info.chairman == GameRuntimeData.userinfo.id)
        {
            ui.btn_chat.gameObject.SetActive(false);
        }
        else
        {
            ui.btn_chat.gameObject.SetActive(true);
        }
        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, (GameObject go) =>
        {
            OnBtnChatTochairman(info.chairman_name, info.chairman);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_add.gameObject,(GameObject go) =>
        {
            OnBtnRequest(info);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_close_rankinfo.gameObject, OnBtnCloseSociatyrankpanel);
    }

    /// <summary>
    /// Checks run in order and stop at the first failure. An existing union membership shows one of
    /// two tips, depending on whether it is this union. Then come the join cooldown, a full union,
    /// and the union feature lock. Only after all of them pass is an application sent for this
    /// single union id.
    /// </summary>
    void OnBtnRequest(Card2pb.SociatyInfo info)
    {
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == info.id)
            {
                TopbarPanel.PopupTip("", MLString.TextNoZuoYouAlreadyIn);
            }
            else
                TopbarPanel.PopupTip("", MLString.union_add_aready);
            return;
        }

        // stamp is read from the same now_server_time field that is subtracted below, so spacetime
        // keeps the cooldown value. Any positive value returns with no message.
        int time = GameRuntimeData.userinfo.join_sociaty_cd;
        int stamp = GameRuntimeData.userinfo.now_server_time;
        int spacetime = time;
        if (spacetime > 0)
        {
            spacetime -= (GameRuntimeData.userinfo.now_server_time - stamp);
        }

        if (spacetime > 0)
        {
            return;
        }

        // A union is treated as full when current_count has reached depot, for example 30/30.
        if (info.current_count >= info.depot)
        {
            TopbarPanel.PopupTip("", MLString.unionisfull);
            return;
        }

        if (UnlockHelper.UnionUnlock() == false)
        {
            MessageBoxMgr.instance.PopTip("", UnlockHelper.GetUnionUnlockMessage());
            return;
        }

        AddApplyRequest request = new AddApplyRequest();
        request.sociaty_id.Add(info.id);
        WWWRequest WR = WWWRequestHelper.SendRequest2<AddApplyRequest, AddApplyResponse>(WWWURL.addApplySociaty, request, AddApplyRequestCallback);
    }

    /// <summary>
    /// Formats seconds as zero-padded hours:minutes:seconds. For example, 3725 gives 1 hour, (125 /
    /// 60) = 2 minutes and 5 seconds, which is "01:02:05". Hours are not capped, so 36000 gives
    /// "10:00:00".
    /// </summary>
    string TransformSecToTime(int sec)
    {
        string temp;
        int hour = sec / (3600);
        if (hour < 10)
        {
            temp = "0" + hour.ToString() + ":";
        }
        else
        {
            temp = hour.ToString() + ":";
        }

        int minuto = ((sec % 3600) / 60);
        if (minuto < 10)
        {
            temp = temp + "0" + minuto.ToString() + ":";
        }
        else
        {
            temp = temp + minuto.ToString() + ":";
        }

        int seconds = sec % 60;
        if (seconds < 10)
        {
            temp = temp + "0" + seconds.ToString();
        }
        else
        {
            temp = temp + seconds.ToString();
        }
        return temp;
    }

    /// <summary>
    /// Maps the server's error code to a tip. Code 2 also reloads the union ranking. A null
    /// response does nothing, and any code other than 1, 2 or 3 shows the failure tip.
    /// </summary>
    void AddApplyRequestCallback(AddApplyResponse response)
    {
        if (response == null)
            return;
        if (response.error == 1)
        {
            TopbarPanel.PopupTip("", MLString.unionaddapply);
        }
        else if (response.error == 2)
        {
            TopbarPanel.PopupTip("", MLString.union_AcceptSuccess);
            InitUnionRankInfo();
        }
        else if (response.error == 3)
        {
            TopbarPanel.PopupTip("", MLString.union_full);
        }
        else
        {
            TopbarPanel.PopupTip("", MLString.union_addapply_fail);
        }
    }

    /// <summary>
    /// Routes the private chat request to whichever scene or union sub-screen is active, because
    /// each of these owns its own chat entry point. If no branch matches, nothing is opened.
    /// Exceptions are logged rather than thrown, and the detail popup is closed in every case.
    /// </summary>
    void OnBtnChatTochairman(string name, long id)
    {
        try
        {
            if (StateManager.share.current is StateLevelSelectScene)
            {
                StateStageSelect.share.ToPrivateChat(name, id);
            }
            else if (StateManager.share.current is StateMainMenu)
            {
                if (StateMainMenu.share.current is StateMainStage)
                {
                    StateMainStage.share.ToPrivateChat(name, id);
                }
                else if (StateMainMenu.share.current is StateUnionLobby)
                {
                    if (StateUnionLobby.share.current == null)
                    {
                        StateUnionLobby.share.ToPrivateChat(name, id);
                    }
                    else if (StateUnionLobby.share.current is UnionStore)
                    {
                        UnionStoreTopbar.Share.ToPrivateChat(name, id);                       
                    }
                    else if (StateUnionLobby.share.current is StateUnionAcademy)
                    {
                        StateUnionAcademy.share.ToPrivateChat(name, id); 
                    }
                    else if (StateUnionLobby.share.current is StateUnionBoss)
                    {
                        StateUnionBoss.share.ToPrivateChat(name,id);
                    }
                    else if (StateUnionLobby.share.current is StateUnionwar)
                    {
                        StateUnionwar.share.ToPrivateChat(name, id);
                    }
                    else
                    {
                        UnionTopbar.Share.ToPrivateChat(name, id);  
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogException(e);
        }
        ui.pgo_rank_info.gameObject.SetActive(false);
    }

    void OnBtnCloseSociatyrankpanel(GameObject go)
    {
        ui.pgo_rank_info.gameObject.SetActive(false);
    }

    /// <summary>
    /// When a player info popup exists, the back key goes to it first; otherwise the back key
    /// closes this panel.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (TStatePlayerInfo.share != null)
        {
            TStatePlayerInfo.share.OnBackKey();
        }
        else
        {
            DestroyMe();
        }      
    }
}
