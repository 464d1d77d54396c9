/*
 * Shows the player's gift offers in a popup: it builds the UI from a prefab, picks offers of types
 * 15, 16 or 32 whose id lies outside 183–187, sorts them, and creates one WidgetGiftItem row per
 * offer in a grid. UpdateGift can be called again to rebuild the rows. The static share points at
 * the newest instance.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetStateGift: WidgetState
{
    private ui_widget_gift ui;
    protected static WidgetStateGift mshare = null;
    public  static WidgetStateGift share
    {
        get
        {
            return mshare;
        }
    }
    public static WidgetStateGift Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null,System.Action<int> action_destroy_me =null)
    {
        
        // Assigned here and again in OnEnter, so share works both after Create returns and from
        // inside OnEnter.
        mshare = WidgetState.CreateWidget<WidgetStateGift>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);//按返回键
        return share;
    }

    /// <summary>
    /// Offers shown in the grid, rebuilt on every UpdateGift.
    /// </summary>
    private List<Operation> WholeHuodongList = new List<Operation>();
    /// <summary>
    /// Row objects cloned for the current list, kept so the next refresh can destroy them.
    /// </summary>
    private List<GameObject> GiftGO = new List<GameObject>();
    private Operation CurrentOperation = new Operation();
    public override void OnEnter()
    {
        mshare = this;
        this.CreateUI();
    }
    private void CreateUI()
    {
        this.CreateUIRoot("ui_new/ui_widget_gift");
        ui = uiroot.GetComponent<ui_widget_gift>();
        ui.texture_bg.mainTexture = ResManager.LoadTexture("activity/gift_banner");
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, this.OnBtnBack);
        UpdateGift();
    }
    private void GetTimeLimitedGiftOpt()
    {
        WholeHuodongList = GameRuntimeData.userinfo.operations.FindAll((Operation op) => {
            // Ids 183–187 are left out here; type 15 offers are filtered again below.
            return (op.type == 15 || op.type == 16 || op.type == 32) && (op.id <183||op.id>187);
        });

        if (WholeHuodongList.Count > 0) 
        {
            WholeHuodongList.RemoveAll(s =>
            {
                // Reads reward_info[0] without checking, so every matched offer needs at least one
                // reward entry.
                return s.type == 15 && s.reward_info[0].current_times >= s.reward_info[0].times;
            });
            // Offers not yet at their limit come first, because false sorts before true. Ties go
            // by type, highest first, e.g. 32, 16, 15.
            WholeHuodongList.Sort((Operation r, Operation l) =>
            {
                int currentR = r.reward_info[0].current_times;
                int diveR = r.reward_info[0].times;
                int currentL = l.reward_info[0].current_times;
                int diveL = l.reward_info[0].times;
                var R_isMax = currentR>= diveR;
                var L_isMax = currentL>= diveL;
                if (R_isMax == L_isMax)
                {
                    return l.type.CompareTo(r.type);
                }
                return R_isMax.CompareTo(L_isMax);
            });
            if(WholeHuodongList.Count>0)
            {
                CurrentOperation = WholeHuodongList[0];
            }
        }
    }
    public void UpdateGift()
    {
        WholeHuodongList.Clear();
        for (int i = 0; i <GiftGO.Count; i++)
        {
            // Old rows are destroyed first, so a repeated call replaces rows rather than adding to
            // them.
            GameObject.Destroy(GiftGO[i]);
        }
        GiftGO.Clear();
        GetTimeLimitedGiftOpt();
        for (int i = 0; i < WholeHuodongList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(ui.grid_gift.gameObject, ui.widget_gift_item);
            // The template is turned off at the end of each call, so clones made on later calls
            // must be switched on.
            go.SetActive(true);
            WidgetGiftItem widgetItem = go.AddComponent<WidgetGiftItem>();
            widgetItem.Init(WholeHuodongList[i]);
            GiftGO.Add(go);
        }
        ui.widget_gift_item.SetActive(false);
        // Asks the NGUI grid to lay out the new children again.
        ui.grid_gift.repositionNow = true;
    }
    public override void OnLeave()
    {

        //Destroy the UI
        if (mUIRoot != null)
            GameObject.Destroy(mUIRoot);
        ui = null;
    }

    public override void OnUpdate()
    {

    }
    public void OnBtnBack(GameObject go)
    {
        DestroyMe();
    }
}
