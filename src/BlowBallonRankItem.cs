/*
 * Fills one row of the weekly balloon leaderboard from a LeadBoardUser record. When the row's head
 * button is clicked, it requests that user's lineup from the server and opens a player-info panel
 * over the rank screen. InitItem must run before any click, because it caches the record that
 * OnHeadClick reads and binds the click handler.
 */
using UnityEngine;
using Card2pb;

public class BlowBallonRankItem : MonoBehaviour
{
    private ballonweekrankitem ui;
    private LeadBoardUser muserinfo;

    public void InitUI()
    {
        ui = gameObject.GetComponent<ballonweekrankitem>();
    }

    public void InitItem(LeadBoardUser userinfo)
    {
        muserinfo = userinfo;
        InitUI();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, userinfo.head);

        ui.label_playername.text = userinfo.name;
        ui.label_area.text = userinfo.sociaty_name;
        ui.label_level.text = userinfo.level.ToString();
        ui.label_totalscore.text = string.Format(MLString.TextBallonGas, userinfo.gold_rush_week_wave);
        ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
        // When the game config turns VIP off, the label is blanked after being formatted, so VIP
        // levels stay hidden.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty; 
        }
        // Ranks 1 to 3 swap the numeric label for a medal texture. Any other rank, including 0 or
        // a negative value, shows the plain number.
        if(userinfo.rank == 1)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if(userinfo.rank == 2)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if(userinfo.rank == 3)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else
        {
            ui.label_rank.gameObject.SetActive(true);
            ui.texture_ranknum.gameObject.SetActive(false);
            ui.label_rank.text = userinfo.rank.ToString();
        }

        ui.btn_head.gameObject.NGUIOnClickSound(OnHeadClick);
    }

    void OnHeadClick(GameObject go)
    {
        // A click before InitItem, when no record is cached, does nothing.
        if(muserinfo != null)
        {
            LeadBoardLineupRequest request = new LeadBoardLineupRequest();  
            request.user_id = muserinfo.user_id;
            request.kind = 13;

            WWWRequest www = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, request, (data) =>
            {
                // The profile opens under this screen's state.
                TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateBlowBallonRank.share, data, -1, 1, false, false, null).DisableChat();
            }, true, true, 100f);
        }
    }

}
