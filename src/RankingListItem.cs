/*
 * Fills one row of a ranking list for either a player or a guild. For players, InitUserData with a
 * LeadBoardUser, or InitSelfData, copies values into private fields. It then picks the number
 * shown in the value label from the static kind and calls InitUI. InitUI writes those fields into
 * the attached ranklistitem widgets and wires the head button to OnHeadClick. Guild rows are
 * filled by InitSelfUnionData or by the SociatyInfo overload of InitUserData; these set the
 * widgets directly and show the guild emblem in place of the head button. Because kind is static,
 * every row shares one board type, so it has to be set before rows are filled.
 */
using UnityEngine;
using System;

public class RankinglistItem : MonoBehaviour
{
    #region private properties

    /// <summary>
    /// Per-board values copied in by the Init methods; InitUI reads only some of them, and
    /// IntRankDependence holds whichever one the current kind displays.
    /// </summary>
    private int IntChuangguan;
    private int IntFightPoint;
    private int IntFriendShip;
    private int IntLevel;
    /// <summary>
    /// Defaults remain for any field an Init method leaves unset; InitSelfUnionData calls InitUI
    /// before setting any of them, so that row starts from these values.
    /// </summary>
    private int IntRank = 100;
    private int IntSelfRank = 1000;
    private int IntVip = 15;
    private string StringName = string.Empty;
    private string UserIcon;
    private string Unionname = string.Empty;

    #endregion
    #region public properties

    /// <summary>
    /// Shared by all rows and read both when a row is filled and when it is clicked.
    /// </summary>
    public static LeadBoardKind kind = LeadBoardKind.ArenaRank;
    public int IntRankDependence;

    #endregion

    /// <summary>
    /// The row's source record; OnHeadClick reads its user_id and area for the lineup request.
    /// </summary>
    private Card2pb.LeadBoardUser muserdata;
    private ranklistitem ui;

    private void start()
    {
        this.InitUI();
    }

    /// <summary>
    /// Returns the shared board kind to ArenaRank for every row filled afterwards.
    /// </summary>
    public static void Reset()
    {
        kind = LeadBoardKind.ArenaRank;
    }

    /// <summary>
    /// Needs a ranklistitem on the same GameObject. Each call rebuilds the row from the fields: the
    /// rank widgets are hidden first, then either the image pair or the numeric label is turned
    /// back on.
    /// </summary>
    public void InitUI()
    {
        this.ui = GetComponent<ranklistitem>();
        this.ui.label_playername.text = this.StringName;
        this.ui.label_level.text = this.IntLevel.ToString();
        this.ui.label_ranknum.text = this.IntRank.ToString();
        this.ui.label_ranknum.gameObject.SetActive(false);
        this.ui.texture_ranknum.gameObject.SetActive(false);
        this.ui.label_vip.text = "VIP " + this.IntVip;
        HttpIconManager.Get().LoadIcon(ui.texture_icon, this.UserIcon);
        this.ui.label_rankdependence.text = this.IntRankDependence.ToString();
        this.ui.sprite_rank.gameObject.SetActive(false);
        this.ui.sprite_decorate.enabled = false;
        GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick, string.Empty);                          //头像按钮
        this.ui.label_level.gameObject.SetActive(true);
        this.ui.btn_head.gameObject.SetActive(true);
        // A config value of 0 blanks the VIP label that was just set.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            this.ui.label_vip.text = string.Empty;
        }
        // 排名用图片显示左侧
        if (this.IntRank < 4 && this.IntRank > 0)
        {
            // Ranks 1 to 3 get an image and a crown; IntRank 2, for example, loads "dierming" and
            // "crown_2". Rank 0, negative ranks and ranks from 4 upward fall to the numeric label
            // set earlier, so a self row on a board with no kept rank shows "0".
            this.ui.texture_ranknum.gameObject.SetActive(true);
            this.ui.sprite_rank.gameObject.SetActive(true);
            if (this.IntRank == 1)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
                this.ui.sprite_rank.spriteName = "crown_1";
            }
            if (this.IntRank == 2)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
                this.ui.sprite_rank.spriteName = "crown_2";
            }
            if (this.IntRank == 3)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
                this.ui.sprite_rank.spriteName = "crown_3";
            }
        }
        // 排名为数字显示左侧
        else
        {
            this.ui.label_ranknum.gameObject.SetActive(true);
        }
        // Both decorate widgets are turned on here, so each case below only needs to turn
        // sprite_decorate off.
        this.ui.label_decorate.gameObject.SetActive(true);
        this.ui.sprite_decorate.gameObject.SetActive(true);
        // Chooses the caption and the area text for the board; a kind with no case leaves the
        // label_decorate text as it was.
        switch (kind)
        {
            case LeadBoardKind.ArenaRank:
                this.ui.label_decorate.text = MLString.Text_JingJiPaiMing;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.text = Unionname;
                break;
            case LeadBoardKind.FightPointRank:
                this.ui.label_decorate.text = MLString.Text_TuanDuiZhanLi;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.text = Unionname;
                break;
            case LeadBoardKind.LevelRank:
                this.ui.label_decorate.text = MLString.Text_DengJi;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.text = Unionname;
                break;
            case LeadBoardKind.ChapterRank:
                this.ui.label_decorate.text = MLString.Text_CGZXS;
                this.ui.sprite_decorate.gameObject.SetActive(true);
                this.ui.label_area.text = Unionname;
                break;
            case LeadBoardKind.FriendshipRan:
                this.ui.label_decorate.text = MLString.Text_HaoYouQinMiDu;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.text = Unionname;
                break;
            // Only this board shows the server area, formatted into peakrankarea, in place of the
            // guild name. It is also the only case that activates the area label.
            case LeadBoardKind.PeakArenaRank:
                this.ui.label_decorate.text = MLString.dianfengjjc;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.gameObject.SetActive(true);
                this.ui.label_area.text = string.Format(MLString.peakrankarea, this.area);
                break;
            // Unlike the other cases, this one does not deactivate sprite_decorate's GameObject,
            // so it stays as activated above.
            case LeadBoardKind.Relay:
                this.ui.label_decorate.text = MLString.relayrankitem1;
                this.ui.label_area.text = Unionname;
                break;
            case LeadBoardKind.TowerRank:
                this.ui.label_decorate.text = MLString.towerMaxLevel;
                this.ui.sprite_decorate.gameObject.SetActive(false);
                this.ui.label_area.text = Unionname;
                break;
        }
    }


    /// <summary>
    /// Fills the row for the player's own guild from GameRuntimeData. InitUI runs first to reset
    /// the widgets, and most of them are then overwritten for a guild.
    /// </summary>
    public void InitSelfUnionData()
    {
        this.InitUI();
        GameObject objIcon = GenericHelper.FindChildByName(this.gameObject, "emblem_cover", true);
        GameObject objBtnHead = GenericHelper.FindChildByName(this.gameObject, "btn_head", true);
        objIcon.SetActive(true);
        objBtnHead.SetActive(false);
        this.ui.sprite_rank.gameObject.SetActive(false);
        UILabel labPlayerName = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_PlayerName", true);
        labPlayerName.text = GameRuntimeData.GameUserInfo.userSociaty.name;
        UILabel labArea = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_Area", true);
        labArea.text = string.Empty;
        this.ui.label_member.text = string.Empty;
        UITexture texture_emblem_1 = GenericHelper.FindChildWidgetByName<UITexture>(objIcon, "emblem_1", true);
        UITexture texture_emblem_2 = GenericHelper.FindChildWidgetByName<UITexture>(objIcon, "emblem_2", true);
        UnionIconData unionIcon = new UnionIconData();
        unionIcon.SetIconString(GameRuntimeData.GameUserInfo.userSociaty.icon);

        UITexture iconTexture = objIcon.GetComponent<UITexture>();
        iconTexture.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconMaskName());
        texture_emblem_1.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconName());
        texture_emblem_2.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconBakName());
        texture_emblem_1.color = unionIcon.GetIconColor();
        texture_emblem_2.color = unionIcon.GetIconBakColor();

        UILabel labMemberAmount = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.label_member.gameObject, "member_amount", true);
        // info is null when the player's guild is not in the table; the level then falls back to
        // userSociaty.level and the contribution to "0".
        var info = GameRuntimeData.GameUserInfo.userSociatyInfoTable.Find(s => s.id == GameRuntimeData.GameUserInfo.userSociaty.id);
        labMemberAmount.text = string.Format("{0}: {1}", MLString.TextGongHuiDengJi, info == null ? GameRuntimeData.GameUserInfo.userSociaty.level : info.level);
        this.ui.label_decorate.text = MLString.TextZongGongXian;
        this.ui.sprite_decorate.gameObject.SetActive(false);
        this.ui.label_level.gameObject.SetActive(false);
        this.ui.texture_ranknum.gameObject.SetActive(false);
        this.ui.sprite_rank.gameObject.SetActive(false);
        // Position is the 1-based table index. A guild at index 2 gets rank 3 and the "disanming"
        // image, while a guild that is not found gives FindIndex -1, so rank 0, which shows as the
        // number 0.
        int rank = GameRuntimeData.GameUserInfo.userSociatyInfoTable.FindIndex(0, s => s.id == GameRuntimeData.GameUserInfo.userSociaty.id) + 1;
        this.ui.label_rankdependence.text = info == null ? "0" : info.construct.ToString();

        // Guild rows use the rank image but, unlike player rows, never the crown sprite.
        if (rank < 4 && rank > 0)
        {
            this.ui.texture_ranknum.gameObject.SetActive(true);
            this.ui.sprite_rank.gameObject.SetActive(false);
            this.ui.label_ranknum.gameObject.SetActive(false);
            if (rank == 1)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            }
            if (rank == 2)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            }
            if (rank == 3)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
            }
        }
        // 排名为数字显示左侧
        else
        {
            this.ui.label_ranknum.gameObject.SetActive(true);
            this.ui.label_ranknum.text = rank.ToString();
        }
    }




    //点开行会排行榜
    public void InitUserData(Card2pb.SociatyInfo info, int rank)
    {
        // Sets the widgets directly without InitUI, so ui is fetched here and the player fields
        // are left untouched; a null info leaves the row as it was.
        if (info == null)
        {
            return;
        }
        this.ui = GetComponent<ranklistitem>();
        GameObject objIcon = GenericHelper.FindChildByName(this.gameObject, "emblem_cover", true);
        GameObject objBtnHead = GenericHelper.FindChildByName(this.gameObject, "btn_head", true);
        objIcon.SetActive(true);
        objBtnHead.SetActive(false);
        this.ui.sprite_rank.gameObject.SetActive(false);
        UILabel labPlayerName = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_PlayerName", true);
        labPlayerName.text = info.name;
        UILabel labArea = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_Area", true);
        labArea.text = string.Empty;
        UILabel labMemberAmount = GenericHelper.FindChildWidgetByName<UILabel>(this.ui.label_member.gameObject, "member_amount", true);
        labMemberAmount.text = string.Format("{0}: {1}", MLString.TextGongHuiDengJi, info.level);
        UITexture texture_emblem_1 = GenericHelper.FindChildWidgetByName<UITexture>(objIcon, "emblem_1", true);
        UITexture texture_emblem_2 = GenericHelper.FindChildWidgetByName<UITexture>(objIcon, "emblem_2", true);
        UnionIconData unionIcon = new UnionIconData();
        unionIcon.SetIconString(info.icon);
        this.ui.label_member.text = string.Empty;
        UITexture iconTexture = objIcon.GetComponent<UITexture>();
        iconTexture.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconMaskName());
        texture_emblem_1.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconName());
        texture_emblem_2.mainTexture = ResManager.LoadRes<Texture>(unionIcon.GetIconBakName());
        texture_emblem_1.color = unionIcon.GetIconColor();
        texture_emblem_2.color = unionIcon.GetIconBakColor();

        this.ui.label_decorate.text = MLString.TextZongGongXian;
        this.ui.sprite_decorate.gameObject.SetActive(false);
        this.ui.label_rankdependence.text = info.construct.ToString();
        this.ui.label_level.gameObject.SetActive(false);
        this.ui.texture_ranknum.gameObject.SetActive(false);
        this.ui.sprite_rank.gameObject.SetActive(false);

        if (rank < 4 && rank > 0)
        {
            this.ui.texture_ranknum.gameObject.SetActive(true);
            this.ui.sprite_rank.gameObject.SetActive(false);
            this.ui.label_ranknum.gameObject.SetActive(false);
            if (rank == 1)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            }
            if (rank == 2)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            }
            if (rank == 3)
            {
                this.ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
            }
        }
        // 排名为数字显示左侧
        else
        {
            this.ui.label_ranknum.gameObject.SetActive(true);
            this.ui.label_ranknum.text = rank.ToString();
        }
        // The click handler is attached to the row's own GameObject and opens the guild's detail
        // through Rankinglistpanel with the captured info and rank.
        GenericHelper.NGUIOnClickSound(this.gameObject, (go) =>
        {
            Rankinglistpanel.share.InitSociatyRank(info, rank);
        }, string.Empty);
    }

    /// <summary>
    /// Callbacks stored by the LeadBoardUser overload: OnHeadClick runs startAction before sending
    /// its request and passes endAction on to the player view. area is that user's server area,
    /// shown only on the peak arena board.
    /// </summary>
    private System.Action startAction;
    private int area;
    private System.Action endAction;

    //点开排行榜
    public void InitUserData(Card2pb.LeadBoardUser userdata, System.Action _startAction = null, System.Action _endAction = null)
    {
        if (userdata == null)
        {
            return;
        }
        this.muserdata = userdata;
        // A null name or head leaves the earlier value in place; for a fresh row that is the empty
        // name and an unset icon.
        if (userdata.name != null)
        {
            this.StringName = userdata.name;
        }
        GameObject objIcon = GenericHelper.FindChildByName(this.gameObject, "emblem_cover", true);
        objIcon.SetActive(false);
        this.IntRank = userdata.rank;
        this.IntVip = userdata.vip;
        this.IntChuangguan = userdata.story_star;
        this.IntFightPoint = userdata.fight_point;
        this.IntFriendShip = userdata.intimacy;
        if (userdata.head != null)
        {
            this.UserIcon = userdata.head;
        }
        this.IntLevel = userdata.level;
        this.area = userdata.area;
        this.Unionname = userdata.sociaty_name;
        // Picks the value label's number by board: the rank itself on the arena and peak arena
        // boards, story_star on both the chapter and tower boards, and gold_rush_week_wave on the
        // relay board.
        switch (kind)
        {
            case LeadBoardKind.ArenaRank:
                this.IntRankDependence = this.IntRank;
                break;
            case LeadBoardKind.FightPointRank:
                this.IntRankDependence = this.IntFightPoint;
                break;
            case LeadBoardKind.LevelRank:
                this.IntRankDependence = this.IntLevel;
                break;
            case LeadBoardKind.ChapterRank:
                this.IntRankDependence = this.IntChuangguan;
                break;
            case LeadBoardKind.FriendshipRan:
                this.IntRankDependence = this.IntFriendShip;
                break;
            case LeadBoardKind.PeakArenaRank:
                this.IntRankDependence = userdata.rank;
                break;
            case LeadBoardKind.Relay:
                this.IntRankDependence = userdata.gold_rush_week_wave;
                break;
            case LeadBoardKind.TowerRank:
                this.IntRankDependence = userdata.story_star;
                break;
        }
        // InitUI runs after all fields are set. The actions are stored after it, which works
        // because OnHeadClick reads them only when the row is clicked.
        this.InitUI();
        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.rank);
        this.startAction = _startAction;
        this.endAction = _endAction;
    }

    /// <summary>
    /// Fills the row for the local player from GameRuntimeData. It leaves area and Unionname unset,
    /// so the area label keeps whatever Unionname held before.
    /// </summary>
    public void InitSelfData()
    {
        Card2pb.UserInfo userInfo = GameRuntimeData.userinfo;
        this.StringName = userInfo.nickname;
        // IntRank is the player's place on the board shown: the arena, peak arena and relay ranks
        // are kept locally, the other boards' places are not, so they show 0.
        this.IntRank = kind == LeadBoardKind.ArenaRank ? userInfo.arena_rank
            : kind == LeadBoardKind.PeakArenaRank ? userInfo.peak_arena_rank
            : kind == LeadBoardKind.Relay ? GameRuntimeData.GameUserInfo.userGoldRush.week_rank : 0;
        this.IntVip = userInfo.vip;
        this.IntChuangguan = 0;
        this.IntFightPoint = userInfo.fight_point;
        this.IntFriendShip = 0;
        this.UserIcon = userInfo.head;
        this.IntLevel = userInfo.level;
        // Boards with no locally kept value (chapter, friendship, tower) show 0. The relay board
        // shows max_wave here, while other players' rows show gold_rush_week_wave.
        switch (kind)
        {
            case LeadBoardKind.ArenaRank:
                this.IntRankDependence = this.IntRank;
                break;
            case LeadBoardKind.FightPointRank:
                this.IntRankDependence = this.IntFightPoint;
                break;
            case LeadBoardKind.LevelRank:
                this.IntRankDependence = this.IntLevel;
                break;
            case LeadBoardKind.ChapterRank:
                this.IntRankDependence = 0;
                break;
            case LeadBoardKind.FriendshipRan:
                this.IntRankDependence = 0;
                break;
            case LeadBoardKind.PeakArenaRank:
                this.IntRankDependence = GameRuntimeData.userinfo.peak_arena_rank;
                break;
            case LeadBoardKind.Relay:
                this.IntRankDependence = GameRuntimeData.GameUserInfo.userGoldRush.max_wave;
                break;
            case LeadBoardKind.TowerRank:
                this.IntRankDependence = 0;
                break;
        }
        this.InitUI();
    }


    /// <summary>
    /// Asks the server for the clicked player's lineup and opens a player info view with the
    /// response.
    /// </summary>
    void OnHeadClick(GameObject go)
    {
        if (this.muserdata == null)
        {
            return;
        }
        if (this.startAction != null)
        {
            this.startAction.Invoke();
        }
        Card2pb.LeadBoardLineupRequest request = new Card2pb.LeadBoardLineupRequest();
        // muserdata is only set by the LeadBoardUser overload, so rows filled by InitSelfData
        // return above without a request.
        request.user_id = this.muserdata.user_id;
        request.kind = ((int)kind);
        request.area = this.muserdata.area;
        // isshow is false for the relay and peak arena boards and is passed unchanged to
        // TStatePlayerInfo.Create.
        var isshow = true;
        if (kind == LeadBoardKind.Relay || kind == LeadBoardKind.PeakArenaRank)
        {
            isshow = false;
        }
        // startAction has already run when the request is sent; endAction goes to the view built
        // in the response callback, together with this row's IntRank.
        var www = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.LeadBoardLineupResponse>(WWWURL.getLineup, request,
            (Card2pb.LeadBoardLineupResponse response) =>
            {
                // 显示
                TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateMainMenu.share, response, this.IntRank, 1, isshow, true, this.endAction);
            }, true, true, 100f);
    }

    public void DestroyMe()
    {
        // Destroys the whole row GameObject, not just this component; Unity removes it at the end
        // of the current frame.
        if (this.gameObject != null)
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
