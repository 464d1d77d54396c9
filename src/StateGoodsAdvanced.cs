/*
 * Shows the breach (advance) level of the goods picked by GameRuntimeData.FindUserGoods and sends
 * the request that raises it by one. UpdateUI fetches the goods, and SetGoodsInfo then caches the
 * next level's config, the owned material count and the highest breach level. It also fills the
 * icon, fight point, next-level and all-level property text, the gold and material costs and the
 * experience bar. OnBtnAdvanced checks against those cached values before it sends the request. A
 * successful response replaces the cached goods, reruns SetGoodsInfo and asks the parent goods
 * screen to refresh its hints.
 */
using System.Text;
using UnityEngine;

public class StateGoodsAdvanced : SceneState
{
    /// <summary>
    /// The goods being advanced; it is replaced by the server's copy after a successful breach.
    /// </summary>
    Card2pb.UserEquipGoods mUserEquipGoods;
    /// <summary>
    /// Number of material goods owned, compared with the next level's goods_num.
    /// </summary>
    int mGoodsCount;

    /// <summary>
    /// Config for breach level + 1; null when no such level is configured.
    /// </summary>
    Card2pb.EquipGoodsConfig mNextGoodsConfig;

    protected static StateGoodsAdvanced mShare;

    protected ui_panel_goods_advanced ui;
    /// <summary>
    /// Highest breach level for the current goods, filled in by SetGoodsInfo.
    /// </summary>
    int MAXLEVEL = 0;

    public override void OnEnter()
    {
        mShare = this;

        CreateUI();

        ui.pgo_info.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.btn_detail.gameObject, delegate (GameObject go) { ui.pgo_info.gameObject.SetActive(true); });
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, delegate (GameObject go) { ui.pgo_info.gameObject.SetActive(false); });
        
        this.UpdateUI();
    }

    /// <summary>
    /// Formats one attribute as localized name plus "：+ value". When goodsType is positive the
    /// stored value is shown as a percentage, e.g. 250 * 100 / 10000 = 2.5, so the text is "2.5%".
    /// Otherwise it is shown as a flat number. both_def yields armour and magic-resist entries
    /// joined by a comma, and an unknown attribute is logged and returns an empty string.
    /// </summary>
    string GetOneProp(int goodsType, string goodsAttr, int goodsAttrValue)
    {
        string name = string.Empty;
        string span = "：+ ";
        span += goodsType <= 0 ? goodsAttrValue.ToString() : (goodsAttrValue * 100f / 10000f) + "%";
        switch (goodsAttr)
        {
            case "life":
                name = MLString.lifetextlong + span;
                break;
            case "magic_atk":
                name = MLString.faatttextlong + span;
                break;
            case "physical_atk":
                name = MLString.wuatttextlong + span;
                break;
            case "both_def":
                name += MLString.hujiatextlong + span + ", ";
                name += MLString.fakangtextlong + span;
                break;
            default:
                Debug.Log("cant translate " + goodsAttr);
                break;
        }
        return name;
    }

    /// <summary>
    /// Builds the multi-line description: the main attribute, an extra attribute line prefixed with
    /// a card name (only when add_attr is set and a card is found for this goods id), and the
    /// maximum upgrade level.
    /// </summary>
    string GetProp(Card2pb.EquipGoodsConfig goodsConfig)
    {
        var propTxt = string.Empty;
        
        propTxt = MLString.GoodsName + GetOneProp(goodsConfig.attr_type, goodsConfig.attr, goodsConfig.attr_value);

        if (!string.IsNullOrEmpty(goodsConfig.add_attr))
        {
            var card = GameInfoDatabase.FindCardByEquipGoodsId(goodsConfig.equip_goods_id);
            if (card != null)
            {
                propTxt += "\n";
                propTxt +=  card.name() + GetOneProp(goodsConfig.add_attr_type, goodsConfig.add_attr, goodsConfig.add_attr_value);
            }
        }

        propTxt += "\n";
        propTxt += MLString.GoodsMaxUpgrade + goodsConfig.max_level;

        return propTxt;
    }

    /// <summary>
    /// Returns an empty string when no config exists for that goods id and level.
    /// </summary>
    string GetPropByLevel(int goodsId, int goodsLevel)
    {
        var config = GameInfoDatabase.FindEquipGoodsConfig(goodsId, goodsLevel);
        if (config != null)
        {
            return GetProp(config);
        }

        return string.Empty;
    }

    /// <summary>
    /// The money icon's count is the next level's gold cost, or 0 when there is no next level.
    /// </summary>
    void SetMoneyIcon()
    {
        var rewardDetail = new Card2pb.RandRewardDetail() { type = 1 };

        if (mNextGoodsConfig != null)
        {
            rewardDetail.object_num = mNextGoodsConfig.gold;
        }
        else
        {
            rewardDetail.object_num = 0;
        }

        RewardInfo rewardInfo = new RewardInfo(rewardDetail);
        var icons = Icons.Get(ui.pgo_money_icon);
        icons.Init(rewardInfo);
        icons.ShowObjectNum();
    }

    /// <summary>
    /// The tip reads "owned/required", e.g. "3/5"; the required part is 0 when there is no next
    /// level.
    /// </summary>
    void SetMaterialIcon()
    {
        var icons = Icons.Get(ui.pgo_goods_icon);
        RewardInfo rewardInfo = new RewardInfo(mUserEquipGoods);
        icons.Init(rewardInfo);
        if (mNextGoodsConfig != null)
        {
            icons.TipText = string.Format("{0}/{1}", mGoodsCount, mNextGoodsConfig.goods_num);
        }
        else
        {
            icons.TipText = string.Format("{0}/{1}", mGoodsCount, 0);
        }
    }

    void SetGoodsInfo()
    {
        // With no goods found, every field keeps its previous content.
        if (mUserEquipGoods != null)
        {
            //获取当前进化等级和下一个等级的信息
            mNextGoodsConfig = GameInfoDatabase.FindEquipGoodsConfig(mUserEquipGoods.equip_goods_id, mUserEquipGoods.breach_level + 1);
            mGoodsCount = GameRuntimeData.GetCurrentGoodsLevelOneCount(mUserEquipGoods.equip_goods_id);

            MAXLEVEL = GameInfoDatabase.FindGoodsMaxAdvanced(mUserEquipGoods.equip_goods_id);
            //装备图标
            var icons = Icons.Get(ui.pgo_item_icon);
            icons.Init(new RewardInfo(mUserEquipGoods));
            //装备属性
            ui.label_level_info.text = mUserEquipGoods.level.ToString();

            var fightpoint = EquipData.FightPoint(mUserEquipGoods, mUserEquipGoods.attr_name, mUserEquipGoods.attr_value);
            ui.label_fightpoint.text = MLString.Text_ZhanLi + fightpoint.ToString();
            
            //具体属性
           if (mUserEquipGoods.breach_level >= MAXLEVEL)
            {
                ui.mltext_next_name.gameObject.SetActive(false);
                ui.label_max_level.gameObject.SetActive(true);
                ui.label_next.gameObject.SetActive(false);
                ui.label_max_level.text = MLString.GoodsMaxAdvanced;
            }
            else
            {
                ui.label_next.text = GetPropByLevel(mUserEquipGoods.equip_goods_id, mUserEquipGoods.breach_level + 1);
                ui.label_max_level.gameObject.SetActive(false);
            }
            
            //已达成的阶位属性绿色显示，未达成的灰色显示
            StringBuilder sb = new StringBuilder();
            // Lists every breach level from 1 to MAXLEVEL, green up to the current breach level
            // and grey after it; e.g. breach 2 of 4 colours levels 1–2 green and 3–4 grey. Each
            // block is wrapped in a colour tag and its end tag.
            for (int i = 1; i <= MAXLEVEL; i++)
            {
                if (i <= (mUserEquipGoods.breach_level))
                {
                    sb.AppendLine(GameConfig.ColorSpringGreen);
                    sb.AppendLine(MLString.GoodsAdvanced + i);
                    sb.AppendLine(GetPropByLevel(mUserEquipGoods.equip_goods_id, i));
                    sb.AppendLine(GameConfig.ColorEnd);
                }
                else
                {
                    sb.AppendLine(GameConfig.ColorGrey);
                    sb.AppendLine(MLString.GoodsAdvanced + i);
                    sb.AppendLine(GetPropByLevel(mUserEquipGoods.equip_goods_id, i));
                    sb.AppendLine(GameConfig.ColorEnd);
                }
            }

            ui.label_all.text = sb.ToString();

            //设置材料图标和价格
            SetMoneyIcon();
            SetMaterialIcon();

            GenericHelper.NGUIOnClickSound(ui.btn_advanced.gameObject, OnBtnAdvanced);

            //装备名称和经验条
            var next = GameInfoDatabase.FindEquipGoodsConfig(mUserEquipGoods.equip_goods_id, mUserEquipGoods.breach_level);
            //装备基础配置
            var goods = GameInfoDatabase.FindEquipGoods(mUserEquipGoods.equip_goods_id);

            if (goods != null)
            {
                // Falls back to the base goods' max_level when the current breach level has no
                // config.
                float maxLevel = next != null ? next.max_level : goods.max_level;
                // The name gets a " + n" suffix only once the goods has been breached at least
                // once.
                ui.label_name.text = goods.name() + (mUserEquipGoods.breach_level <= 0 ? string.Empty : " + " + mUserEquipGoods.breach_level.ToString());
                if (mUserEquipGoods.level == maxLevel)
                {
                    ui.slider_bar_exp.value = 1;
                    ui.label_exp.text = "MAX";
                }
                else
                {
                    // Experience needed for the next level is 5 * add_exp * (level + 1); e.g.
                    // add_exp 10 at level 3 needs 200, so 50 exp fills the bar to 0.25 and reads
                    // "50/200".
                    float LevelExp = GetExpInCurrentLevel(goods.add_exp, mUserEquipGoods.level + 1);
                    ui.slider_bar_exp.value = mUserEquipGoods.exp / LevelExp;
                    ui.label_exp.text = string.Format("{0}/{1}", mUserEquipGoods.exp, LevelExp);
                }
            }
        }
    }

    void UpdateUI()
    {
        //先从数据库中找到道具信息
        mUserEquipGoods = GameRuntimeData.FindUserGoods();

        ui.label_detail.text = MLString.HeroDetail;

        SetGoodsInfo();
    }
    
   

    /// <summary>
    /// Checks run in order (breach cap, then gold, then material count), and the first failure
    /// shows its message and stops. All three use the values cached by the last SetGoodsInfo.
    /// </summary>
    void OnBtnAdvanced(GameObject go)
    { 
        //已经达到最大的升阶数量
        if (mUserEquipGoods.breach_level >= MAXLEVEL)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsMaxLevel);
            return;
        }

        //材料不足
        if (GameRuntimeData.userinfo.money < mNextGoodsConfig.gold)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Text_JinBiBuZu);
            return;
        }
        if (mGoodsCount < mNextGoodsConfig.goods_num)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.GoodsLack);
            return;
        }
        
        var upgradeReq = new Card2pb.UpdateEquipGoodsLevelRequest();
        // Only the user goods id is sent.
        upgradeReq.user_goods_id = mUserEquipGoods.id;

        WWWRequestHelper.SendRequest2<Card2pb.UpdateEquipGoodsLevelRequest, Card2pb.UpdateEquipGoodsLevelResponse>(
            WWWURL.getGoodsBreach, 
            upgradeReq,
            (Card2pb.UpdateEquipGoodsLevelResponse reponse) =>
            {
                // A positive status is treated as success; otherwise the screen is left unchanged.
                if (reponse.status > 0)
                {
                    mUserEquipGoods = reponse.goods;
                    SetGoodsInfo();
                    StateGoods.share.UpdateHint();
                }
            }, true, true, 100.0f);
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
    /// Experience needed to reach goodsLevel: 5 times the goods' add_exp times that level.
    /// </summary>
    float GetExpInCurrentLevel(float varNum, int goodsLevel)
    {
        return 5 * varNum * goodsLevel;
    }

    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_euqip_goods);
    }

    public static StateGoodsAdvanced share
    {
        get { return mShare; }
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_panel_goods_advanced");
        ui = uiroot.GetComponent<ui_panel_goods_advanced>();
    }

}
