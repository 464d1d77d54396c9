/*
 * On Awake, fills five mltext labels from edStr.Inst.GetStr with keys built from
 * panel_entergame_mltext_ plus a suffix. It skips unassigned labels and does nothing when
 * edStr.Inst is null. The buttons, notice object, scroll view and other labels are only held.
 */
using UnityEngine;

public class panel_entergame : MonoBehaviour
{
    public BoxCollider btn_close;
    public BoxCollider button_enter;
    public BoxCollider button_logout;
    public BoxCollider button_server;
    public GameObject pgo_servernotice;
    public UILabel label_desc;
    public UILabel label_servername;
    public UILabel label_title;
    public UILabel mltext_change_server;
    public UILabel mltext_enter_game;
    public UILabel mltext_logout;
    public UILabel mltext_servernoticeclose;
    public UILabel mltext_servernoticetitle;
    public UIScrollView scrollview_desc;
    public UISprite sprite_bak;

    /// <summary>
    /// Runs once when the object loads, and this class does not refresh the text afterwards.
    /// </summary>
    private void Awake()
    {
        if (edStr.Inst != null)
        {
            // An unassigned or destroyed label evaluates false and is skipped, so the other labels
            // are still filled.
            if (mltext_change_server)
            {
                mltext_change_server.text = edStr.Inst.GetStr("panel_entergame_mltext_change_server");
            }
            if (mltext_enter_game)
            {
                mltext_enter_game.text = edStr.Inst.GetStr("panel_entergame_mltext_enter_game");
            }
            if (mltext_logout)
            {
                mltext_logout.text = edStr.Inst.GetStr("panel_entergame_mltext_logout");
            }
            if (mltext_servernoticeclose)
            {
                mltext_servernoticeclose.text = edStr.Inst.GetStr("panel_entergame_mltext_servernoticeclose");
            }
            // The key suffix servernoticeTitle has a capital T that the field name lacks, so the
            // key cannot be built by taking the field name as it is.
            if (mltext_servernoticetitle)
            {
                mltext_servernoticetitle.text = edStr.Inst.GetStr("panel_entergame_mltext_servernoticeTitle");
            }
        }
    }

    public void LinkUI()
    {
    }
}
