/*
 * Shows the goods equipped on the selected hero card, or an empty placeholder when the hero has
 * none, and opens the goods list to equip or change it. UpdateUI removes the property rows made by
 * earlier calls. It then shows the goods' icon, level and fight point, and clones a hidden "prop"
 * template under "grid" to hold the property description. After a choice in the list, a flashing
 * text shows the fight point before and after the change.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateGoodsInfo : SceneState
{
    const string colonStr = ":";

    FlashTextForGoods ft;
    
    protected static StateGoodsInfo mShare;
    protected ui_panel_goods_info ui;

    /// <summary>
    /// Property rows cloned by UpdateUI, kept so the next call can destroy them.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();

    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        UpdateUI();
    }

    public void UpdateUI()
	{
        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);
        foreach (GameObject item in itemList)
		{
			Destroy(item);
		}
        GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject, OnEquipGoods);

        //切换背包装备
        var userdata = GameRuntimeData.currentUserCardData;
        // The card's goods value is used as the user goods id for the lookup below.
        var good = userdata.goods;

        var userGoods = GameRuntimeData.FindUserGoodsById(good);
        if (userGoods != null)
        {
            var goods = GameInfoDatabase.FindEquipGoods(userGoods.equip_goods_id);
            // 显示装备
            ui.mltext_equip.text = MLString.Change;
            var icons = Icons.Get(ui.pgo_item_icon);
            icons.Init(new RewardInfo(userGoods));
            ui.pgo_goods_root.gameObject.SetActive(true);
            ui.mltext_none.gameObject.SetActive(false);
            ui.pgo_scrollview.gameObject.SetActive(true);
            ui.label_level_info.text = userGoods.level.ToString();
            var fightpoint = EquipData.FightPoint(userGoods, userGoods.attr_name, userGoods.attr_value);
            ui.label_fightpoint.text = MLString.Text_ZhanLi + fightpoint.ToString();
            GoodsData g = new GoodsData(goods, userGoods);

            var goodsGridGo = GenericHelper.FindChildByName(ui.pgo_scrollview.gameObject, "grid");
            var goodsPropGo = GenericHelper.FindChildByName(goodsGridGo, "prop");
            // Copies the "prop" template under the grid and activates the copy, which then
            // receives the description text.
            GameObject goodsPropInst = NGUITools.AddChild(goodsGridGo, goodsPropGo);
            goodsPropInst.SetActive(true);

            itemList.Add(goodsPropInst);

            UILabel uiPropLabel = goodsPropInst.GetComponent<UILabel>();
            if (uiPropLabel)
            {
                uiPropLabel.text = g.GetPropDescInGoods();
            }

            // Without base goods data the name label is hidden instead of filled.
            if (goods != null)
			{
                ui.label_name.text = goods.name();
			}
			else
			{
				ui.label_name.gameObject.SetActive(false);
			}
        }
        else
        {
            ui.pgo_goods_root.gameObject.SetActive(false);
            ui.mltext_none.gameObject.SetActive(true);
            ui.pgo_scrollview.gameObject.SetActive(false);
            ui.label_level_info.text = string.Empty;
            ui.label_fightpoint.text = string.Empty;
            ui.label_name.text = MLString.Text00091;
            ui.mltext_equip.text = MLString.Equip;
            GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject, OnEquipGoods);
        }
    }

    /// <summary>
    /// Does nothing but show a message when the player owns no goods at all.
    /// </summary>
    void OnEquipGoods(GameObject go)
    {
        if (!GameRuntimeData.IsHaveUserGoods())
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsIsLacked);
            return;
        }

        // The property list is hidden while the goods list is open and shown again in the
        // callback.
        ui.pgo_scrollview.gameObject.SetActive(false);
        GameRuntimeData.LastGoodsId = GameRuntimeData.currentUserCardData.goods;
        // The fight point is captured before the change so the callback can show the difference.
        int preFightPoint = GameRuntimeData.currentUserCardData.FightPoint;
        WidgetGoodsList.Create(this, uiroot, true, null, (int s) =>
        {
            ui.pgo_scrollview.gameObject.SetActive(true);
            // Runs after a goods item is chosen and reads the card's updated fight point for the
            // comparison.
            ft = FlashTextForGoods.Create(ui.btn_equip.transform, GameRuntimeData.currentUserCardData, 0, 0);

            ft.AddFightPoint(preFightPoint, GameRuntimeData.currentUserCardData.FightPoint);

            ft.Run();

        }, Showft : true);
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

    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_euqip_goods);
    }

    public static StateGoodsInfo share
    {
        get { return mShare; }
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_panel_goods_info");
        ui = uiroot.GetComponent<ui_panel_goods_info>();
    }
}
