/*
 * Fills one row of a kill-count leaderboard and opens that player's lineup when the head is
 * clicked. InitItem shows the entry's own data, while InitselfItem fills the local player's row.
 * Both share a rank display in which ranks 1 to 3 replace the number label with a texture. The
 * click handler needs the entry that InitItem stores, so a row set up only through InitselfItem
 * does nothing on click.
 */
using UnityEngine;
using Card2pb;



public class UnionKillRankItem : MonoBehaviour
{
    scoreweekrankitem ui;
    LeadBoardUser muserinfo;

    public void InitUI()
    {
        // Each Init method calls this first, because every later line reads widgets through ui.
        ui = gameObject.GetComponent<scoreweekrankitem>();
    }

    public void InitItem(LeadBoardUser userinfo)
    {
        muserinfo = userinfo;
        InitUI();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, userinfo.head);
        ui.label_playername.text = userinfo.name;
        ui.label_area.text = userinfo.sociaty_name;
        ui.label_level.text = userinfo.level.ToString();
        // TextJiShaShu is a format string whose first placeholder receives kill_num.
        ui.label_totalscore.text = string.Format(MLString.TextJiShaShu, userinfo.kill_num);
        ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
        // When enable_vip is 0, the VIP label is blanked after it has been formatted.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty;
        }

        // Ranks 1, 2 and 3 hide the number label and show a texture. Any other value, including 0
        // or a negative one, is shown as text; for example, rank 7 shows "7".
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
        // Registers OnHeadClick as the head button's click handler through GenericHelper.
        GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick);
    }

    void OnHeadClick(GameObject go)
    {
        if(muserinfo != null)
        {
            // Requests the player's lineup under the UNION_WAR kind using the stored user_id. The
            // callback builds a TStatePlayerInfo from the response and passes
            // StateUnionWarBattleRank.share to it.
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

    /// <summary>
    /// Fills the row for the local player: name, head, level and guild come from runtime data, and
    /// only rank, VIP and kill count come from the entry.
    /// </summary>
    public void InitselfItem(LeadBoardUser userinfo)
    {
        InitUI();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, GameRuntimeData.userinfo.head);
        ui.label_playername.text = GameRuntimeData.userinfo.nickname;
        ui.label_area.text = string.Empty;
        // The guild label stays empty when the local player has no guild.
        if (GameRuntimeData.GameUserInfo.userSociaty != null)
        {
            ui.label_area.text = GameRuntimeData.GameUserInfo.userSociaty.name;
        }
        ui.label_level.text = GameRuntimeData.userinfo.level.ToString();
        // The kill count is taken from the entry.
        ui.label_totalscore.text = string.Format(MLString.TextJiShaShu, userinfo.kill_num);
        ui.label_vip.text = string.Format("VIP:{0}", userinfo.vip);
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            ui.label_vip.text = string.Empty;
        }

        // Uses the same rank display as InitItem, driven by the entry's rank.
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
        GenericHelper.NGUIOnClickSound(ui.btn_head.gameObject, OnHeadClick);
    }
}
