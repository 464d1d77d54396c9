/*
 * Fills one row of the union-war kill ranking from a UnionRankItemInfo, and opens that player's
 * lineup when the head is clicked. The rank comes from the caller's rank argument, not from the
 * entry.
 */
using UnityEngine;
using Card2pb;



public class UnionWarKillRankItem : MonoBehaviour
{
    scoreweekrankitem ui;
    UnionRankItemInfo muserinfo;

    public void InitUI()
    {
        ui = gameObject.GetComponent<scoreweekrankitem>();
    }

    public void InitItem(UnionRankItemInfo userinfo,int rank)
    {
        muserinfo = userinfo;
        InitUI();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, userinfo.head);
        ui.label_playername.text = userinfo.nickname;
        ui.label_area.text = userinfo.unionname;
        ui.label_level.text = userinfo.level.ToString();
        // killnum fills the TextJiShaShu format string.
        ui.label_totalscore.text = string.Format(MLString.TextJiShaShu, userinfo.killnum);
        ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
        // When enable_vip is 0, the VIP text is cleared.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty;
        }

        // Ranks 1 to 3 show a texture and hide the number. Other values, such as 12, show the
        // label "12".
        if (rank == 1)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("diyiming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if (rank == 2)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("dierming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else if (rank == 3)
        {
            ui.label_rank.gameObject.SetActive(false);
            ui.texture_ranknum.mainTexture = ResManager.LoadTexture("disanming");
            ui.texture_ranknum.gameObject.SetActive(true);
        }
        else
        {
            ui.label_rank.gameObject.SetActive(true);
            ui.texture_ranknum.gameObject.SetActive(false);
            ui.label_rank.text = rank.ToString();
        }
        GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick);
    }

    void OnHeadClick(GameObject go)
    {
        // Clicks do nothing until InitItem has stored an entry.
        if (muserinfo != null)
        {
            // Requests the lineup for the entry's user_id under the UNION_WAR kind. The response
            // builds a TStatePlayerInfo that is passed StateUnionWarBattleRank.share.
            LeadBoardLineupRequest req = new LeadBoardLineupRequest();
            req.user_id = muserinfo.user_id;
            req.kind = (int)eLeadBoardLineupKind.UNION_WAR;
            WWWRequest wr = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, (response) =>
            {

                var t = TStatePlayerInfo.Create(StateManager.share.ngui_2d_root, StateUnionWarBattleRank.share, response);
                t.DisableChat(); //屏蔽私聊功能
            }
            );
        }
    }

}
