/*
 * Fills a tip panel's widgets for one equipment item: the name in the configured language, the
 * quality color and frame sprite, the icon texture, a property description from GoodsData, and a
 * fight-point line from EquipData.
 */
using Card2pb;
using UnityEngine;

/// <summary>
///属性详情
/// </summary>
public class GoodsTip
{
    private ui_panel_tip ui;
    private readonly Card2pb.EquipGoods mEquipGoods = new Card2pb.EquipGoods();
    public GoodsTip(ui_panel_tip ui)
    {
        this.ui = ui;
        Init();
    }

    private void Init()
    {
    }

    /// <summary>
    /// A null goods leaves the panel showing its previous values. isconstellation false shows the
    /// mask sprite, and the frame sprite name is bg_ plus the quality derived from the item's
    /// color.
    /// </summary>
    public void UpdateUI(Card2pb.EquipGoods goods,RewardInfo rewardInfo,bool isconstellation=true)
	{
        if (goods == null)
            return;
        if (Config.Get().Language == LanguageType.en)
        {
            ui.label_goods_name.text = goods.name_en;
        }
        else
        {
            ui.label_goods_name.text = goods.name;
        }
        ui.label_goods_name.color = GameConfig.GetColor(goods.color);
        int strengthnum = 0;
        //当强化后 显示的是正强化后的等级.cost_prop只携带了装备的等级
        ui.label_goods_strengthen.text = string.Format(MLString.Text00635,
            strengthnum,goods.max_level); 

        //是否是星魂
        ui.sprite_mask.gameObject.SetActive(!isconstellation);
        ui.sprite_goods_kuang.spriteName = "bg_" + GameConfig.ColorToQuality(goods.color);

        ui.texture_goods_icon.mainTexture = ResManager.LoadTexture(goods.icon);

        GoodsData gd = new GoodsData(goods);

        ui.label_goods_desc.text = gd.GetPropDesc(true);

        int fp = EquipData.FightPoint(goods);

        string fpStr = string.Format(MLString.equipstrenth, fp);
        ui.label_goods_bp.text = fpStr;
    }
}
