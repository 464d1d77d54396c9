/*
 * Fills an equipment tip panel either from a player's owned equipment or from a bare equipment
 * definition with optional reward data. Each UpdateUI overload sets the name, colour, strengthen,
 * icon, frame, fight power and type labels. It then draws four gem slots through SetJewel and the
 * suit parts through a ShowSet overload. The suit code moves the description label between two
 * anchor positions depending on whether the suit area is shown. The constructor caches the five
 * suit-part widgets that both ShowSet overloads use.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentTip
{
    ui_panel_tip ui;
    UISprite star_num;
    /// <summary>
    /// Holds the equipment being shown so that its effect text can be built; each UpdateUI overload
    /// overwrites both fields before they are used.
    /// </summary>
    readonly EquipData mEquipData = new EquipData();

	/// <summary>
	/// Holds five entries, one per suit-part widget in panel order; suit slots beyond the fifth are
	/// never drawn.
	/// </summary>
	private List<suitpart> partList = new List<suitpart>();

    public EquipmentTip(ui_panel_tip ui)
    {
        this.ui = ui;
        Init();
    }

	void Init()
	{
		partList.Add(ui.widget_suitpart_1.GetComponent<suitpart>());
		partList.Add(ui.widget_suitpart_2.GetComponent<suitpart>());
		partList.Add(ui.widget_suitpart_3.GetComponent<suitpart>());
		partList.Add(ui.widget_suitpart_4.GetComponent<suitpart>());
		partList.Add(ui.widget_suitpart_5.GetComponent<suitpart>());
	}

    void ShowUserEquipJewel(UserEquipData userEquipData)
    {
        this.ui.pgo_gem.SetActive(true);

        // Gem slot states come straight from the owned equipment's jewel fields, cast to
        // JewelType, each paired with the jewel placed in that slot.
        this.SetJewel((JewelType)userEquipData.jewel_1, userEquipData.Jewel1, this.ui.widget_equipgem_1);
        this.SetJewel((JewelType)userEquipData.jewel_2, userEquipData.Jewel2, this.ui.widget_equipgem_2);
        this.SetJewel((JewelType)userEquipData.jewel_3, userEquipData.Jewel3, this.ui.widget_equipgem_3);
        this.SetJewel((JewelType)userEquipData.jewel_4, userEquipData.Jewel4, this.ui.widget_equipgem_4);
    }

    void ShowEquipJewel(Card2pb.Equip equip)
    {
        this.ui.pgo_gem.SetActive(true);

        JewelType jewel1 = JewelType.Disable;
        JewelType jewel2 = JewelType.Disable;
        JewelType jewel3 = JewelType.Disable;
        JewelType jewel4 = JewelType.Disable;

        // A definition carries no jewels, so colour alone decides the slots. Colour 3 gives two
        // empty open slots and 4 adds one locked slot. Colour 5 gives one open and three locked,
        // and any other colour hides all four.
        if (equip.color == 3)
        {
            jewel1 = JewelType.NoJewel;
            jewel2 = JewelType.NoJewel;
        }
        else if (equip.color == 4)
        {
            jewel1 = JewelType.NoJewel;
            jewel2 = JewelType.NoJewel;
            jewel3 = JewelType.NoHole;
        }
        else if (equip.color == 5)
        {
            jewel1 = JewelType.NoJewel;
            jewel2 = JewelType.NoHole;
            jewel3 = JewelType.NoHole;
            jewel4 = JewelType.NoHole;
        }

        this.SetJewel(jewel1, null, this.ui.widget_equipgem_1);
        this.SetJewel(jewel2, null, this.ui.widget_equipgem_2);
        this.SetJewel(jewel3, null, this.ui.widget_equipgem_3);
        this.SetJewel(jewel4, null, this.ui.widget_equipgem_4);
    }

    void SetJewel(JewelType jewelType, Card2pb.EquipJewel equipJewel, GameObject widget)
    {
        if (widget == null)
        {
            return;
        }

        // Disable hides the widget. Every other state shows it before the component check, so a
        // widget without equipgem stays visible but unchanged.
        if (jewelType == JewelType.Disable)
        {
            widget.SetActive(false);
            return;
        }

        widget.SetActive(true);

        equipgem equipGem = widget.GetComponent<equipgem>();
        if (equipGem == null)
        {
            return;
        }

        // NoHole shows the lock icon and its label, with no gem image.
        if (jewelType == JewelType.NoHole)
        {
            equipGem.sprite_lock.enabled = true;
            equipGem.texture_gem.enabled = false;
            equipGem.label_gem.text = MLString.Textkedakong;

            return;
        }

        equipGem.sprite_lock.enabled = false;
        // An open slot shows either the empty-slot text or the jewel's texture and effect.
        if (equipJewel == null)
        {
            equipGem.texture_gem.enabled = false;
            equipGem.label_gem.text = MLString.Textkexiangqian;
        }
        else
        {
            equipGem.texture_gem.enabled = true;

            equipGem.texture_gem.mainTexture = ResManager.LoadTexture(equipJewel.image);
            equipGem.label_gem.text = equipJewel.GetEffect();
        }
    }

    void ShowSet(UserEquipData ued,List<UserEquipData> equipList)
    {
        int setId = ued.Equip.suit;

        // A suit id of zero or below means there is no suit: the area is hidden and the
        // description returns to its first position.
        if (setId <= 0)
        {
            this.HideSet();
            return;
        }

        this.ui.pgo_set.SetActive(true);
        // The description moves to the second position as soon as the suit id is positive, even if
        // the suit lookup below returns null.
        this.ui.label_equip_desc.transform.localPosition = this.ui.pgo_pos_2.transform.localPosition;

        SuitInfo suitInfo = GameInfoDatabase.FindSuit(setId);
        if (suitInfo == null)
        {
            return;
        }

        int slotCount = suitInfo.Slots.Count;
        int activateCount = 0;
        for (int j = 0; j < partList.Count ; j++ )
        {
            suitpart part = partList[j];
            // Parts past the suit's slot count are hidden. Shown parts get the slot's icon and a
            // frame named "bg_" plus the quality.
            if (j < slotCount)
            {
                Card2pb.Equip equip = suitInfo.Slots[j];
                // A slot is lit, with its mask off, when it matches the shown item's own site;
                // otherwise suitInfo.IsActive decides using the given equipment list.
                bool isActive = equip.site == ued.Equip.site;
				if (! isActive) {
					isActive = suitInfo.IsActive(equipList, j);
				}
                string strIcon = equip.icon;
                if (isActive)
                    activateCount++;

                part.gameObject.SetActive(true);
                part.texture_equip_icon.mainTexture = ResManager.LoadTexture(equip.icon);
                part.sprite_equip_kuang.spriteName = "bg_" + equip.quality;
                part.sprite_mask.enabled = ! isActive;
            }
            else
            {
                part.gameObject.SetActive(false);
            }

        }

    }

    string ShowSet(Card2pb.Equip equip)
    {
        int equipSet = equip.suit;

        if (equipSet <= 0)
        {
            this.HideSet();
            // An empty string tells UpdateUI to add no suit text and no separating newline.
            return "";
        }

        SuitInfo suitInfo = GameInfoDatabase.FindSuit(equipSet);
        if (suitInfo == null)
        {
            this.HideSet();
            return "";
        }

        this.ui.pgo_set.SetActive(true);

        this.ui.label_equip_desc.transform.localPosition = this.ui.pgo_pos_2.transform.localPosition;

        int slotCount = suitInfo.Slots.Count;

        for (int j = 0; j < this.partList.Count; j++)
        {
            suitpart part = this.partList[j];
            if (j < slotCount)
            {
                Card2pb.Equip slotEquip = suitInfo.Slots[j];
                bool isOwnSite = slotEquip.site == equip.site;
                string icon = slotEquip.icon;

                part.gameObject.SetActive(true);
                part.texture_equip_icon.mainTexture = ResManager.LoadTexture(slotEquip.icon);
                part.sprite_equip_kuang.spriteName = "bg_" + slotEquip.quality.ToString();
                // With no wearer, only the slot matching this item's own site is drawn lit; every
                // other slot is masked.
                part.sprite_mask.enabled = !isOwnSite;
            }
            else
            {
                part.gameObject.SetActive(false);
            }
        }

        string colorCode = GameConfig.GetColorCode(1);

        // The definition overload of UpdateUI places this suit description above the equipment
        // effect.
        string content = suitInfo.GetDesc(1, colorCode, true);
        return content;        

    }

    void HideSet()
    {
        this.ui.pgo_set.SetActive(false);
        this.ui.label_equip_desc.transform.localPosition = this.ui.pgo_pos_1.transform.localPosition;
    }

    public void UpdateUI(UserEquipData userEquipData, List<UserEquipData> equipList = null)
    {
        // Nothing is updated when the data or its equipment definition is missing, so the previous
        // content stays on the panel.
        if (userEquipData == null || userEquipData.Equip == null)
        {
            return;
        }

        Card2pb.Equip equip = userEquipData.Equip;
		mEquipData.equip = equip;
        mEquipData.userequip = userEquipData;
        this.ui.label_equip_name.text = equip.name();
        this.ui.label_equip_name.color = GameConfig.GetColor(equip.color);
        // 强化
        int strengthen = userEquipData.strengthen;
        this.ui.label_equip_strengthen.text = string.Format(MLString.Text00635, strengthen, equip.strengthen);

        this.ui.sprite_equip_kuang.spriteName = "bg_" + equip.quality;
        this.ui.texture_equip_icon.mainTexture = ResManager.LoadTexture(equip.icon);

        // The star sprite is looked up by name under the panel on each call and cleared. It is
        // then set to "star" plus the star count, such as "star3", only when that count is
        // positive.
        star_num = GenericHelper.FindChildWidgetByName<UISprite>(
            this.ui.gameObject, "star", true);
        if (star_num != null && star_num.spriteName != string.Empty)
        {
            star_num.spriteName = string.Empty;
        }
        if (star_num != null && mEquipData.userequip.star > 0)
        {
            star_num.gameObject.SetActive(true);
            star_num.spriteName = "star" + mEquipData.userequip.star;
        }

        // 战力
        int equipFightPoint = EquipData.FightPoint(userEquipData);
        string bpStr = string.Format(MLString.equipstrenth, equipFightPoint);
        this.ui.label_equip_bp.text = bpStr;

        this.ui.label_type.text = GameConfig.GetGearType(userEquipData.Equip.site);

        this.ShowUserEquipJewel(userEquipData);

        // Without an explicit list, suit activation is checked against all equipment of the card
        // this item belongs to; if there is no such card, the list stays null.
        if (equipList == null)
        {
            UserCardData userCardData = userEquipData.GetUserCard();
            if (userCardData != null)
            {
                equipList = userCardData.GetAllEquips();
            }            
        }

        this.ShowSet(userEquipData,equipList);

        this.ui.label_equip_desc.text = mEquipData.GetEffect();
    }

    public void UpdateUI(Card2pb.Equip equip, RewardInfo rewardInfo, bool isconstellation = false)
    {
        if (equip == null)
        {
            return;
        }

        mEquipData.equip = equip;
        // Cleared so that no owned-equipment data from an earlier call stays attached to this
        // definition.
        mEquipData.userequip = null;
        this.ui.label_equip_name.text = equip.name();
        this.ui.label_equip_name.color = GameConfig.GetColor(equip.color);
        // 强化
        int equipStrength = 0;
        // A definition has no strengthening of its own, so the label shows 0 with equip.strengthen
        // as the second value.
        this.ui.label_equip_strengthen.text = string.Format(MLString.Text00635, equipStrength, equip.strengthen);

		// In the constellation case the close button is shown and the mask hidden; otherwise the
		// reverse.
		ui.btn_close_equippanel.gameObject.SetActive(isconstellation);
		ui.sprite_mask.gameObject.SetActive(!isconstellation);
		// The close button only deactivates the panel through OnBtnHidePanel, so this tip and its
		// widgets remain for later UpdateUI calls.
		GenericHelper.NGUIOnClickSound(ui.btn_close_equippanel.gameObject,OnBtnHidePanel);
		
        this.ui.sprite_equip_kuang.spriteName = "bg_" + equip.quality;
        this.ui.texture_equip_icon.mainTexture = ResManager.LoadTexture(equip.icon);

        this.ShowEquipJewel(equip);

        string set = this.ShowSet(equip);
        if (!string.IsNullOrEmpty(set))
        {
            set = set + "\n";
        }

        // The description order is suit text, a newline, the equipment effect built with
        // rewardInfo, then any extra reward text appended with no separator.
        set = set + mEquipData.GetEquipEffect(rewardInfo);
        if (rewardInfo != null && !string.IsNullOrEmpty(rewardInfo.ExtraInfo))
        {
            set = set + rewardInfo.ExtraInfo;
        }

        this.ui.label_equip_desc.text = set;

        // 战力
        int equipFightPoint =  EquipData.FightPoint(equip);
        string bpStr = string.Format(MLString.equipstrenth, equipFightPoint);
        this.ui.label_equip_bp.text = bpStr;

        this.ui.label_type.text = GameConfig.GetGearType(equip.site);
    }

    void OnBtnClosePanel(GameObject go)
    {
        GameObject.Destroy(this.ui.gameObject);
        this.ui = null;
    }

    void OnBtnHidePanel(GameObject go)
    {
        this.ui.gameObject.SetActive(false);
    }
}
