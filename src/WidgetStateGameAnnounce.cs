/*
 * Shows announcements as a row of thumbnails next to a detail panel with a large image, a title
 * and a scrolling description. Init looks up the widgets, keeps the user's operations of type 1
 * with is_show set to 1, and passes them to SetOperations. SetOperations clones one template row
 * per operation that has an image and caches each row's textures and texts in items. OnSelect
 * copies the clicked row's cached data into the detail panel and moves the selection rim. The
 * static isShow flag is true from OnEnter until OnLeave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateGameAnnounce : WidgetState
{
    public static WidgetStateGameAnnounce share = null;

    private List<Card2pb.Operation> m_opts;

    private UITexture imageTexture;
    private UILabel label_title;
    private UILabel label_desc;
    private UISprite bg_bottom;
    GameObject pgo_announce_item;
    UIGrid Grid_Announce;
    UIScrollView scrollview;
    UIScrollView scrollview_desc;

    private List<announce_item> items = new List<announce_item>();

    /// <summary>
    /// Per-row cache, so a click swaps the panel contents without reloading textures. big fills the
    /// detail image and small fills the thumbnail.
    /// </summary>
    private class announce_item
    {
        public GameObject item;
        public Texture big;
        public Texture small;
        public string title;
        public string desc;
    }

    /// <summary>
    /// Static, so other code can tell whether the announcement screen is open without holding a
    /// reference to it.
    /// </summary>
    public static bool isShow = false;

    protected ui_game_announce ui;

    public static WidgetStateGameAnnounce Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        share = CreateWidget<WidgetStateGameAnnounce>(state_parent, ui_parent, data, action_destroy_me);

        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);

        return share;
    }
    public override void OnEnter()
    {
        this.CreateUI();

        isShow = true;
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            Destroy(mUIRoot);
        }
        // The rows are also destroyed one by one and the list emptied, so items holds no destroyed
        // objects afterwards.
        for (int i = 0; i < items.Count; ++i)
        {
            Destroy(items[i].item);
        }
        items.Clear();

        isShow = false;

        ResManager.ClearUp();
    }

    public void OnBtnBack(GameObject go)
    {
        DestroyMe();
    }

    public override void OnUpdate()
    {

    }

    private void CreateUI()
    {
        this.CreateUIRoot("ui_new/ui_game_announce");

        ui = uiroot.GetComponent<ui_game_announce>();
        this.Init();
    }

    void Init()
    {
        GameObject btn_back = GenericHelper.FindChildByName(mUIRoot, "btn_back", false);
        GenericHelper.NGUIOnClickSound(btn_back, OnBtnBack);

        this.imageTexture = GenericHelper.FindChildWidgetByName<UITexture>(mUIRoot, "imageTexture", true);
        this.label_title = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_title", true);
        this.label_desc = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_desc", true);
        this.bg_bottom = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "bg_bottom", true);

        pgo_announce_item = GenericHelper.FindChildByName(mUIRoot, "pgo_announce_item", true);

        GameObject go_Grid_Announce = GenericHelper.FindChildByName(mUIRoot, "Grid_Announce", false);
        if (go_Grid_Announce != null)
        {
            Grid_Announce = go_Grid_Announce.GetComponent<UIGrid>();
        }

        GameObject go_scrollview = GenericHelper.FindChildByName(mUIRoot, "Scroll View", true);
        if (go_scrollview != null)
        {
            scrollview = go_scrollview.GetComponent<UIScrollView>();
        }

        GameObject go_desc_view = GenericHelper.FindChildByName(mUIRoot, "ScrollView_desc", true);
        if (go_desc_view != null)
        {
            scrollview_desc = go_desc_view.GetComponent<UIScrollView>();
        }

        List<Card2pb.Operation> operations_ = new List<Card2pb.Operation>();
        List<Card2pb.Operation> operations = GameRuntimeData.userinfo.operations;
        // Null entries are dropped here, so SetOperations can read fields without null checks. The
        // source list's order is kept.
        operations_ = operations.FindAll(delegate(Card2pb.Operation o)
        {
            return (o != null && o.type == 1 && o.is_show == 1);
        });

        SetOperations(operations_);
        return;
    }

    public void SetOperations(List<Card2pb.Operation> opts)
    {
        m_opts = opts;
        // Rows from an earlier call are destroyed first, so calling SetOperations again replaces
        // the list rather than adding to it.
        for (int i = 0; i < items.Count; ++i)
        {
            Destroy(items[i].item);
        }
        items.Clear();

        for (int i = 0; i < opts.Count; ++i)
        {
            Card2pb.Operation operation = opts[i];
            // Operations without an img get no row, but the index i still counts them. Only
            // opts[0] can fill the detail panel at build time, so the panel starts filled only
            // when that first operation has an image.
            if (!string.IsNullOrEmpty(operation.img))
            {
                GameObject item = NGUITools.AddChild(Grid_Announce.gameObject, pgo_announce_item);
                announce_item ai = new announce_item();
                ai.item = item;
                ai.title = operation.title;
                ai.desc = operation.desc;
                items.Add(ai);

                // Both textures come from the activity folder: img supplies the large picture and
                // reward_desc supplies the thumbnail.
                string name = string.Format("activity/{0}", operation.img);
                ai.big = ResManager.LoadTexture(name);
                if (i == 0)
                {
                    this.imageTexture.enabled = true;
                    this.imageTexture.mainTexture = ai.big;
                    label_title.text = ai.title;
                    label_desc.text = ai.desc;

                    // Integer half of the description label's height, so a 301-pixel label gives
                    // 150. The view is moved down by that amount and the clip offset raised by the
                    // same amount, the same pairing OnSelect uses.
                    int height = this.label_desc.height / 2;
                    {
                        scrollview_desc.gameObject.transform.localPosition = new Vector3(scrollview_desc.gameObject.transform.localPosition.x, (-1) * height, scrollview_desc.gameObject.transform.localPosition.z);

                        UIPanel panel = scrollview_desc.GetComponent<UIPanel>();
                        var offset = panel.clipOffset;
                        panel.clipOffset = new Vector2(offset.x, height);
                    }

                    GameObject activeSelBg = GenericHelper.FindChildByName(item, "sel_rim", true);
                    activeSelBg.SetActive(true);
                }
                name = string.Format("activity/{0}", operation.reward_desc);
                ai.small = ResManager.LoadTexture(name);
                ai.item.SetActive(true);
                GenericHelper.NGUIOnClickSound(ai.item, OnSelect);

                UITexture small_img = GenericHelper.FindChildWidgetByName<UITexture>(ai.item, "texture_image_normal", true);
                small_img.enabled = true;
                small_img.mainTexture = ai.small;
            }
        }
        // Asks the grid to lay out the newly added rows.
        Grid_Announce.repositionNow = true;
    }

    public void OnSelect(GameObject go)
    {
        for (int i = 0; i < items.Count; ++i)
        {
            if (items[i].item == go)
            {
                // Only the first matching row updates the panel. The rim loop below runs whether
                // or not a row matched.
                this.imageTexture.mainTexture = items[i].big;
                this.label_title.text = items[i].title;
                this.label_desc.text = items[i].desc;

                int height = this.label_desc.height / 2;
                {
                    scrollview_desc.gameObject.transform.localPosition = new Vector3(scrollview_desc.gameObject.transform.localPosition.x, (-1) * height, scrollview_desc.gameObject.transform.localPosition.z);

                    UIPanel panel = scrollview_desc.GetComponent<UIPanel>();
                    var offset = panel.clipOffset;
                    panel.clipOffset = new Vector2(offset.x, height);
                }
                break;
            }
        }

        // Every rim is hidden first so that only the clicked row shows the selection afterwards.
        for (int i = 0; i < items.Count; ++i)
        {
            GameObject activeSelBg = GenericHelper.FindChildByName(items[i].item, "sel_rim", true);
            if (activeSelBg.activeSelf == true)
            {
                activeSelBg.SetActive(false);
            }
        }
        GameObject tactiveSelBg = GenericHelper.FindChildByName(go, "sel_rim", true);
        tactiveSelBg.SetActive(true);

    }
}
