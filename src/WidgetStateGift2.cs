/*
 * Same popup as the other gift widget, but only for offers of types 15, 16 or 32 with id 183 to
 * 187. Offers at their limit stay in the list and sort after the others. The background texture
 * comes from the offer data, not from a fixed banner. UpdateGift destroys the previous rows,
 * rebuilds the list, and clones one WidgetGiftItem2 row per offer.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetStateGift2: WidgetState
{
    private ui_widget_gift2 ui;
    protected static WidgetStateGift2 mshare = null;
    public  static WidgetStateGift2 share
    {
        get
        {
            return mshare;
        }
    }
    public static WidgetStateGift2 Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null,System.Action<int> action_destroy_me =null)
    {
        
        // Set here and again in OnEnter, so share is valid as soon as the widget enters.
        mshare = WidgetState.CreateWidget<WidgetStateGift2>(state_parent, ui_parent, data, action_destroy_me);
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);//按返回键
        return share;
    }

    private List<Operation> WholeHuodongList = new List<Operation>();
    private List<GameObject> GiftGO = new List<GameObject>();
    private Operation CurrentOperation = new Operation();
    public override void OnEnter()
    {
        mshare = this;
        this.CreateUI();
    }
    private void CreateUI()
    {
        this.CreateUIRoot("ui_new/ui_widget_gift2");
        ui = uiroot.GetComponent<ui_widget_gift2>();
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, this.OnBtnBack);
        UpdateGift();
    }
    private void GetTimeLimitedGiftOpt()
    {
        WholeHuodongList = GameRuntimeData.userinfo.operations.FindAll((Operation op) =>
            {
                // Takes exactly the ids the other gift widget leaves out.
                return (op.type == 15 || op.type == 16 || op.type == 32) && (op.id >= 183 && op.id <= 187);
            });
        if (WholeHuodongList.Count > 0) 
        {
            // Same order as the other widget: unfinished offers first, then type from highest to
            // lowest. Each offer needs a reward_info[0] entry.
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
                // Keeps the top-sorted offer.
                CurrentOperation = WholeHuodongList[0];
            }
        }
    }
    public void UpdateGift()
    {

        WholeHuodongList.Clear();
        // Clears rows from an earlier refresh before new ones are built.
        for (int i = 0; i <GiftGO.Count; i++)
        {
            GameObject.Destroy(GiftGO[i]);
        }
        GiftGO.Clear();
        GetTimeLimitedGiftOpt();
        // Makes sure only the first offer with an image sets the background.
        bool isShowBG = false;
        for (int i = 0; i < WholeHuodongList.Count; i++)
        {
            //设置背景
            if(!isShowBG && !string.IsNullOrEmpty(WholeHuodongList[i].img))
            {
                string imgName=string.Format ("activity/{0}",WholeHuodongList[i].img);
                ui.texture_bg.enabled = true;
                ui.texture_bg.mainTexture=ResManager.LoadTexture(imgName);
                isShowBG = true;
            }

            GameObject go = NGUITools.AddChild(ui.grid_gift.gameObject, ui.widget_giftitem);
            // The template is deactivated below, so each clone is activated explicitly.
            go.SetActive(true);
            WidgetGiftItem2 widgetItem = go.AddComponent<WidgetGiftItem2>();
            widgetItem.Init(WholeHuodongList[i]);
            GiftGO.Add(go);
        }
        // Hides the template so that only the cloned rows show in the grid.
        ui.widget_giftitem.SetActive(false);
        ui.grid_gift.repositionNow = true;
    }
    public override void OnLeave()
    {

        //Destroy the UI
        if (mUIRoot != null)
            GameObject.Destroy(mUIRoot);
        // Clears the component reference; calling UpdateGift after this would fail on the missing
        // ui.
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
