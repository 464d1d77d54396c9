/*
 * Builds and drives the union war kill ranking screen, which switches between three views: a kill
 * ranking of players from both sides' lineups, a kill-count reward table and a kill-streak reward
 * table. OnEnter creates the UI and then calls InitRank, which may first ask the server for
 * opponent data before GetRankList fills the shared lists and UpdateUI picks the view from mtype.
 * Each view feeds a wrap list whose indices run from a negative minimum up to 0, and the item
 * callbacks negate that index to read their backing list. UnionRankItemInfo turns one user record
 * into a row, counting kills from won battle events. GetMyKillRank repeats the ranking without the
 * kill threshold to find the local user's position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateUnionWarBattleRank : SceneState
{
    /// <summary>
    /// Opponent data for this screen; GetOpponentInfo replaces a null value with an empty object,
    /// so it is not left null once data has loaded.
    /// </summary>
    public Card2pb.SociatyBattleSociatyInfo opponentsocialinfo = new Card2pb.SociatyBattleSociatyInfo();
    /// <summary>
    /// Users gathered from both lineups by GetRankList; cleared and refilled on each call.
    /// </summary>
    private List<Card2pb.SociatyBattleUserInfo> userbattleinfo = new List<Card2pb.SociatyBattleUserInfo>();
    /// <summary>
    /// Rows of the kill ranking view, kept only above the kill threshold and sorted by kills,
    /// highest first.
    /// </summary>
    private List<UnionRankItemInfo> munionrankiteminfolist = new List<UnionRankItemInfo>();
    public UnionWarRankType mtype = UnionWarRankType.killrank;

    /// <summary>
    /// Start as empty arrays so the reward views can read Length before GetRankList has filled
    /// them.
    /// </summary>
    private Card2pb.RewardArena[] SociatyKillnumlist = new Card2pb.RewardArena[0];
    private Card2pb.RewardArena[] SociatyKillStraightlist = new Card2pb.RewardArena[0];

    private CommonTip mTip;

    /// <summary>
    /// Set in OnEnter and exposed through share.
    /// </summary>
    protected static StateUnionWarBattleRank mShare;

    protected ui_unionwar_ranklist ui;

    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitRank();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        // Forwards the per-frame update to the current child state only when one is set.
        if (current)
        {
            current.OnUpdate();
        }
    }

    /// <summary>
    /// Rebuilds the ranking from the own lineup plus the opponent's lineup when there is one;
    /// unlike GetMyKillRank, a missing opponent does not stop the list being built.
    /// </summary>
    private void GetRankList()
    {
        Card2pb.SociatyBattleOneLineup sociaty1lineup = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.mySociaty.lineup;
        Card2pb.SociatyBattleSociatyInfo opponentsociaty = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty;
        Card2pb.SociatyBattleOneLineup sociaty2lineup = opponentsociaty != null ? opponentsociaty.lineup : null;
        List<Card2pb.SociatyBattleOneLineup> lineuplist = new List<Card2pb.SociatyBattleOneLineup>();
        lineuplist.Add(sociaty1lineup);
        if (sociaty2lineup != null)
            lineuplist.Add(sociaty2lineup);
        userbattleinfo.Clear();
        foreach(Card2pb.SociatyBattleOneLineup lineup in lineuplist)
        {
            userbattleinfo.AddRange(lineup.users);
        }
        // The reward tables are reloaded from the game database on every rebuild.
        SociatyKillnumlist = GameInfoDatabase.FindArenaRewardsByType(Card2pb.RewardArena.ArenaType.SociatyKillNum);
		SociatyKillStraightlist = GameInfoDatabase.FindArenaRewardsByType(Card2pb.RewardArena.ArenaType.SociatyContinueKill);
        munionrankiteminfolist.Clear();
        foreach (Card2pb.SociatyBattleUserInfo userinfo in userbattleinfo)
        {
            UnionRankItemInfo iteminfo = new UnionRankItemInfo(userinfo);
            // Only players with at least the configured kill count are listed; with a threshold of
            // 3, a player with 2 kills is left out and one with 3 is shown.
            if (iteminfo.killnum >= GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.access_rank_kill_count)
            {
                if (munionrankiteminfolist.Count > 0 && munionrankiteminfolist.Contains(iteminfo))
                {
                    continue;
                }
                munionrankiteminfolist.Add(iteminfo);
            }
        }
        // Sorts by killnum, highest first: kills 1, 5, 3 become 5, 3, 1. List.Sort is not stable,
        // so players with equal kills may come in any order.
        if (munionrankiteminfolist.Count > 1)
            munionrankiteminfolist.Sort((x,y)=> {
                    return y.killnum.CompareTo(x.killnum);
                });
    }

    /// <summary>
    /// Returns the local user's 1-based position among every user of both lineups sorted by kills,
    /// with no kill threshold, or 0 when the battle info or either side is missing. Example: kills
    /// A 5, me 3, B 1 gives 2. If the user is not found, the result is the number of users.
    /// </summary>
    public static int GetMyKillRank()
    {
        int ret = 0;
        if(GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo == null)
        {
            return 0;
        }
        if(GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.mySociaty == null || GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty == null)
        {
            return 0;
        }
        Card2pb.SociatyBattleOneLineup sociaty1lineup = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.mySociaty.lineup;
        Card2pb.SociatyBattleOneLineup sociaty2lineup = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty.lineup;
        List<Card2pb.SociatyBattleOneLineup> lineuplist = new List<Card2pb.SociatyBattleOneLineup>();
        lineuplist.Add(sociaty1lineup);
        lineuplist.Add(sociaty2lineup);
        List<Card2pb.SociatyBattleUserInfo> userbattleinfo = new List<Card2pb.SociatyBattleUserInfo>();
        foreach (Card2pb.SociatyBattleOneLineup lineup in lineuplist)
        {
            userbattleinfo.AddRange(lineup.users);
        }
        List<UnionRankItemInfo> munionrankiteminfolist = new List<UnionRankItemInfo>();
        foreach (Card2pb.SociatyBattleUserInfo userinfo in userbattleinfo)
        {
            UnionRankItemInfo iteminfo = new UnionRankItemInfo(userinfo);
            munionrankiteminfolist.Add(iteminfo);
        }
        if (munionrankiteminfolist.Count > 1)
            munionrankiteminfolist.Sort((x,y)=> {
                    return y.killnum.CompareTo(x.killnum);
                });
        // Counts rows up to and including the local user's own row, which turns the position into
        // a 1-based rank.
        foreach (UnionRankItemInfo userinfo in munionrankiteminfolist)
        {
            ret++;
            if (userinfo.user_id == GameRuntimeData.userinfo.id)
            {
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Resets to the kill ranking view, loads the data, which may finish later in a request
    /// callback, and wires the four buttons.
    /// </summary>
    private void InitRank()
    {
        mtype = UnionWarRankType.killrank;
        GetOpponentInfo();
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnKillRank, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_rankreward.gameObject, OnBtnKillNumRank, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_markreward.gameObject, OnBtnKillStraightRank, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnBack, string.Empty);
    }

    /// <summary>
    /// Shows the panel for the current mtype and refills its list; only the streak view hides the
    /// score label and its backing sprite.
    /// </summary>
    public void UpdateUI()
    {
        switch (mtype)
        {
            case UnionWarRankType.killrank:
                ui.label_title.text = MLString.TextJiShaPaiHangBang;
                ui.label_mymark.gameObject.SetActive(true);
                // The score label shows the kill threshold that GetRankList applies.
                ui.label_mymark.text = String.Format(MLString.TextJiShaShuDaYu, GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.access_rank_kill_count);
                ui.sprite_di.gameObject.SetActive(true);
                ui.pgo_ranklist.SetActive(true);
                ui.pgo_consecutive_win.SetActive(false);
                ui.pgo_rewardranklist.SetActive(false);
                InitKillRankItem();
                break;
            case UnionWarRankType.killnum:
                ui.label_title.text = MLString.TextJiShaShuPaiHangJiangLi;
                ui.label_mymark.text = MLString.TextGongHuiZhanJishu;
                ui.label_mymark.gameObject.SetActive(true);
                ui.sprite_di.gameObject.SetActive(true);
                ui.pgo_ranklist.SetActive(false);
                ui.pgo_consecutive_win.SetActive(false);
                ui.pgo_rewardranklist.SetActive(true);
                InitKillNumRankItem();
                break;
            case UnionWarRankType.killstraightrank:
                ui.label_title.text = MLString.TextLianShengJiang;
                ui.label_mymark.text = string.Empty;
                ui.label_mymark.gameObject.SetActive(false);
                ui.sprite_di.gameObject.SetActive(false);
                ui.pgo_ranklist.SetActive(false);
                ui.pgo_consecutive_win.SetActive(true);
                ui.pgo_rewardranklist.SetActive(false);
                InitKillStraightRankItem();
                break;
        }
    }

    private void OnBtnKillRank(GameObject go)
    {
        mtype = UnionWarRankType.killrank;
        UpdateUI();
    }

    private void OnBtnKillNumRank(GameObject go)
    {
        mtype = UnionWarRankType.killnum;
        UpdateUI();
    }

    private void OnBtnKillStraightRank(GameObject go)
    {
        mtype = UnionWarRankType.killstraightrank;
        UpdateUI();
    }

    /// <summary>
    /// With IsGoBackToBattlePanel set, returns to the battle main state and then opens the war
    /// battle from there; otherwise stops at the battle main state.
    /// </summary>
    private void OnBtnBack(GameObject go)
    {
        if (StateUnionwar.share.IsGoBackToBattlePanel)
        {
            StateUnionwar.share.ToUnionBattleMain();
            StateUnionBattleMain.share.ToUnionWarBattle();
        }
        else
        {
            StateUnionwar.share.ToUnionBattleMain();
        }
    }

    /// <summary>
    /// With no battle info or a status of 0, requests opponent info and builds the lists only when
    /// the response succeeds; otherwise builds them at once from the cached data.
    /// </summary>
    private void GetOpponentInfo()
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo == null || GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.status == 0)
        {
            WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.SociatyBattleOppnentinfo, (r) =>
            {
                if (r.status)
                {
                    // Reads the opponent from GameRuntimeData rather than from the response object
                    // r.
                    opponentsocialinfo = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty;
                    if (opponentsocialinfo == null)
                        opponentsocialinfo = new Card2pb.SociatyBattleSociatyInfo();

                    GetRankList();
                    UpdateUI();
                }
            });
        }
        else
        {
            opponentsocialinfo = GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty;
            if (opponentsocialinfo == null)
                opponentsocialinfo = new Card2pb.SociatyBattleSociatyInfo();

            GetRankList();
            UpdateUI();
        }
    }

    /// <summary>
    /// The wrap list hands out realIndex values 0, -1, -2 and so on, and negating them gives list
    /// positions 0, 1, 2. With 3 rows, realIndex -2 maps to position 2, shown as rank 3. Any slot
    /// outside the list is hidden.
    /// </summary>
    private void OnInitializeKillItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionWarKillRankItem mb = go.GetComponent<UnionWarKillRankItem>();
        if (mb == null)
        {
            mb = go.AddComponent<UnionWarKillRankItem>();
        }
        realIndex = -realIndex;
        int listcount = munionrankiteminfolist.Count;
        if (realIndex < 0 || realIndex >= listcount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        mb.InitItem(munionrankiteminfolist[realIndex], realIndex + 1);
    }

    private void InitKillRankItem()
    {
        ui.wrap_weeklist_item.onInitializeItem = OnInitializeKillItem;
        // minIndex is 1 minus the row count, so 4 rows give the range -3 to 0, one slot per row.
        ui.wrap_weeklist_item.minIndex = -munionrankiteminfolist.Count + 1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);
        ui.wrap_weeklist_item.ResetScrollView();
    }

    /// <summary>
    /// Same negated-index scheme as OnInitializeKillItem, reading the kill-count reward table with
    /// rank realIndex + 1.
    /// </summary>
    private void OnInitializeKillNumItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionWarKillNumRankItem mb = go.GetComponent<UnionWarKillNumRankItem>();
        if (mb == null)
        {
            mb = go.AddComponent<UnionWarKillNumRankItem>();
        }
        realIndex = -realIndex;
        int listcount = SociatyKillnumlist.Length;
        if (realIndex < 0 || realIndex >= listcount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        mb.InitItem(SociatyKillnumlist[realIndex], realIndex + 1);
    }

    private void InitKillNumRankItem()
    {
        ui.wrap_rewardlist_item.onInitializeItem = OnInitializeKillNumItem;
        // One slot per reward entry, from 1 minus the length up to 0.
        ui.wrap_rewardlist_item.minIndex = -SociatyKillnumlist.Length + 1;
        ui.wrap_rewardlist_item.maxIndex = 0;
        ui.wrap_rewardlist_item.gameObject.SetActive(true);
        ui.wrap_rewardlist_item.ResetScrollView();
    }

    /// <summary>
    /// Same negated-index scheme, but streak rows receive no rank number.
    /// </summary>
    private void OnInitializeKillStraightItem(GameObject go, int wrapIndex, int realIndex)
    {
        UnionWarKillStraightRankItem mb = go.GetComponent<UnionWarKillStraightRankItem>();
        if (mb == null)
        {
            mb = go.AddComponent<UnionWarKillStraightRankItem>();
        }
        realIndex = -realIndex;
        int listcount = SociatyKillStraightlist.Length;
        if (realIndex < 0 || realIndex >= listcount)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        mb.InitItem(SociatyKillStraightlist[realIndex]);
    }

    private void InitKillStraightRankItem()
    {
		ui.wrap_list_item.onInitializeItem = OnInitializeKillStraightItem;
		ui.wrap_list_item.minIndex = -SociatyKillStraightlist.Length + 1;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();
    }

    /// <summary>
    /// A null reward is ignored; the tip is created on first use and reused afterwards.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return;

        if (mTip == null)
            mTip = CommonTip.Create();

        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
            mTip.gameObject.SetActive(false);
    }
    /// <summary>
    /// killstraightrank takes the next value after killnum, which is 3.
    /// </summary>
    public enum UnionWarRankType
    {
        killrank = 1,
        killnum = 2,
        killstraightrank,
    }

    /// <summary>
    /// The back key acts like the close button; the passed actions are not used.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        OnBtnBack(null);
    }

    public static StateUnionWarBattleRank share {
        get { return mShare; }
    }

    /// <summary>
    /// Must run before InitRank, which reads ui and its widgets.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_unionwar_ranklist");
		ui = uiroot.GetComponent<ui_unionwar_ranklist> ();
    }

}
/// <summary>
/// Row model for the kill ranking: copies a user's fields, takes the union name from whichever
/// side's lineup holds the user id, and counts kills as that user's won events. A null user leaves
/// every value at its default, so killnum is 0.
/// </summary>
public class UnionRankItemInfo
{
    private List<Card2pb.UserSociatyBattleEvent> muserevent = new List<Card2pb.UserSociatyBattleEvent>();

    public UnionRankItemInfo(Card2pb.SociatyBattleUserInfo sociatybattleuserinfo)
    {
        if (sociatybattleuserinfo == null)
        {
            return;
        }
        cards = sociatybattleuserinfo.cards;
        equips = sociatybattleuserinfo.equips;
        fight_point = sociatybattleuserinfo.fight_point;
        head = sociatybattleuserinfo.head;
        level = sociatybattleuserinfo.level;
        nickname = sociatybattleuserinfo.nickname;
        vip = sociatybattleuserinfo.vip;
        user_id = sociatybattleuserinfo.user_id;

        // Uses GameUserInfo.userSociatyBattle, a separate object from userSociatyBattleFullInfo,
        // which the lineups came from; a user on neither side gets an empty union name.
        if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.lineup.Contains(sociatybattleuserinfo.user_id))
        {
            unionname = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.sociatyName;
        }else if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.lineup.Contains(sociatybattleuserinfo.user_id))
        {
            unionname = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.sociatyName;
        }else
        {
            unionname = string.Empty;
        }
        int kills = 0;
        // Counts events started by this user with is_win equal to 1; events won, lost and won give
        // a killnum of 2.
        foreach (Card2pb.UserSociatyBattleEvent userevent in GameRuntimeData.GameUserInfo.userSociatyBattle.events)
        {
            if (userevent.from_uid == sociatybattleuserinfo.user_id && userevent.is_win == 1)
            {
                kills++;
            }
        }
        killnum = kills;
    }

    public List<Card2pb.UserCard> cards { get; set; }

    public List<Card2pb.UserEquip> equips { get; set; }

    public Int32 fight_point { get; set; }

    public String head { get; set; }

    public Int32 level { get; set; }

    public String nickname { get; set; }

    public Int32 vip { get; set; }
    public String unionname { get; set; }
    public Int32 killnum { get; set; }
    public Int64 user_id { get; set; }
}
