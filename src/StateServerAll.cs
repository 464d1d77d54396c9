/*
 * Builds the server list from GameRuntimeData.serverList as left-hand groups. The groups are the
 * suggested servers, the servers this account played on, and then area-number ranges with the
 * newest range first. Picking a group fills the right-hand grid with one item per server. Picking
 * a server sets it as the area to enter and returns to the enter-game screen, which is also where
 * the return button and the back key go.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Server list of the start-up screen (panel_serverall): groups on the left (recommended servers,
/// servers the account played on, then the servers ten by ten), the group's servers on the right.
/// Picking a server makes it the area to enter and goes back to the enter-game screen.
/// </summary>
public class StateServerAll : SceneState
{
    /// <summary>
    /// The range size, used both for the range key and for its "first-last" label.
    /// </summary>
    private const int GroupSize = 10;

    protected panel_serverall ui;
    private readonly List<AreaGroupInfo> mGroups = new List<AreaGroupInfo>();
    private readonly List<AreaGroupItem> mGroupItems = new List<AreaGroupItem>();
    private readonly List<GameObject> mServerItems = new List<GameObject>();

    public override void OnEnter()
    {
        CreateUIRoot("panel_serverall");
        ui = uiroot.GetComponent<panel_serverall>();
        GenericHelper.NGUIOnClickSound(ui.button_return.gameObject, OnReturn, string.Empty);
        BuildGroups();
        ui.widget_shopitem_prefab.SetActive(false);
        ui.widget_server_item_prefab.SetActive(false);
        // Group buttons are made in mGroups order, which is the order BuildGroups adds them.
        foreach (AreaGroupInfo group in mGroups)
        {
            GameObject go = NGUITools.AddChild(ui.grid_menu.gameObject, ui.widget_shopitem_prefab);
            go.SetActive(true);
            AreaGroupItem item = AreaGroupItem.Attach(go);
            item.Init(group, SelectGroup);
            mGroupItems.Add(item);
        }
        ui.grid_menu.repositionNow = true;
        // The first group is selected at once. With no servers there are no groups and both grids
        // stay empty.
        if (mGroups.Count > 0)
        {
            SelectGroup(mGroups[0]);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // The lists are cleared so that entering again rebuilds from the current server list with
        // no leftover entries.
        mGroups.Clear();
        mGroupItems.Clear();
        mServerItems.Clear();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        OnReturn(null);
    }

    private void BuildGroups()
    {
        mGroups.Clear();
        List<Card2pb.AreaInfo> servers = GameRuntimeData.serverList;
        if (servers == null || servers.Count == 0)
        {
            return;
        }

        // The ids -1 and -2 cannot collide with range keys, which are 0 or more for any area_id of
        // 1 or more.
        AreaGroupInfo suggest = new AreaGroupInfo(-1, MLString.Server_Suggest);
        foreach (Card2pb.AreaInfo area in servers)
        {
            if (area.status == (int)ServerState.stateSuggest)
            {
                suggest.AreaInfoList.Add(area);
            }
        }
        Card2pb.AreaInfo defaultArea = GameRuntimeData.GetDefaultArea();
        // The default area is only a fallback for when no server has the suggest status.
        if (suggest.AreaInfoList.Count == 0 && defaultArea != null)
        {
            suggest.AreaInfoList.Add(defaultArea);
        }
        if (suggest.AreaInfoList.Count > 0)
        {
            mGroups.Add(suggest);
        }

        // The servers played on, in the order the server gave them (latest first).
        AreaGroupInfo played = new AreaGroupInfo(-2, MLString.Server_HasAccount);
        if (GameRuntimeData.lastLoginServer != null)
        {
            foreach (int id in GameRuntimeData.lastLoginServer)
            {
                // Ids that are missing from the current list are skipped, and Contains keeps a
                // repeated id from showing twice.
                Card2pb.AreaInfo area = servers.Find(x => x.id == id);
                if (area != null && !played.AreaInfoList.Contains(area))
                {
                    played.AreaInfoList.Add(area);
                }
            }
        }
        if (played.AreaInfoList.Count > 0)
        {
            mGroups.Add(played);
        }

        // The remaining groups hold servers by area number, ten to a group, newest group first.
        SortedDictionary<int, AreaGroupInfo> ranges = new SortedDictionary<int, AreaGroupInfo>();
        foreach (Card2pb.AreaInfo area in servers)
        {
            // Areas 1 to 10 give key 0, labelled "1-10". Area 23 gives (22)/10 = 2, so first = 21
            // and the label is "21-30".
            int key = (area.area_id - 1) / GroupSize;
            AreaGroupInfo group;
            if (!ranges.TryGetValue(key, out group))
            {
                int first = key * GroupSize + 1;
                group = new AreaGroupInfo(key, string.Format("{0}-{1}", first, first + GroupSize - 1));
                ranges.Add(key, group);
            }
            group.AreaInfoList.Add(area);
        }
        List<AreaGroupInfo> rangeList = new List<AreaGroupInfo>(ranges.Values);
        // The SortedDictionary yields keys in ascending order, so reversing puts the highest range
        // first.
        rangeList.Reverse();
        foreach (AreaGroupInfo group in rangeList)
        {
            group.SortAreaInfoList();
            mGroups.Add(group);
        }
    }

    private void SelectGroup(AreaGroupInfo group)
    {
        foreach (AreaGroupItem item in mGroupItems)
        {
            // Every group item gets the chosen group, so each one decides its own highlight.
            item.Select(group);
        }
        // The previous group's server items are destroyed first, so the grid only ever holds the
        // chosen group's servers.
        foreach (GameObject go in mServerItems)
        {
            Destroy(go);
        }
        mServerItems.Clear();
        foreach (Card2pb.AreaInfo area in group.AreaInfoList)
        {
            GameObject go = NGUITools.AddChild(ui.grid_server.gameObject, ui.widget_server_item_prefab);
            go.SetActive(true);
            AreaItem.Attach(go).Init(area, SelectArea);
            mServerItems.Add(go);
        }
        ui.grid_server.repositionNow = true;
    }

    private void SelectArea(Card2pb.AreaInfo area)
    {
        // Both the server's id and its area_id are stored before going back.
        GameRuntimeData.SetArea(area.id, area.area_id);
        StateStartup.share.ToEnterGame();
    }

    private void OnReturn(GameObject go)
    {
        StateStartup.share.ToEnterGame();
    }
}
