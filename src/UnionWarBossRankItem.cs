/*
 * Fills one row of a union-war boss damage leaderboard and, when the head is clicked, fetches and
 * shows that player's lineup. The row shows damage instead of kills and takes two callbacks from
 * the caller. startAction runs as soon as a click is accepted, before the request is sent.
 * endAction is handed to TStatePlayerInfo.Create along with the response.
 */
using System;
using UnityEngine;
using Card2pb;



public class UnionWarBossRankItem : MonoBehaviour
{
    unionwarbossrankitem ui;
    LeadBoardUser muserinfo;

    System.Action startAction = null;
    System.Action endAction = null;

    public void InitUI()
    {
        ui = gameObject.GetComponent<unionwarbossrankitem>();
    }

    public void InitItem(LeadBoardUser userinfo ,System.Action _startAction,System.Action _endAction)
    {
        muserinfo = userinfo;
        InitUI();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, userinfo.head);
        ui.label_playername.text = userinfo.name;
        ui.label_area.text = userinfo.sociaty_name;
        ui.label_level.text = userinfo.level.ToString();
        // Text_BossHarm is a format string filled with the entry's damage.
        ui.label_totalscore.text = string.Format(MLString.Text_BossHarm, userinfo.damage);
        ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty;
        }

        // Ranks 1 to 3 show a texture in place of the number label; any other rank, such as 12,
        // shows as text.
        if (userinfo.rank == 1)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if (userinfo.rank == 2)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if (userinfo.rank == 3)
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

        // The callbacks are stored after the row is filled and replace those from any earlier
        // InitItem call. Either one may be null.
        startAction = _startAction;
        endAction = _endAction;
        GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick);
    }

    void OnHeadClick(GameObject go)
    {
        // Nothing happens until InitItem has stored an entry.
        if (muserinfo != null)
        {
            if (startAction != null)
            {
                startAction.Invoke();
            }

            LeadBoardLineupRequest req = new LeadBoardLineupRequest();
            req.user_id = muserinfo.user_id;
            req.kind = (int)eLeadBoardLineupKind.UNION_WAR;
            WWWRequest wr = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, (response) =>
            {
                // Passes endAction on to the player info view, together with
                // StateUnionWarBossRank.share and the response.
                var t = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateUnionWarBossRank.share, response,-1,1,false,false,endAction);
                t.DisableChat(); //屏蔽私聊功能
            }
            );
        }
    }
}
