/*
 * Shows the daily score ranking screen. On entry it builds the UI root, wires the two buttons and
 * shows the player's dan description. It then sends a rank request whose callback fills a
 * wrap-content list and, if the player's own id is in the results, fills the "my rank" panel. The
 * list shows rows in reverse index order through a negative index range.
 */
using Card2pb;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using PlayerContainer = Card2pb.PlayerContainer;

public class StateScoreDailyRank : SceneState
{
    protected static StateScoreDailyRank mShare;
    protected ui_score_dailyrank ui;
    /// <summary>
    /// Rows from the last response. The callback replaces this with the response list, so it may
    /// become null.
    /// </summary>
    private List<PlayerContainer> mcontainerlist = new List<PlayerContainer>();    
    public StateScoreDailyRank()
    {
       
    }

    public override void OnEnter() 
    {
        mShare = this;
        CreateUI();
        InitUI();        
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    private void InitUI() 
    {
        GenericHelper.NGUIOnClickSound(ui.btn_dan.gameObject, OnBtnGotoDan, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnBack, string.Empty);
        // The rank list stays hidden until a non-empty response arrives.
        ui.pgo_ranklist.gameObject.SetActive(false);
        GetResponse();
        string danming = string.Empty;
        // The loop does not stop at the first match, so the last entry whose level equals the
        // player's dan wins. If none match, the label is formatted with an empty string.
        foreach (var item in GameInfoDatabase.info.pvpScore)
        {
            if (item.level == GameRuntimeData.userinfo.pvp_dan)
            {
                danming = item.desc();
            }
        }
        ui.label_mymark.text = string.Format(MLString.TextPingji, danming);
    }

    void OnBtnGotoDan(GameObject go) 
    {
        StateScoreRing.share.ToScoreDanRank();
    }

    void OnBtnBack(GameObject go)
    {
        // Going back only calls OnLeave on this state, which clears the ui reference.
        OnLeave();
    }

    void OnInitializedayItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (mcontainerlist == null)
            return;
        if (mcontainerlist.Count == 0)
            return;
        ScoreRankDayItem soloArenaRankItem = go.GetComponent<ScoreRankDayItem>();
        if (soloArenaRankItem == null)
            soloArenaRankItem = go.AddComponent<ScoreRankDayItem>();
        // The wrap indices run from 0 down to -(count-1), so negating gives the list index. For
        // example, with 5 rows, minIndex is -4, and realIndex -3 becomes row 3.
        realIndex = -realIndex;

        int count = mcontainerlist.Count;
        // Slots outside the list range, such as those left after a shorter response, are hidden
        // rather than filled.
        if (realIndex < 0 || realIndex >= count)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        soloArenaRankItem.InitItem(mcontainerlist[realIndex]);
    }


    void InitDayRankItem()
    {
        if (mcontainerlist == null)
            return;
        if (mcontainerlist.Count == 0)
            return;
        ui.wrap_weeklist_item.onInitializeItem = OnInitializedayItem;
        // With 1 row, minIndex and maxIndex are both 0, giving a single slot.
        ui.wrap_weeklist_item.minIndex = -mcontainerlist.Count + 1;
        ui.wrap_weeklist_item.maxIndex = 0;
        ui.wrap_weeklist_item.gameObject.SetActive(true);
        ui.wrap_weeklist_item.ResetScrollView();
    }

    void GetResponse() 
    {
        scorePvpGroupRankRequest req = new scorePvpGroupRankRequest();
        req.type = 1;
        WWWRequestHelper.SendRequest2<scorePvpGroupRankRequest, scorePvpGroupRankResponse>(WWWURL.randpvpscoreplayer, req, r =>
        {
            // This is assigned before the check, so an empty or null response also empties the
            // cached rows. The item callback returns early in that case.
            mcontainerlist = r.scorepvprankdata;
            if (mcontainerlist != null && mcontainerlist.Count > 0)
            {
                ui.pgo_ranklist.gameObject.SetActive(true);
                InitDayRankItem();
                // If the player's id is not among the rows, InitMyDayRank is not called, and the
                // my-rank panel keeps whatever state it already had.
                foreach (var item in r.scorepvprankdata)
                {
                    if (item.id == GameRuntimeData.userinfo.id)
                    {
                        InitMyDayRank(item);
                    }
                }
            }
        }, true, true, 100f);
    }

    void InitMyDayRank(PlayerContainer container)
    {
        UILabel rankno_mc = ui.pgo_panel_myrank.FindChildWidgetByName<UILabel>("my_mltext_mc", true);
        ui.pgo_panel_myrank.SetActive(true);
        UILabel jj_name = ui.pgo_panel_myrank.FindChildWidgetByName<UILabel>("jj_name", true);
        jj_name.text = MLString.TextTodaysJifen2;
        ui.label_jj_paimin.text = GameRuntimeData.userinfo.scorepvp_day_integral.ToString();
        // The rank comes from the runtime user info, not from the container. Ranks 1 to 3 show a
        // medal texture, 0 shows the "no rank" text, and any other value is printed as a number.
        if (GameRuntimeData.userinfo.scorepvp_day_rank == 1)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankno_mc.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
        }
        else if (GameRuntimeData.userinfo.scorepvp_day_rank == 2)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankno_mc.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
        } 
        else if (GameRuntimeData.userinfo.scorepvp_day_rank == 3)
        {
            ui.texture_ranknum.gameObject.SetActive(true);
            rankno_mc.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
        }
        else if (GameRuntimeData.userinfo.scorepvp_day_rank == 0)
        {
            ui.texture_ranknum.gameObject.SetActive(false);
            rankno_mc.gameObject.SetActive(true);
            rankno_mc.text = MLString.zanwupaiming;
        }
        else
        {
            ui.texture_ranknum.gameObject.SetActive(false);
            rankno_mc.gameObject.SetActive(true);
            rankno_mc.text = GameRuntimeData.userinfo.scorepvp_day_rank.ToString();
        }
        ui.label_vip_name.text = string.Format("VIP {0}", GameRuntimeData.userinfo.vip);
        // When the config's enable_vip is 0, the VIP text set just above is blanked.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip_name.text = string.Empty;
        }
        ui.label_name.text = GameRuntimeData.userinfo.nickname;
        ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
        UITexture icon = ui.pgo_panel_myrank.FindChildWidgetByName<UITexture>("icon", true);
        HttpIconManager.Get().LoadIcon(icon, GameRuntimeData.userinfo.head);
        // Only dan_status values 1 to 4 are handled. Any other value leaves the score label's text
        // and colour unchanged.
        if (container.dan_status == 1)
        {
            ui.label_score.text = string.Format(MLString.TextPingji, MLString.TextShuangbeiJJ);
            ui.label_score.color = Color.yellow;
        }
        else if (container.dan_status == 2)
        {
            ui.label_score.text = string.Format(MLString.TextPingji, MLString.TextNormalJJ);
            ui.label_score.color = Color.yellow;
        }
        else if (container.dan_status == 3)
        {
            ui.label_score.text = string.Format(MLString.TextPingji, MLString.TextBaochiJJ);
            ui.label_score.color = Color.white;
        }
        else if (container.dan_status == 4)
        {
            ui.label_score.text = string.Format(MLString.TextPingji, MLString.TextJiangJJ);
            ui.label_score.color = Color.red;
        }
    }

    /// <summary>
    /// Returns the instance most recently entered. OnLeave does not clear it.
    /// </summary>
    public static StateScoreDailyRank share
    {
        get
        {
            return mShare;
        }
    }

    protected void CreateUI() 
    {
        CreateUIRoot("ui_score_dailyrank");
        this.ui = this.uiroot.GetComponent<ui_score_dailyrank>();
    }
}
