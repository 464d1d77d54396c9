/*
 * Drives the equipment star-up panel: it shows the selected equipment, its star level before and
 * after, the items the next star consumes and the attribute rows that change, and it sends the
 * star-up request. Init looks up the widgets and wires the buttons, then SetEquipInfo fills the
 * panel from the equipment's star config and consumption data, or NoChoose blanks it when nothing
 * is selected. The confirm button checks item stocks and the optional wish-stone toggle, OnConsume
 * sends the request, and the callback starts effects and coroutines that redraw the panel after a
 * delay. The static iscomplete flag is held true from the request until the failure delay ends or
 * the success popup calls back, and it blocks further requests meanwhile. Static helpers report
 * the unlock state and whether any eligible equipment can be upgraded.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System;
using Card2pb;
using UnityEngine;
using DG.Tweening;

///<summary>
/// 状态-装备-星际提升
///</summary>
/// Comment: 用来描述装备升级与装备星级增加相关操作
public class StateEquipStarup : StateEquipTab
{
    /// <summary>
    /// Rebuilt on every SetEquipInfo call. An attribute whose display name contains any of these
    /// texts gets no after-value and no arrow.
    /// </summary>
    private string[] Attr_Ignore;
    /// <summary>
    /// Consumption list for the next star, read only when a star config exists. OnItemTips and
    /// OnEquipStarUp index its item array by slot 0 to 2.
    /// </summary>
    private UserEquipData.EquipStarUpConsume starUpConsume;

    private UITexture Item_Icon1;
    private UITexture Item_Icon2;
    private UITexture Item_Icon3;

    private UISprite Kuang1;
    private UISprite Kuang2;
    private UISprite Kuang3;

    private UISprite Star_Before;
    private UISprite Star_After;
    private UISprite Has_Select;

    /// <summary>
    /// Equipment currently chosen in StateEquipNew. Null puts the panel into its empty state and
    /// makes the confirm button do nothing.
    /// </summary>
    private EquipData mequipdata;
    private List<string> item_consume = new List<string>();
    private List<UserEquipData> equipList = new List<UserEquipData>();

    /// <summary>
    /// Config for the next star step. Null is handled as no further step: the panel shows MAX,
    /// hides the wish stone and select buttons, and confirm sends nothing.
    /// </summary>
    private Card2pb.EquipStarConfig starconfig;
    private CommonTip mCommonTip;

    private GameObject LookItem1;
    private GameObject LookItem2;

    private Vector3 temp;

    private Item item_1;//star consume item 1
    private Item item_2;//star consume item 2
    private Item item_3;//star consume item 3

    /// <summary>
    /// Click counter for the wish stone toggle. Its parity decides save.
    /// </summary>
    private int index;
    /// <summary>
    /// When true, the request goes out with is_zhufushi set to 1, the rate text shows 100, and
    /// confirm first checks the stock of starconfig.itemid.
    /// </summary>
    private bool save;

    /// <summary>
    /// Static so other screens can query it through OnStarUpChange. While it is true, every confirm
    /// click and every OnConsume call returns early.
    /// </summary>
    public static bool iscomplete;

    private FlashTextForEquip flashTextStar;
    private FlashTextForEuqipChain flashTextChianStar;

    public StateEquipStarup()
    {

    }

    /// <summary>
    /// CreateUI must run first, because Init reads every widget through the ui component that
    /// CreateUI sets.
    /// </summary>
    public override void OnEnter()
    {
        CreateUI();
        Init();
    }

    private void Init()
    {
        // The selection is read once here. After a request it is fetched again in
        // OnStarUpCallback.
        mequipdata = StateEquipNew.share.GetCurrentEquip();
        temp = ui.btn_buy_item.transform.localPosition;

        //three items in the bottom
        Item_Icon1 = GenericHelper.FindChildWidgetByName<UITexture>(uiroot, "item_icon1");
        Item_Icon2 = GenericHelper.FindChildWidgetByName<UITexture>(uiroot, "item_icon2");
        // The third consumption slot uses the widgets named item_icon4 and kuang4, not item_icon3
        // and kuang3.
        Item_Icon3 = GenericHelper.FindChildWidgetByName<UITexture>(uiroot, "item_icon4");

        //three item kuang in the bottom
        Kuang1 = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "kuang1");
        Kuang2 = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "kuang2");
        Kuang3 = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "kuang4");

        //star add and before icon
        Star_Before = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "icon_star_before");
        Star_After = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "icon_star_after");

        //Has_seslect icon
        Has_Select = GenericHelper.FindChildWidgetByName<UISprite>(uiroot, "has_selected");

        GenericHelper.NGUIOnClickSound(ui.btn_wish_stone.gameObject, (go) =>
        {
            this.OnBuy();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_select.gameObject, this.OnWishStone_Select);
        // The close button calls OnHelpTip with its default false, so this button only hides the
        // help panel.
        GenericHelper.NGUIOnClickSound(ui.btn_help_close.gameObject, (go) =>
        {
            this.OnHelpTip();
        });
        GenericHelper.NGUIOnClickSound(ui.btn_confirm.gameObject, this.OnEquipStarUp);

        //Consumme
        UIEventListener.Get(ui.btn_buy_item.gameObject).onPress = OnPress_Consumme;
        UIEventListener.Get(ui.btn_buy_item1.gameObject).onPress = OnPress_Consumme2;
        UIEventListener.Get(ui.btn_buy_item2.gameObject).onPress = OnPress_Consumme3;

        if (mequipdata == null)
        {
            //show no choose
            NoChoose();
        }
        else
        {
            SetEquipInfo();
        }

        // These two sprites are hidden whether or not equipment is selected.
        ui.sprite_add1.gameObject.SetActive(false);
        ui.sprite_add2.gameObject.SetActive(false);

        // The checkmark follows the current save flag, which OnWishStone_Select flips.
        Has_Select.gameObject.SetActive(save);
    }

    //描述：获取道具-暂时只用于获取忠扶石
    private void OnBuy()
    {
        // The refresh callback is passed only when equipment is selected, because SetEquipInfo
        // dereferences mequipdata without a null check.
        CBuyItemBox buybox = new CBuyItemBox();
        if (mequipdata == null)
        {
            buybox.Init(this, mUIRoot, 110017, 1, 10, null, null);
        }
        else
        {
            buybox.Init(this, mUIRoot, 110017, 1, 10, () =>
            {
                this.SetEquipInfo();
            }, null);//忠扶石
        }
        buybox.Open();
    }

    //描述：忠扶石的选择按钮
    private void OnWishStone_Select(GameObject go)
    {
        // Parity of index. The first click (index 0) sets save to true, the second (index 1)
        // clears it, the third sets it again. index is incremented after each click.
        if (index % 2 == 0)
        {
            save = true;
        }
        else
        {
            save = false;
        }

        Has_Select.gameObject.SetActive(save);

        // The rate text changes only when a config exists. With equipment selected it shows 100
        // while save is on, otherwise starconfig.rand. Without equipment it is cleared.
        if (starconfig != null)
        {
            if (mequipdata != null)
            {
                if (save)
                {
                    ui.label_perment.text = "[FF0000]" + string.Format(MLString.StarUp_Perment, 100);
                }
                else
                {
                    ui.label_perment.text = "[FF0000]" + string.Format(MLString.StarUp_Perment, starconfig.rand);
                }
            }
            else
            {
                ui.label_perment.text = string.Empty;
            }
        }


        index++;
    }

    private void OnPress_Consumme(GameObject go, bool isPressed)
    {
        OnItemTips(0, isPressed);
    }

    private void OnPress_Consumme2(GameObject go, bool isPressed)
    {
        OnItemTips(1, isPressed);
    }

    private void OnPress_Consumme3(GameObject go, bool isPressed)
    {
        OnItemTips(2, isPressed);
    }

    private void OnItemTips(int index, bool isPressed)
    {
        // Returns when there is no consumption data or the slot lies past the array. For example,
        // with a two-item list a press on the third button (index 2) does nothing.
        if (starUpConsume == null || starUpConsume.item == null)
        {
            return;
        }
        if (starUpConsume.item.Length <= index)
        {
            return;
        }

        // Shows the tip for that slot's item while the button is pressed and hides the shared tip
        // on release.
        if (isPressed)
        {
            UserEquipData.EquipStarUpInfo info = starUpConsume.item[index];
            int itemId = info.object_id;
            ShowItemTip(itemId);
        }
        else
        {
            HideCommonTip();
        }
    }
    /// <summary>
    /// 打开关闭规则说明
    /// </summary>
    private void OnHelpTip(bool open = false)
    {
        if (open)
        {
            ui.pgo_help.SetActive(true);
        }
        else
        {
            ui.pgo_help.SetActive(false);
        }
        return;

    }
    private void NoChoose()
    {
        //hide all the string 
        //描述：主要为了不显示材料的小红叉
        ui.mltext_xiaohao.enabled = false;
        ui.label_equipname.text = string.Empty;
        ui.sprite_add1.alpha = 0;
        ui.label_mat1.text = string.Empty;
        ui.sprite_add2.alpha = 0;
        ui.label_mat2.text = string.Empty;
        ui.label_mat3.text = string.Empty;
        ui.label_perment.text = string.Empty;
        ui.label_money.text = string.Empty;
        ui.label_choose.text = MLString.Text_XuanZeZhuangBei;
        ui.pgo_equip_attribute.SetActive(false);
        ui.pgo_equip_unselected.SetActive(true);
        ui.sprite_wash.spriteName = "new_all_zr_ann2";
        ui.btn_buy_item.gameObject.SetActive(false);
        ui.btn_buy_item1.gameObject.SetActive(false);
        ui.btn_buy_item2.gameObject.SetActive(false);
        ui.pgo_money.gameObject.SetActive(false);
        ui.pgo_equip_other.SetActive(false);
    }
    /// <summary>
    /// 初始化装备信息
    /// </summary>
    private void SetEquipInfo()
    {
        // Equipment with color below 4 shows the unselected pane with the limit text instead of
        // attributes. The rest of the method still runs and fills in names, icons and consumption
        // data.
        if (mequipdata.equip.color < 4)
        {
            ui.mltext_xiaohao.enabled = false;//star don't show the red cross
            ui.pgo_equip_attribute.SetActive(false);
            ui.pgo_equip_other.SetActive(false);
            ui.pgo_equip_unselected.SetActive(true);
            ui.mltext_equip_unselected.text = MLString.TextEquipStarUpLimit;
        }
        else
        {
            ui.mltext_xiaohao.enabled = true;
            ui.pgo_equip_unselected.SetActive(false);
            ui.pgo_equip_attribute.SetActive(true);
        }

        //装备属性
        ui.label_parameter_1.text = MLString.Text_EquipStar;

        ui.label_equipname.text = mequipdata.equip.name();
        // Config for the next star step. Whether it is null decides every MAX-versus-upgrade
        // branch below.
        starconfig = mequipdata.userequip.FindEquipStarConfig();
        if (starconfig != null)
        {
            starUpConsume = mequipdata.userequip.GetStarUpConsume();

            //粉尘数量
            int chenncail = GameRuntimeData.GetItemCount(starconfig.itemid);

            if (save)
            {
                ui.label_perment.text = "[FF0000]" + string.Format(MLString.StarUp_Perment, 100);
            }
            else
            {
                ui.label_perment.text = "[FF0000]" + string.Format(MLString.StarUp_Perment, starconfig.rand);
            }
            //粉尘
            ui.label_mat3.text = string.Format(MLString.StarUpConsume, chenncail, starconfig.num);

        }

        // This branch also runs when the config is null, but the null-config branch further down
        // clears label_perment again.
        if (save)
        {
            ui.label_perment.text = "[FF0000]" + string.Format(MLString.StarUp_Perment, 100);
        }

        // All three equipment frames show the same equipment icon. Each frame sprite is "bg_" plus
        // the equipment quality.
        ui.sprite_equip_kuang0.spriteName = "bg_" + mequipdata.equip.quality;
        ui.texture_equip_icon0.mainTexture = ResManager.LoadTexture(mequipdata.equip.icon);
        ui.texture_equip_icon0.gameObject.SetActive(true);

        ui.sprite_equip_kuang1.spriteName = "bg_" + mequipdata.equip.quality;
        ui.texture_equip_icon1.mainTexture = ResManager.LoadTexture(mequipdata.equip.icon);
        ui.texture_equip_icon1.gameObject.SetActive(true);

        ui.sprite_equip_kuang2.spriteName = "bg_" + mequipdata.equip.quality;
        ui.texture_equip_icon2.mainTexture = ResManager.LoadTexture(mequipdata.equip.icon);
        ui.texture_equip_icon2.gameObject.SetActive(true);

        if (starconfig != null)
        {
            ui.pgo_money.gameObject.SetActive(false);

            //show the consume icons
            if (starUpConsume.item != null)
            {
                int length = starUpConsume.item.Length;
                ui.btn_buy_item.gameObject.SetActive(length >= 1);
                ui.btn_buy_item1.gameObject.SetActive(length >= 2);
                ui.btn_buy_item2.gameObject.SetActive(length >= 3);
                if (length > 0)
                {
                    int count1 = GameRuntimeData.GetItemCount(starUpConsume.item[0].object_id);//获取道具标识，道具索引
                    Item item1 = GameInfoDatabase.FindItem(starUpConsume.item[0].object_id);
                    if (length > 2)
                    {
                        int count2 = GameRuntimeData.GetItemCount(starUpConsume.item[1].object_id);//获得被使用的物品消耗数量
                        int count3 = GameRuntimeData.GetItemCount(starUpConsume.item[2].object_id);//获得物品识别
                        ui.label_mat1.text = string.Format(MLString.StarUpConsume, count1, starUpConsume.item[0].object_num.ToString());
                        ui.label_mat2.text = string.Format(MLString.StarUpConsume, count2, starUpConsume.item[1].object_num.ToString());
                        ui.label_mat4.text = string.Format(MLString.StarUpConsume, count3, starUpConsume.item[2].object_num.ToString());

                        Item item2 = GameInfoDatabase.FindItem(starUpConsume.item[1].object_id);
                        Item item3 = GameInfoDatabase.FindItem(starUpConsume.item[2].object_id);

                        Item_Icon1.mainTexture = ResManager.LoadTexture(item1.image);
                        Item_Icon2.mainTexture = ResManager.LoadTexture(item2.image);
                        Item_Icon3.mainTexture = ResManager.LoadTexture(item3.image);

                        Kuang1.spriteName = "bg_" + item1.quality;
                        Kuang2.spriteName = "bg_" + item2.quality;
                        Kuang3.spriteName = "bg_" + item3.quality;
                    }
                    else if (length > 1)
                    {
                        int count2 = GameRuntimeData.GetItemCount(starUpConsume.item[1].object_id);
                        ui.label_mat1.text = string.Format(MLString.StarUpConsume, count1, starUpConsume.item[0].object_num.ToString());
                        ui.label_mat2.text = string.Format(MLString.StarUpConsume, count2, starUpConsume.item[1].object_num.ToString());

                        Item item2 = GameInfoDatabase.FindItem(starUpConsume.item[1].object_id);

                        Item_Icon1.mainTexture = ResManager.LoadTexture(item1.image);
                        Item_Icon2.mainTexture = ResManager.LoadTexture(item2.image);
                        Kuang1.spriteName = "bg_" + item1.quality;
                        Kuang2.spriteName = "bg_" + item2.quality;
                    }
                    else
                    {
                        Item_Icon1.mainTexture = ResManager.LoadTexture(item1.image);
                        Kuang1.spriteName = "bg_" + item1.quality;
                        ui.label_mat1.text = string.Format(MLString.StarUpConsume, count1, starUpConsume.item[0].object_num.ToString());
                    }

                }
            }
        }
        else
        {
            // With no config there is nothing to consume, so the consumption buttons, the
            // after-star and the consumption and rate texts are hidden or cleared.
            ui.mltext_xiaohao.enabled = false;//star don't show the red cross
            ui.btn_buy_item.gameObject.SetActive(false);
            ui.btn_buy_item1.gameObject.SetActive(false);
            ui.btn_buy_item2.gameObject.SetActive(false);
            ui.pgo_money.gameObject.SetActive(false);
            Star_Before.gameObject.SetActive(false);
            Star_After.gameObject.SetActive(false);
            ui.label_mat3.text = string.Empty;
            ui.label_perment.text = string.Empty;
        }

        ui.label_choose.text = MLString.Text_GengHuanZhuangBei;
        ui.sprite_wash.spriteName = "new_all_ann5";
        ui.btn_wish_stone.gameObject.SetActive(true);
        ui.btn_select.gameObject.SetActive(true);

        if (starconfig != null)
        {
            // At star 0, the before side shows the plain name with sprite star0, and the after
            // side shows the name with 1 and sprite star1.
            if (mequipdata.userequip.star == 0)
            {
                ui.label_before.text = mequipdata.equip.name();
                ui.label_after.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), 1);
                Star_Before.gameObject.SetActive(true);
                Star_Before.spriteName = "star0";
                Star_After.gameObject.SetActive(true);
                Star_After.spriteName = "star1";
            }
            else
            {
                ui.label_equipname.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), mequipdata.userequip.star);
                ui.label_before.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), mequipdata.userequip.star);
                ui.label_after.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), mequipdata.userequip.star + 1);
                Star_Before.gameObject.SetActive(true);
                Star_After.gameObject.SetActive(true);
                Star_Before.spriteName = "star" + mequipdata.userequip.star;
                // The after-star sprite is capped at the current level from 5 up. For example,
                // star 3 shows star3 then star4, while star 5 shows star5 on both sides. The after
                // label still uses star plus 1.
                if (mequipdata.userequip.star >= 5)
                {
                    //满星
                    Star_After.spriteName = "star" + mequipdata.userequip.star;
                }
                else
                {
                    Star_After.spriteName = "star" + (mequipdata.userequip.star + 1);
                }
            }
        }
        else
        {
            // MAX branch: it hides the wish stone and select buttons and clears label_before.
            // label_after and label_equipname both show the current star.
            ui.label_max.gameObject.SetActive(true);
            ui.label_max.text = "[00ff00](MAX)";
            Star_Before.gameObject.SetActive(true);
            Star_Before.spriteName = "star" + mequipdata.userequip.star;
            ui.label_maxstar.gameObject.SetActive(true);
            ui.label_maxstar.text = "[00ff00](MAX)";
            ui.sprite_wash.spriteName = "new_all_zr_ann2";
            ui.btn_wish_stone.gameObject.SetActive(false);
            ui.btn_select.gameObject.SetActive(false);
            ui.label_equipname.text = mequipdata.equip.name();
            ui.label_before.text = string.Empty;
            ui.label_after.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), mequipdata.userequip.star);
            ui.label_equipname.text = string.Format(MLString.StarUpNameChange, mequipdata.equip.name(), mequipdata.userequip.star);
        }

        //描述：刷新装备属性列表
        EquipData equipdata = mequipdata;
        List<EquipData.EquipEffect> attrs = equipdata.GetEffects(null, false);
        // With no attributes the method returns here, so the four parameter labels keep whatever
        // they showed before.
        if (attrs == null || attrs.Count == 0)
        {
            return;
        }
        
        // 装备属性
        StringBuilder sb = new StringBuilder();
        List<EquipData.EquipEffect> ea = new List<EquipData.EquipEffect>();
        // Only four rows exist. Filtered attributes past the fourth are not shown.
        List<UILabel> uilableAttributeList = new List<UILabel>();  // 属性UILabel列表
        uilableAttributeList.Add(ui.label_parameter_2);
        uilableAttributeList.Add(ui.label_parameter_3);
        uilableAttributeList.Add(ui.label_parameter_4);
        uilableAttributeList.Add(ui.label_parameter_5);//the limit to four only can show these

        // 遍历将需要显示出来的属性值过滤出来
        foreach (EquipData.EquipEffect attr in attrs)
        {
            // Null entries and names starting with washing_ or s_ are dropped. The remaining
            // attributes keep their order.
            if (attr == null)
            {
                continue;
            }

            if (attr.filedname.StartsWith("washing_"))
            {
                continue;
            }

            if (attr.filedname.StartsWith("s_"))
            {
                continue;
            }

            ea.Add(attr);
        }

        Attr_Ignore = new string[]{MLString.Text00227, MLString.Text00228, MLString.Text00230, MLString.Text00232, MLString.Text00233,
                                            MLString.Text00231, MLString.Text00234, MLString.Text00229};

        //处理列表的下面几个属性对应的部分
        for (int i = 0; i < ea.Count; i++)
        {


            if (i >= uilableAttributeList.Count)
            {
                break;
            }

            uilableAttributeList[i].text = ea[i].name;

            uilableAttributeList[i].transform.Find("value_before").GetComponent<UILabel>().text = "+ " + ea[i].effect.ToString();

            // Every ignore entry is checked. A match hides the after-value and the arrow, and each
            // non-match writes the after-text. The text written does not depend on j.
            for (int j = 0; j < Attr_Ignore.Length; j++)
            {
                if (ea[i].name.Contains(Attr_Ignore[j]))
                {
                    uilableAttributeList[i].transform.Find("value_after").gameObject.SetActive(false);
                    uilableAttributeList[i].transform.Find("Spritearrow").gameObject.SetActive(false);
                }
                else if (starconfig != null)
                {
                    //这里逻辑跟上边那个属性不一样，等级数值是另一种算法
                    int skill = starconfig.skill / 10;
                    // Integer division by 10, so skill 150 gives "+ 15%" and skill 155 also gives
                    // 15%.
                    string percent = skill + "%";
                    uilableAttributeList[i].transform.Find("value_after").GetComponent<UILabel>().text = "[00ff00]+ " + percent;
                }
                else //满星又是算法情况不一样了。
                {
                    uilableAttributeList[i].transform.Find("value_after").GetComponent<UILabel>().text = "[00ff00](MAX)";
                }

            }

        }

        //描述：多余的UILabel隐藏
        if (uilableAttributeList.Count > ea.Count)
        {//设置多余的label控件隐藏
            // Rows from ea.Count onward are hidden. For example, two attributes hide
            // label_parameter_4 and label_parameter_5.
            for (int ii = ea.Count; ii < uilableAttributeList.Count; ii++)
            {
                uilableAttributeList[ii].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 装备星级提升-静态-数值变化暂时没有
    /// </summary>
    private void OnEquipStarUp(GameObject go)
    {
        // Ignores clicks while a previous request and its result display are still running.
        if (iscomplete)
        {
            return;
        }
        if (mequipdata == null)
        {
            return;
        }

        // At star 5 or above, only the top-level tip is shown and nothing is sent.
        if (mequipdata.userequip.star >= 5)
        {
            Tip(MLString.StarUp_Top);
            return;
        }

        // With a null config the click does nothing and shows no message.
        if (starconfig != null)
        {
            //star消耗道具的流程判定
            if (save)
            {
                int count = GameRuntimeData.GetItemCount(starconfig.itemid);
                if (count < starconfig.num)
                {
                    MessageBoxMgr.instance.PopDialog(string.Empty, MLString.StarUp_WishStone_Lack, MLString.Text_QuXiao, MLString.Text_QueDing, null, this.OnBuy, null);
                    return;
                }
            }

            // Every slot, up to three, must meet its object_num. Any shortfall shows a single lack
            // tip. With a null or empty item array nothing is sent.
            if (starUpConsume.item != null && starUpConsume.item.Length > 0)
            {
                int count_1 = GameRuntimeData.GetItemCount(starUpConsume.item[0].object_id);
                if (starUpConsume.item.Length > 2)
                {
                    int count_2 = GameRuntimeData.GetItemCount(starUpConsume.item[1].object_id);
                    int count_3 = GameRuntimeData.GetItemCount(starUpConsume.item[2].object_id);

                    if (count_1 < starUpConsume.item[0].object_num || count_2 < starUpConsume.item[1].object_num || count_3 < starUpConsume.item[2].object_num)
                    {
                        Tip(MLString.StarUpLackItem);
                    }
                    else
                    {
                        this.OnConsume();
                    }
                }
                else if (starUpConsume.item.Length > 1)
                {
                    int count_2 = GameRuntimeData.GetItemCount(starUpConsume.item[1].object_id);
                    if (count_1 < starUpConsume.item[0].object_num || count_2 < starUpConsume.item[1].object_num)
                    {
                        Tip(MLString.StarUpLackItem);
                    }
                    else
                    {
                        this.OnConsume();
                    }
                }
                else
                {
                    if (count_1 < starUpConsume.item[0].object_num)
                    {
                        Tip(MLString.StarUpLackItem);
                    }
                    else
                    {
                        this.OnConsume();
                    }
                }
            }
        }

    }

    private void OnConsume()
    {
        // Repeats the guards of OnEquipStarUp. iscomplete is set before the request, so a second
        // call cannot send again.
        if (mequipdata.userequip.star >= 5)
        {
            return;
        }
        if (iscomplete)
        {
            return;
        }
        iscomplete = true;
        Card2pb.UpStarRequest requestStarUp = new UpStarRequest();
        requestStarUp.equip_id = mequipdata.userequip.id;


        if (save)
        {
            requestStarUp.is_zhufushi = 1;
        }
        else
        {
            requestStarUp.is_zhufushi = 0;
        }

        // The flash texts are created before the request, anchored to label_mat1, while mequipdata
        // still holds the pre-request data. The chain text receives flashTextStar's completion
        // callback by ref.
        flashTextStar = FlashTextForEquip.Create(ui.label_mat1.transform, GameRuntimeData.currentUserCardData, mequipdata);
        flashTextChianStar = FlashTextForEuqipChain.Create(ui.label_mat1.transform, GameRuntimeData.currentUserCardData, EquipRelationType.STAR, ref flashTextStar.animationCompleteCallback);

        // The response is handled in OnStarUpCallback.
        WWWRequestHelper.SendRequest2<Card2pb.UpStarRequest, PublicResponse>(WWWURL.equipStarUp, requestStarUp, this.OnStarUpCallback);
    }

    private void OnStarUpCallback(PublicResponse response)
    {
        string respError = string.Empty;

        if (response.status)//基本表示升级成功了
        {
            if (mequipdata != null)
            {
                // The equipment is fetched again only if one was selected. It is then used
                // unguarded on the next line.
                mequipdata = StateEquipNew.share.GetCurrentEquip();//这里又读取当前用户信息
            }
            UserCardData cardData = mequipdata.userequip.GetUserCard();
            if (cardData != null)
            {
                // Recalculates the owning card's equipment totals now that the star has changed.
                cardData.CardEquips.Calc();
            }

            //handle the ui showing or fx
            ui.fx_star_up.gameObject.SetActive(true);
            // Both coroutines run at the same time: the flash texts update after 1 second and the
            // panel is redrawn after 2 seconds.
            StartCoroutine(ShowComplete());
            StartCoroutine(ShowFlashText());
        }
        else
        {
            if (mequipdata != null)
            {
                mequipdata = StateEquipNew.share.GetCurrentEquip();//这里又读取当前用户信息
            }

            // On failure the panel is redrawn at once and again in ShowFail after 2 seconds. The
            // flash text objects are destroyed because nothing changed.
            SetEquipInfo();
            ui.fx_star_up.gameObject.SetActive(true);
            StartCoroutine(ShowFail());

            if (flashTextStar != null)
            {
                flashTextStar.DestroyMe();
            }

            if (flashTextChianStar != null)
            {
                flashTextChianStar.DestroyMe();
            }
        }
    }

    private IEnumerator ShowFlashText()
    {
        yield return new WaitForSeconds(1);
        if (flashTextChianStar != null)
        {
            // After one second, the chain text is updated first, then the equipment text is
            // updated and run.
            flashTextChianStar.UpdateChainAfter();
        }

        if (flashTextStar != null)
        {
            flashTextStar.UpdateEquipChangeInfo();
            flashTextStar.Run();
        }
    }

    private IEnumerator ShowFail()
    {
        yield return new WaitForSeconds(2f);
        SetEquipInfo();
        Tip(MLString.StarUp_Fail);
        ui.fx_star_up.gameObject.SetActive(false);
        StateEquipNew.share.OnEquipInfoChange();
        // Clearing the flag here re-enables confirm after a failure.
        iscomplete = false;

    }

    private IEnumerator ShowComplete()
    {
        // Captured before the wait because SetEquipInfo below replaces starconfig with the next
        // step's config, and StarUpShow needs the step just applied.
        Card2pb.EquipStarConfig usedConfig = starconfig;
        yield return new WaitForSeconds(2f);
        SetEquipInfo();
        // iscomplete is cleared only when the popup invokes this callback, so confirm stays
        // blocked until then.
        StarUpShow.Create(uiroot, false).Init(mequipdata, usedConfig, () => 
        {
            iscomplete = false;
        });
        ui.fx_star_up.gameObject.SetActive(false);
        StateEquipNew.share.OnEquipInfoChange();
    }
    /// <summary>
    /// Returns iscomplete unchanged, so other code can tell whether a star-up is still in progress.
    /// </summary>
    public static bool OnStarUpChange()
    {
        if (iscomplete)
        {
            return true;
        }
        return false;
    }
    private void Tip(string tips)
    {
        MessageBoxMgr.instance.PopTip(string.Empty, tips);
    }

    /// <summary>
    /// 判断红点
    /// </summary>
    /// <returns>The change.</returns>
    public static bool Hint_Change()
    {
        // Red-dot check. Returns true if any owned equipment with a known record and color of at
        // least 4 reports CanStarUp. Returns false when no equipment qualifies.
        var dics = GameRuntimeData.GameUserInfo.userEquip.Values;
        List<UserEquipData> equipList = new List<UserEquipData>();
        foreach (var dic in dics)
        {
            Card2pb.Equip equip = GameInfoDatabase.FindEquip(dic.equip_id);
            if (equip == null)
            {
                continue;
            }
            if (equip.color < 4)
            {//if color <4 we ignore it
                continue;
            }
            equipList.Add(dic);
        }
        if (equipList.Count <= 0)
        {
            return false;
        }
        for (int a = 0; a < equipList.Count; a++)
        {
            if (equipList[a].CanStarUp())
            {
                return true;
            }
        }
        return false;
    }

    public override void OnUpdate()
    {
        // Forwards the per-frame update to the inherited current state when one is set.
        if (current)
        {
            current.OnUpdate();
        }
    }

    #region 公共图鉴---装备仓库和强化系统

    /// <summary>
    /// While pressed, shows the equipment tip for the EnemyEquip component on the pressed object.
    /// On release, hides the tip.
    /// </summary>
    private void OnPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            EnemyEquip eqTip = EnemyEquip.Get(go);
            ShowEquipTip(eqTip.UserEquipData);
        }
        else
        {
            HideCommonTip();
        }
    }

    /// <summary>
    /// mCommonTip is created lazily and shared by the item and equipment tips. It is hidden on
    /// release and destroyed in OnLeave.
    /// </summary>
    public void ShowItemTip(int itemId)
    {
        Item item = GameInfoDatabase.FindItem(itemId);
        if (item == null)
        {
            return;
        }
        RewardInfo rewardInfo = new RewardInfo(item);
        if (mCommonTip == null)
        {
            mCommonTip = CommonTip.Create();
        }
        mCommonTip.gameObject.SetActive(true);

        mCommonTip.UpdateUI(rewardInfo);
    }

    public void ShowEquipTip(UserEquipData userEquipData)
    {
        if (userEquipData == null)
        {
            return;
        }
        // The tip is shown only when no star config exists for this site, star and color.
        // Otherwise the call does nothing.
        Card2pb.EquipStarConfig checkIfNullSkill = GameInfoDatabase.FindEquipStarConfig(userEquipData.Equip.site, userEquipData.star, userEquipData.Equip.color);
        if (checkIfNullSkill == null)
        {
            if (mCommonTip == null)
            {
                mCommonTip = CommonTip.Create();
            }
            mCommonTip.gameObject.SetActive(true);
            mCommonTip.UpdateUI(userEquipData, null);
        }
    }

    public void HideCommonTip()
    {
        if (mCommonTip != null)
        {
            mCommonTip.gameObject.SetActive(false);
        }
    }
    #endregion
    public override void OnLeave()
    {
        base.OnLeave();

        // ui is cleared after base.OnLeave, and the tip object is destroyed so that the next entry
        // creates a new one.
        ui = null;
        if (mCommonTip != null)
        {
            GameObject.Destroy(mCommonTip.gameObject);
            mCommonTip = null;
        }
    }
    public override string GetHelp()
    {
        return MLString.help_text_equip_upgrade_star;
    }
    public override string GetTitle()
    {
        return MLString.TextEquipNew_StarUp;
    }

    #region 解锁接入

    /// <summary>
    /// IsUnlock and GetLockTips make the same unlock query. IsUnlock returns the flag, and
    /// GetLockTips returns the message.
    /// </summary>
    public static bool IsUnlock()
    {
        bool check;
        string tips;
        UnlockHelper.AdventureUnlock(AdventureType.AdvEquipStarup, out check, out tips);
        return check;
    }

    public static string GetLockTips()
    {
        bool check;
        string tips;
        UnlockHelper.AdventureUnlock(AdventureType.AdvEquipStarup, out check, out tips);
        return tips;
    }
    #endregion

    #region  UI摧毁和挂载样例
    public static StateEquipStarup share
    {
        get { return mShare; }
    }

    protected static StateEquipStarup mShare;
    protected ui_panel_equip_star_up ui;

    /// <summary>
    /// Loads the panel by path into the root, then takes its panel component. Init depends on this
    /// having run.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_panel_equip_star_up");
        ui = this.uiroot.GetComponent<ui_panel_equip_star_up>();
    }
    #endregion
}
