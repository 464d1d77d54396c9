/*
 * Screen state for levelling up the current hero's equipped goods by consuming other goods as
 * material. UpdateUI looks the goods up by the id on currentUserCardData, and SetGoodsInfo shows
 * its stats, before and after values and experience bar. Up to six material slots are filled by
 * the one-key button or the selection widget; both paths rebuild upgradedGoodsIds and call
 * SetAddExp, which also stores the total in goodsAddExp. The upgrade button validates, may ask for
 * confirmation, and then RequestGoodsUpgrade sends the list and redraws from the server's goods on
 * success.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;
using System;

public class StateGoodsUpgrade : SceneState
{
    private UserEquipGoods mUserEquipGoods;
    private EquipGoods mEquipGoods;
    private EquipGoodsConfig mEquipGoodsConfig;
    private int goodsCurrentMaxLevel;
    /// <summary>
    /// Number of material slots; it sizes items and caps both ways of filling them.
    /// </summary>
    private const int userGoodsMax = 6;
    /// <summary>
    /// Last total computed by CaculateAddExp, reused in the success tip after the server replies.
    /// </summary>
    private float goodsAddExp = 0f;
    private const string colonStr = ":";
    protected static StateGoodsUpgrade mShare;

    /// <summary>
    /// Material goods chosen for the next upgrade request, in slot order; sent as equip_array.
    /// </summary>
    private List<GoodsIds> upgradedGoodsIds = new List<GoodsIds>();

    protected ui_panel_goods_upgrade ui;

    private GameObject[] items = new GameObject[userGoodsMax];
    /// <summary>
    /// CreateUI must run first because the slot array and click bindings read fields of ui that it
    /// assigns.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        upgradedGoodsIds.Clear();
        CreateUI();
        items[0] = ui.pgo_item_1;
        items[1] = ui.pgo_item_2;
        items[2] = ui.pgo_item_3;
        items[3] = ui.pgo_item_4;
        items[4] = ui.pgo_item_5;
        items[5] = ui.pgo_item_6;

        GenericHelper.NGUIOnClickSound(ui.btn_onekey_add.gameObject, OnBtnOneKeyAdd);
        GenericHelper.NGUIOnClickSound(ui.btn_add.gameObject, OnBtnUpgrade);
        GenericHelper.NGUIOnClickSound(ui.pgo_allitems.gameObject, OnBtnAdd);
        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);

        ui.label_getexp.gameObject.SetActive(false);

        UpdateUI();
    }

    /// <summary>
    /// Does nothing when the hero has no goods. When the goods template is missing, it stops after
    /// the icon, level and fight point, leaving the stat labels and experience bar as they were.
    /// </summary>
    void SetGoodsInfo()
    {
        if (mUserEquipGoods != null)
        {
            Icons icon = Icons.Get(ui.pgo_item_icon);
            icon.Init(new RewardInfo(mUserEquipGoods));

            ui.pgo_allprops.gameObject.SetActive(true);
            ui.label_level_info.text = mUserEquipGoods.level.ToString();

            int fightPoint = EquipData.FightPoint(this.mUserEquipGoods, this.mUserEquipGoods.attr_name, this.mUserEquipGoods.attr_value);
            ui.label_fightpoint.text = MLString.Text_ZhanLi + fightPoint.ToString();

            this.mEquipGoods = GameInfoDatabase.FindEquipGoods(mUserEquipGoods.equip_goods_id);
            if (mEquipGoods == null)
                return;

            string atkPropString = string.Empty;
            float atkOriginalProp = 0f, atkAddProp = 0f;
            // Physical attack wins when the template has any; otherwise magic attack. When neither
            // is set, the physical value is shown with an increase of zero.
            if (mEquipGoods.physical_atk > 0)
            {
                atkPropString = MLString.wuatttextlong;
                atkOriginalProp = mUserEquipGoods.physical_atk;
                atkAddProp = mEquipGoods.physical_atk;
            }
            else if (mEquipGoods.magic_atk > 0)
            {
                atkPropString = MLString.faatttextlong;
                atkOriginalProp = mUserEquipGoods.magic_atk;
                atkAddProp = mEquipGoods.magic_atk;
            }
            else
            {
                atkOriginalProp = mUserEquipGoods.physical_atk;
                atkPropString = MLString.wuatttextlong;
            }

            ui.label_atkname.text = atkPropString + colonStr;
            ui.label_atkbefore.text = atkOriginalProp.ToString();
            // After-values come from UpgradeFormula, which adds a quarter of the template value.
            ui.label_atkafter.text = UpgradeFormula(atkAddProp, mUserEquipGoods.level, atkOriginalProp);

            ui.label_phydefname.text = MLString.hujiatextlong + colonStr;
            ui.label_phydefbefore.text = mUserEquipGoods.physical_def.ToString();
            ui.label_phydefafter.text = UpgradeFormula(mEquipGoods.physical_def, mUserEquipGoods.level, mUserEquipGoods.physical_def);

            ui.label_magicdefname.text = MLString.fakangtextlong + colonStr;
            ui.label_magdefbefore.text = mUserEquipGoods.magic_def.ToString();
            ui.label_magdefafter.text = UpgradeFormula(mEquipGoods.magic_def, mUserEquipGoods.level, mUserEquipGoods.magic_def);

            ui.label_lifename.text = MLString.lifetextlong + colonStr;
            ui.label_lifebefore.text = mUserEquipGoods.life.ToString();
            ui.label_lifeafter.text = UpgradeFormula(mEquipGoods.life, mUserEquipGoods.level, mUserEquipGoods.life);

            mEquipGoodsConfig = GameInfoDatabase.FindEquipGoodsConfig(mUserEquipGoods.equip_goods_id, mUserEquipGoods.breach_level);
            if (mEquipGoods != null)
            {
                ui.label_name.text = MLExtension.name(mEquipGoods) + (mUserEquipGoods.breach_level <= 0 ? "" : " + " + mUserEquipGoods.breach_level.ToString());
            }
            else
            {
                ui.label_name.gameObject.SetActive(false);
            }

            // A config found for the current breach level overrides the template's max level.
            goodsCurrentMaxLevel = mEquipGoodsConfig != null ? mEquipGoodsConfig.max_level : mEquipGoods.max_level;

            {
                float addLevel = Mathf.Min(this.mUserEquipGoods.level + 1, goodsCurrentMaxLevel);

                // At the cap the bar is full and shows MAX. Below it, the bar is exp divided by
                // the level requirement, e.g. add_exp 10 at level 3 needs 150, so 75 exp fills
                // half.
                if (this.mUserEquipGoods.level == goodsCurrentMaxLevel)
                {
                    ui.slider_bar_exp.value = 1f;
                    ui.label_exp.text = "MAX";
                }
                else
                {
                    float currentLevelNeedExp = GetExpInCurrentLevel(mEquipGoods.add_exp, mUserEquipGoods.level);
                    ui.slider_bar_exp.value = mUserEquipGoods.exp / currentLevelNeedExp;
                    ui.label_exp.text = string.Format("{0}/{1}", mUserEquipGoods.exp, currentLevelNeedExp);
                }
            }
        }
    }

    public void UpdateUI()
    {
        var userCardData = GameRuntimeData.currentUserCardData;
        int equipGoodsID = userCardData.goods;
        mUserEquipGoods = GameRuntimeData.FindUserGoodsById(equipGoodsID);
        SetGoodsInfo();
    }

    void ClearAllInfo()
    {
        for (int i = 0; i < userGoodsMax; ++i)
        {
            var itemIcon = Icons.Get(items[i]);
            itemIcon.RemoveAllInfo();
        }
        upgradedGoodsIds.Clear();
        ui.label_getexp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Empties the slots first, then stops with a tip when the goods and its template are known and
    /// already at the cap. Otherwise it takes every goods GetCurrentUserEquipGoods returns, sorts
    /// them by template colour ascending and fills the six slots from the lowest colour up, leaving
    /// the rest out.
    /// </summary>
    void OnBtnOneKeyAdd(GameObject go)
    {
        ClearAllInfo();

        if (mUserEquipGoods != null && mEquipGoods != null)
        {
            if (mUserEquipGoods.level == goodsCurrentMaxLevel)
            {
                FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsMaxLevel);
                return;
            }
        }
        var userGoodsList = GameRuntimeData.GetCurrentUserEquipGoods();
        List<BackpackItem> backpackItemList = new List<BackpackItem>();
        for (int i = 0; i < userGoodsList.Count; ++i)
        {
            BackpackItem backpackItem = BackpackItem.GetBackpackItem(userGoodsList[i]);
            backpackItemList.Add(backpackItem);
        }

        backpackItemList.Sort((BackpackItem x, BackpackItem y) => { return x.equipGoods.color - y.equipGoods.color; });
        int itemsLength = items.Length;
        for (int i = 0; i < backpackItemList.Count; ++i)
        {
            if (i >= itemsLength)
                break;
            Icons itemIcon = Icons.Get(items[i]);
            var userGoods = backpackItemList[i].userEquipGoods;
            itemIcon.Init(new RewardInfo(userGoods));
            GoodsIds ids = new Card2pb.GoodsIds();
            ids.ueid = userGoods.id;
            upgradedGoodsIds.Add(ids);
        }
        SetAddExp();
    }

    /// <summary>
    /// Shows the projected gain only while at least one material is chosen; calling CaculateAddExp
    /// here also refreshes goodsAddExp.
    /// </summary>
    void SetAddExp()
    {
        if (upgradedGoodsIds.Count > 0)
        {
            ui.label_getexp.gameObject.SetActive(true);
            ui.label_getexp.text = "+" + CaculateAddExp();
        }
        else
        {
            ui.label_getexp.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Opens the selection widget with the current list. Its callback is read once per slot: a
    /// positive value is a goods id to place there, and anything else leaves the slot empty.
    /// </summary>
    void OnBtnAdd(GameObject go)
    {
        WidgetGoodsUpgradeList.Create(this, uiroot, true, upgradedGoodsIds, null, (s) =>
        {
            upgradedGoodsIds.Clear();
            ClearAllInfo();
            for (int index = 0; index < items.Length; ++index)
            {
                Icons itemIcon = Icons.Get(items[index]);
                if (s[index] > 0)
                {
                    UserEquipGoods userEquipGoods = GameRuntimeData.FindUserGoodsById(s[index]);
                    itemIcon.Init(new RewardInfo(userEquipGoods));
                    GoodsIds ids = new Card2pb.GoodsIds();
                    ids.ueid = s[index];
                    upgradedGoodsIds.Add(ids);
                }
                else
                {
                    itemIcon.RemoveAllInfo();
                }
            }
            SetAddExp();
        });
    }

    /// <summary>
    /// Relies on mUserEquipGoods being set, which OnBtnUpgrade checks. Whatever the status, the
    /// slots and list are cleared after the reply; only a status above zero replaces the goods and
    /// refreshes this view and the StateGoods hint.
    /// </summary>
    void RequestGoodsUpgrade()
    {
        var saveData = new Card2pb.UpdateEquipGoodsLevelRequest();
        saveData.user_goods_id = this.mUserEquipGoods.id;
        saveData.equip_array = this.upgradedGoodsIds;

        WWWRequestHelper.SendRequest2<UpdateEquipGoodsLevelRequest, UpdateEquipGoodsLevelResponse>(
            WWWURL.GoodsUpgrade, saveData, (response) =>
            {
                if (response.status > 0)
                {
                    mUserEquipGoods = response.goods;
                    SetGoodsInfo();
                    FloatTextBox.Create(StateManager.share.uiroot, string.Format(MLString.GoodsUpgradeTip, goodsAddExp));
                    StateGoods.share.UpdateHint();
                }
                ClearAllInfo();
            }
        );
    }

    /// <summary>
    /// Ignored without materials or goods, and refused at max level. If any material's template
    /// colour is 4 or above, a confirmation dialog is shown and the request is sent from its
    /// callback instead of directly.
    /// </summary>
    void OnBtnUpgrade(GameObject go)
    {
        if (upgradedGoodsIds.Count <= 0)
            return;
        if (mUserEquipGoods == null)
            return;
        if (mUserEquipGoods.level >= goodsCurrentMaxLevel)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsMaxLevel);
            return;
        }
        bool isWarning = false;
        foreach (var id in upgradedGoodsIds)
        {
            var userEquipGoods = GameRuntimeData.FindUserGoodsById(id.ueid);
            EquipGoods equipGoods = null;
            if (userEquipGoods != null)
            {
                equipGoods = GameInfoDatabase.FindEquipGoods(userEquipGoods.equip_goods_id);
                if (equipGoods != null && equipGoods.color >= 4)
                {
                    isWarning = true;
                    break;
                }
            }
        }
        if (isWarning)
        {
            MessageBoxMgr.instance.PopDialog(MLString.UpgradeGoodsWarning, RequestGoodsUpgrade);
        }
        else
        {
            RequestGoodsUpgrade();
        }

    }

    /// <summary>
    /// The two bracketed terms differ by exactly prop/4, so the result is addvalue + prop/4 at any
    /// level: prop 8, level 3 and addvalue 100 give 100 - 12 + 14 = 102.
    /// </summary>
    string UpgradeFormula(float prop, int goodsLevel, float addvalue)
    {
        string formulaResult = (addvalue - (prop + (goodsLevel - 1) * prop / 4) + (prop + goodsLevel * prop / 4)).ToString();
        return formulaResult;
    }

    /// <summary>
    /// Experience grows linearly with level as 5 * varNum * goodsLevel, e.g. varNum 10 at level 2
    /// gives 100.
    /// </summary>
    float GetExpInCurrentLevel(float varNum, int goodsLevel)
    {
        return 5 * varNum * goodsLevel;
    }


    /// <summary>
    /// Each material adds the experience of its own level plus its template's base exp; entries
    /// whose goods or template cannot be found add nothing.
    /// </summary>
    string CaculateAddExp()
    {
        float itemAddExp = 0;
        foreach (var itm in upgradedGoodsIds)
        {
            var userEquip = GameRuntimeData.FindUserGoodsById(itm.ueid);
            var equip = userEquip != null ? GameInfoDatabase.FindEquipGoods(userEquip.equip_goods_id) : null;
            if (userEquip != null && equip != null)
            {
                itemAddExp += (GetExpInCurrentLevel(equip.add_exp, userEquip.level) + equip.exp);
            }
        }
        goodsAddExp = itemAddExp;
        return itemAddExp.ToString();
    }

    /// <summary>
    /// Clears the chosen list before the base teardown, and drops ui afterwards.
    /// </summary>
    public override void OnLeave()
    {
        upgradedGoodsIds.Clear();
        base.OnLeave();
        ui = null;
    }
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }
    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_euqip_goods);
    }

    public static StateGoodsUpgrade share { get { return mShare; } }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_panel_goods_upgrade");
        ui = uiroot.GetComponent<ui_panel_goods_upgrade>();
    }
}
