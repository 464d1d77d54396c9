/*
 * Lets the player choose a goods item to reborn, fills up to six reward slots from a server
 * request sent with type 0, and performs the reborn with type 1. Choosing goods goes through
 * WidgetGoodsListReborn, whose callback loads the item into the panel, clears the slots and sends
 * the first request. The reborn button needs a chosen item and at least 50 gems. After a
 * successful reborn it shows the rewards and resets the panel, so the next reborn needs a new
 * choice.
 */
using UnityEngine;

public class StateGoodsReborn : SceneState
{
    /// <summary>
    /// Number of reward slots; sets both the size of items and the loop bounds over it.
    /// </summary>
    const int userGoodsMax = 6;

	Card2pb.UserEquipGoods mUserEquipGoods;
	Card2pb.EquipGoods mEquipGoods;

	protected static StateGoodsReborn mShare;

	protected ui_panel_goods_reborn ui;

	/// <summary>
	/// Slot objects that display the reward list, filled in OnEnter from the six UI items.
	/// </summary>
	GameObject[] items = new GameObject[userGoodsMax];

	public override void OnEnter()
	{
		mShare = this;

		CreateUI();

		items[0] = ui.pgo_item_1;
		items[1] = ui.pgo_item_2;
		items[2] = ui.pgo_item_3;
		items[3] = ui.pgo_item_4;
		items[4] = ui.pgo_item_5;
		items[5] = ui.pgo_item_6;
		// The experience bar and level stay hidden until a goods item is chosen.
		ui.slider_bar_exp.gameObject.SetActive(false);
		ui.mltext_level.gameObject.SetActive(false);
		// With no item chosen, OnBtnReborn asks the player to choose one.
		mUserEquipGoods = null;

		// 绑定事件
		GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.pgo_item_icon.gameObject, OnSelectGoods);
        GenericHelper.NGUIOnClickSound(ui.btn_reborn.gameObject, OnBtnReborn);
	}

    /// <summary>
    /// Loads the chosen goods by id into the icon and level label. The experience bar is shown only
    /// when base goods data exists.
    /// </summary>
    void UpdateUI(int userGoodsId)
    {
        mUserEquipGoods = GameRuntimeData.FindUserGoodsById(userGoodsId);
        ui.mltext_click.gameObject.SetActive(false);

        var icons = Icons.Get(ui.pgo_item_icon);
        icons.Init(new RewardInfo(mUserEquipGoods));
        icons.EnableCollider();

        ui.label_level_info.text = mUserEquipGoods.level.ToString();
        ui.mltext_level.gameObject.SetActive(true);

        mEquipGoods = GameInfoDatabase.FindEquipGoods(mUserEquipGoods.equip_goods_id);
        if (mEquipGoods != null)
        {
            float maxLevel = System.Math.Min(mUserEquipGoods.level + 1, mEquipGoods.max_level);
            // At max level the bar is full and reads "MAX"; otherwise it shows exp against 5 *
            // add_exp * (level + 1), e.g. add_exp 4 at level 2 needs 60, so 30 exp reads "30/60"
            // at 0.5.
            if (mUserEquipGoods.level == mEquipGoods.max_level)
            {
                ui.slider_bar_exp.value = 1;
                ui.label_exp.text = "MAX";
            }
            else
            {
                float LevelExp = GetExpInCurrentLevel(mEquipGoods.add_exp, mUserEquipGoods.level + 1);
                ui.slider_bar_exp.value = mUserEquipGoods.exp / LevelExp;
                ui.label_exp.text = string.Format("{0}/{1}", mUserEquipGoods.exp, LevelExp);
            }

            ui.slider_bar_exp.gameObject.SetActive(true);
        }
    }

    void OnSelectGoods(GameObject go)
    {
        // The list is not opened when no goods qualifies for reborn.
        if (!GameRuntimeData.IsHaveRebornGoods())
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsCanNotBeReborned);
            return;
        }

        WidgetGoodsListReborn.Create(this, uiroot, true, null, null, (int s) =>
        {
            UpdateUI(s);
            // Slots are cleared before the request, so slots beyond the returned reward count stay
            // empty.
            ClearAllInfo();

            var q = new Card2pb.EquipGoodsRebornRequest();
            q.user_goods_id = mUserEquipGoods.id;
            q.type = 0;
            WWWRequestHelper.SendRequest2<Card2pb.EquipGoodsRebornRequest, Card2pb.EquipGoodsRebornResponse>(
                WWWURL.getGoodsReborn,
                q,
                (Card2pb.EquipGoodsRebornResponse reponse) =>
                {
                    if (reponse.status > 0)
                    {
                        var goodsList = RewardUtils.Convert(reponse.reward);
                        // Fills slot i only while a reward exists for it; extra rewards past six
                        // are not shown.
                        for (int i = 0; i < userGoodsMax; ++i)
                        {
                            if (i < goodsList.Count)
                            {
                                var icons = Icons.Get(items[i]);
                                icons.Init(goodsList[i]);
                                icons.ShowObjectNum();
                            }

                        }
                    }
                    else
                    {
                        // On a failed status the choice is dropped and the icon cleared, so the
                        // reborn button will refuse.
                        mUserEquipGoods = null;
                        var icons = Icons.Get(ui.pgo_item_icon);
                        icons.RemoveAllInfo();
                    }

                }, true, true, 100.0f);

        }, false);
    }

    void OnBtnReborn(GameObject go)
    {
        if (mUserEquipGoods == null)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsPleaseChoose);
            return;
        }

        // Requires at least 50 gems before the request is sent.
        if (GameRuntimeData.userinfo.gem < 50)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.zuanshibuzuqingxianbuzuzuanshi);
            return;
        }

        var q = new Card2pb.EquipGoodsRebornRequest();
        q.user_goods_id = mUserEquipGoods.id;
        q.type = 1;
        WWWRequestHelper.SendRequest2<Card2pb.EquipGoodsRebornRequest, Card2pb.EquipGoodsRebornResponse>(
            WWWURL.getGoodsReborn,
            q,
            (Card2pb.EquipGoodsRebornResponse reponse) =>
            {
                if (reponse.status > 0)
                {
                    // On success the rewards are shown in a popup, and the slots, bar, level, icon
                    // and chosen item are all reset.
                    RewardShow.Create(mUIRoot, false, false, string.Empty).Init(reponse.reward);
                    ClearAllInfo();
                    ui.slider_bar_exp.gameObject.SetActive(false);
                    ui.mltext_level.gameObject.SetActive(false);
                    var icons = Icons.Get(ui.pgo_item_icon);
                    icons.RemoveAllInfo();
                    mUserEquipGoods = null;
                }

            }, true, true, 100.0f);
    }

    void ClearAllInfo()
    {
        for (int i = 0; i < userGoodsMax; i++)
        {
            var icons = Icons.Get(items[i]);
            icons.RemoveAllInfo();
        }
    }
    
    public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
	}

	public override void OnUpdate()
	{
		if (current)
			current.OnUpdate();
	}
    
    /// <summary>
    /// Experience needed to reach goodsLevel: 5 times add_exp times that level, the same formula
    /// the advanced panel uses.
    /// </summary>
    float GetExpInCurrentLevel(float varNum, int goodsLevel)
    {
        return 5 * varNum * goodsLevel;
    }


    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_euqip_goods);
    }

    public static StateGoodsReborn share
    {
        get { return mShare; }
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_panel_goods_reborn");
        ui = uiroot.GetComponent<ui_panel_goods_reborn>();
    }
}
