/*
 * Holds references for a server selection panel, including two grids, item prefabs and a menu
 * scroll view. Awake sets only the mltext_select_server caption from edStr, and skips it when
 * edStr or the label is missing.
 */
using UnityEngine;

public class panel_serverall : MonoBehaviour
{
    public UnityEngine.BoxCollider button_return;
    public UnityEngine.GameObject pgo_server_scroll_view;
    public UnityEngine.GameObject widget_server_item_prefab;
    public UnityEngine.GameObject widget_shopitem_prefab;
    public UIGrid grid_menu;
    public UIGrid grid_server;
    public UILabel mltext_select_server;
    public UIScrollView scrollview_menu;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_select_server)
        {
            mltext_select_server.text = edStr.Inst.GetStr("panel_serverall_mltext_select_server");
        }
    }

    public void LinkUI()
    {
    }
}
