/*
 * Screen state showing the current hero card: icon, level and experience bar, growth text,
 * coloured name, thirteen attribute rows and the card description. UpdateUI reads
 * GameRuntimeData.currentUserCardData each time and rebinds the buttons. The attribute pop-up is
 * created on the first UpdateUI and destroyed in OnLeave. The buttons open that pop-up, toggle the
 * growth tip, or route to hero training through whichever scene is current, and a guide step may
 * start on the add-experience button.
 */
using UnityEngine;
using Card2pb;

public class StateHeroInfo : SceneState
{
    protected static StateHeroInfo mShare;
    /// <summary>
    /// Hero last shown by UpdateUI; OnClickAttrDetal passes it to the pop-up.
    /// </summary>
    UserCardData usercard;
    HeroAttriInfoPopTip m_attrPopTip;
    protected equip_box_skin ui;

    public override void OnEnter()
    {
        mShare = this;

        CreateUI();

        UpdateUI();
    }

    /// <summary>
    /// Destroys the pop-up created by UpdateUI, so it relies on UpdateUI having run during OnEnter.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        GameObject.Destroy(m_attrPopTip.gameObject);
        m_attrPopTip = null;
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    public void UpdateUI()
    {
        UserCardData userCardData = GameRuntimeData.currentUserCardData;
        usercard = userCardData;
        RewardInfo hero = new RewardInfo(userCardData);

        Icons icon = Icons.Get(ui.pgo_item_icon);
        icon.Init(hero);

        ui.label_growth.text = string.Format(MLString.XiYouDu, userCardData.Card.growth);
        ui.label_level_info.text = userCardData.level.ToString();
        ui.label_exp.text = string.Format("{0}/{1}", userCardData.exp, GameConfig.GetCardLevelEXP(userCardData.level));
        // The float cast keeps the division in floating point, so the bar moves between 0 and 1
        // instead of truncating.
        ui.slider_bar_exp.value = (float)userCardData.exp / GameConfig.GetCardLevelEXP(userCardData.level);

        ui.label_hero_name.text = GetColorfulName(MLExtension.name(userCardData.Card));
        ui.label_growth_tip.text = userCardData.Card.growth;

        // Runs before every attribute getter below, so all values read here follow the refresh.
        usercard.UpdateRelationEffectInfo();
        // Every attribute is read twice, once with maxPrecent and once with minPrecent. The
        // minPrecent value is shown as the base and the difference as the bonus, e.g. readings of
        // 120 and 100 show 100 with +20.
        int maxPrecent = 511;
        int minPrecent = 1;
        int a = usercard.get_physical_atk(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba = usercard.get_physical_atk(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_01, MLString.wuatttextlong, ba, a - ba);

        int a1 = usercard.get_magic_atk(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba1 = usercard.get_magic_atk(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_02, MLString.faatttextlong, ba1, a1 - ba1);

        int a2 = usercard.get_physical_def(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba2 = usercard.get_physical_def(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_03, MLString.hujiatextlong, ba2, a2 - ba2);

        int a3 = usercard.get_magic_def(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba3 = usercard.get_magic_def(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_04, MLString.fakangtextlong, ba3, a3 - ba3);

        int a4 = usercard.get_life(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba4 = usercard.get_life(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_05, MLString.lifetextlong, ba4, a4 - ba4);

        int a5 = usercard.get_crit(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba5 = usercard.get_crit(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_06, MLString.Text00569, ba5, a5 - ba5);

        int a6 = usercard.get_crit_hurt(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba6 = usercard.get_crit_hurt(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_07, MLString.Text00570, ba6, a6 - ba6);

        int a7 = usercard.get_attack_speed_level(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba7 = usercard.get_attack_speed_level(minPrecent, 1f, 1f, 1f, 1f, 1f);
        // Attack speed is read as levels, and both levels are converted with GetAttackSpeed before
        // subtracting, so the bonus is a difference of speeds, not of levels.
        int d = usercard.GetAttackSpeed(ba7);
        int e = usercard.GetAttackSpeed(a7);
        SetPropItem(ui.widget_prop_item_08, MLString.Text00571, d, e - d);
        
        int a8 = usercard.get_dodge(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba8 = usercard.get_dodge(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_09, MLString.Text00572, ba8, a8 - ba8);

        int a9 = usercard.get_block(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba9 = usercard.get_block(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_10, MLString.Text00573, ba9, a9 - ba9);

        int a10 = usercard.get_tough(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba10 = usercard.get_tough(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_11, MLString.Text00574, ba10, a10 - ba10);

        int a11 = usercard.get_life_recover(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba11 = usercard.get_life_recover(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_12, MLString.Text00575, ba11, a11 - ba11);

        int a12 = usercard.get_suck_level(maxPrecent, 1f, 1f, 1f, 1f, 1f);
        int ba12 = usercard.get_suck_level(minPrecent, 1f, 1f, 1f, 1f, 1f);
        SetPropItem(ui.widget_prop_item_13, MLString.XiXue, ba12, a12 - ba12);
        ui.label_card_intro.text = MLExtension.desc(userCardData.Card);

        // Created only once; later calls to UpdateUI reuse the same hidden pop-up.
        if (m_attrPopTip == null)
        {
            m_attrPopTip = BaseAttriInfoPopTip.Create<HeroAttriInfoPopTip>(mUiParent);
            m_attrPopTip.Hide();
        }

        GenericHelper.NGUIOnClickSound(ui.btn_attr_detal.gameObject, this.OnClickAttrDetal);
        GenericHelper.NGUIOnClickSound(ui.btn_growth.gameObject, this.OnClickGrowthtip);
        GenericHelper.NGUIOnClickSound(ui.button_add_exp.gameObject, OnBtnExpFruit);

        UpdateFightPoint();
        ui.sprite_hint_addexp.gameObject.SetActive(IsHintExp());


        // For this one card the seven-day guide is tried first, and if it starts the training
        // guide is skipped; other cards go straight to the training guide.
        if (GameRuntimeData.currentUserCardData.card_id == (int)Card2pb.StaticCardID.SOCRETTES)
        {
            if (GuideManager.Share.InitData(ui.button_add_exp.transform, GuideType.Guide_7Day_OneKey))
            {
                return;
            }

        }
        if (GuideManager.Share.InitData(ui.button_add_exp.transform, GuideType.Guide_train_AddExp))
            return;

    }

    /// <summary>
    /// A missing prop component leaves the row untouched. A bonus of zero or less clears the bonus
    /// label, so rows only ever show a positive "+n".
    /// </summary>
    void SetPropItem(GameObject PropObj, string PropName, int SelfProp, int EquipProp)
    {
        prop prop = PropObj.GetComponent<prop>();
        if (prop == null)
            return;
        prop.label_prop_name.text = PropName;
        prop.label_prop_value.text = SelfProp.ToString();
        prop.label_prop_add.text = EquipProp <= 0 ? "" : string.Format("+{0}", EquipProp.ToString());
    }

    /// <summary>
    /// Sends the player to training through the main menu when that is the current state, and
    /// otherwise through the level select scene.
    /// </summary>
    void OnBtnExpFruit(GameObject go)
    {
        if (StateManager.share.current is StateMainMenu)
        {
            StateMainMenu.share.ToTrainHero();
            return;
        }
        StateLevelSelectScene.share.ToTrainHero();
    }
    /// <summary>
    /// Fills the pop-up with the hero stored by the last UpdateUI.
    /// </summary>
    void OnClickAttrDetal(GameObject go)
    {
        m_attrPopTip.Show();
        m_attrPopTip.SetAttriInfo(usercard);
    }

    void OnClickGrowthtip(GameObject go)
    {
        ui.pgo_growth_tip.SetActive(!ui.pgo_growth_tip.activeSelf);
    }

    /// <summary>
    /// True only when the bag holds at least one experience item with a positive count and the
    /// hero's level is below the player's level. Entries with a null record, a zero count or an
    /// unknown item are skipped.
    /// </summary>
    public bool IsHintExp()
    {
        bool bExpHint = false;
        int itemNum = 0;
        foreach (var elm in GameRuntimeData.UserItemInfo)
        {
            Card2pb.UserItem useritm = elm.Value;
            if (useritm == null || useritm.number == 0)
                continue;
            Card2pb.Item itmInfo = GameInfoDatabase.FindItem(useritm.item_id);
            if (itmInfo == null)
                continue;
            if (itmInfo.type == (int)Card2pb.ItemType.EXP && useritm.number > 0)
            {
                //找到背包中有经验类道具
                itemNum++;
            }
        }
        if (itemNum == 0)
            return bExpHint;

        bExpHint = (usercard.level < GameRuntimeData.userinfo.level);
        return bExpHint;
    }

    public void UpdateFightPoint()
    {
    }

    /// <summary>
    /// Picks the colour markup and star suffix from the colour of currentUserCardData, not from
    /// anything in the name passed in. For example, BLUE_STAR2 uses the same tag as BLUE with a
    /// "+2" suffix. A colour not listed returns an empty string.
    /// </summary>
    private string GetColorfulName(string name)
    {
        string cname = string.Empty;
        UserCardData data = GameRuntimeData.currentUserCardData;

        if (data.color == (int)Card2pb.Color.WHITE)
        {
            cname = string.Format("[c9bca9]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GREEN)
        {
            cname = string.Format("[75dd5e]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GREEN_STAR1)
        {
            cname = string.Format("[75dd5e]{0}+1[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.BLUE)
        {
            cname = string.Format("[5089f9]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.BLUE_STAR1)
        {
            cname = string.Format("[5089f9]{0}+1[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.BLUE_STAR2)
        {
            cname = string.Format("[5089f9]{0}+2[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.PURPLE)
        {
            cname = string.Format("[f35aff]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.PURPLE_STAR1)
        {
            cname = string.Format("[f35aff]{0}+1[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.PURPLE_STAR2)
        {
            cname = string.Format("[f35aff]{0}+2[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.PURPLE_STAR3)
        {
            cname = string.Format("[f35aff]{0}+3[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GOLD)
        {
            cname = string.Format("[ffcd6b]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GOLD_STAR1)
        {
            cname = string.Format("[ffcd6b]{0}+1[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GOLD_STAR2)
        {
            cname = string.Format("[ffcd6b]{0}+2[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GOLD_STAR3)
        {
            cname = string.Format("[ffcd6b]{0}+3[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.GOLD_STAR4)
        {
            cname = string.Format("[ffcd6b]{0}+4[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED)
        {
            cname = string.Format("[ff5e4c]{0}[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED_STAR1)
        {
            cname = string.Format("[ff5e4c]{0}+1[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED_STAR2)
        {
            cname = string.Format("[ff5e4c]{0}+2[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED_STAR3)
        {
            cname = string.Format("[ff5e4c]{0}+3[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED_STAR4)
        {
            cname = string.Format("[ff5e4c]{0}+4[-]", name);
        }
        else if (data.color == (int)Card2pb.Color.RED_STAR5)
        {
            cname = string.Format("[ff5e4c]{0}+5[-]", name);
        }
        return cname;
    }

    public static StateHeroInfo share { get { return mShare; } }

    /// <summary>
    /// Loads the panel prefab and takes its equip_box_skin view; this must run before UpdateUI,
    /// which reads ui throughout.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_heroes/equip_box_skin");
        ui = uiroot.GetComponent<equip_box_skin>();
    }
}
