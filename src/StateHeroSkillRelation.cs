/*
 * Runs the relation skill tab for the current hero card. OnEnter marks the card's relations as
 * viewed, fills up to three RelationSkillItem slots from the card's relation config and hides the
 * unused ones. It selects one relation and shows its detail panel. The panel lists five relation
 * levels in grey and colors the row that matches the relation's current color. relationInfo and
 * showTip are shared by OnTip, SelectItem and ShowTip, and OnTip uses them to toggle the panel.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using System;
using Card2pb;

public class StateHeroSkillRelation : SceneState
{
    static protected StateHeroSkillRelation mShare = null;
    protected skill_box ui;

    private bool showTip = false;

    /// <summary>
    /// Grey used for inactive level rows; 0.7058824 is 180/255 per channel.
    /// </summary>
    private Color notActive = new Color(0.7058824f, 0.7058824f, 0.7058824f);

    /// <summary>
    /// The selected relation. OnTip compares it by reference to decide whether a tap closes the
    /// panel.
    /// </summary>
    private RelationInfo relationInfo;

    List<RelationSkillItem> skillItems;

    public StateHeroSkillRelation()
        : base()
    {

    }

    public override void OnEnter()
    {
        mShare = this;
        
        long card_id = GameRuntimeData.currentUserCardData.card_id;
        HeroRelationHint.Get().ViewRelation(card_id);

        ui = uiParent.GetComponent<skill_box>();
        ui.pgo_relationskill.SetActive(true);
        ui.pgo_relationskill_info.SetActive(false);

        UserCardData ucd = GameRuntimeData.currentUserCardData;

        // A card with no relation config gets an empty list, so all three slots are hidden.
        CardsRelationInfo cri = GameInfoDatabase.FindRelationInfo(ucd.card_id);
        List<RelationInfo> relationInfos = null;
        if (cri == null)
        {
            relationInfos = new List<RelationInfo>();
        }
        else
        {
            relationInfos = cri.GetRelationInfos();
        }

        skillItems = new List<RelationSkillItem>();
        skillItems.Add(RelationSkillItem.Get(ui.widget_relationskill_1));
        skillItems.Add(RelationSkillItem.Get(ui.widget_relationskill_2));
        skillItems.Add(RelationSkillItem.Get(ui.widget_relationskill_3));

        showTip = true;
        relationInfo = null;
        var guide = GuideManager.Share.GetCurrentGuide();

        for (int i = 0; i < 3; ++i)
        {
            RelationSkillItem rsi = skillItems[i];
            // Example: with two relations, slots 0 and 1 are shown and slot 2 is hidden.
            if (relationInfos.Count <= i)
            {
                rsi.gameObject.SetActive(false);
            }
            else
            {
                rsi.gameObject.SetActive(true);
                RelationInfo ri = relationInfos[i];
                rsi.Init(ri);
                // During the skill-tab guide, each relation with a positive color overwrites the
                // choice, so the last such relation wins.
                if (guide == GuideType.Guide_composehero_TabSkill && ri.GetColor() > 0)
                {
                    relationInfo = ri;
                }

                // Otherwise the first shown relation stays selected; later ones skip this since
                // relationInfo is no longer null.
                if (relationInfo == null)
                {
                    relationInfo = ri;
                }
            }
        }
        
        // If the card has no relations, relationInfo is still null here, so nothing is selected
        // and no tip is shown.
        if (showTip && relationInfo != null)
        {
            SelectItem(relationInfo);
            ShowTip(relationInfo);
        }

		// Starts the relation-upgrade guide, anchored at the tab's root.
		if(GuideManager.Share.InitData(uiParent.transform, GuideType.Guide_composehero_Relation_Upgrade))	
			return;
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui.pgo_relationskill.SetActive(false);
        ui.pgo_relationskill_info.SetActive(false);
        ui = null;
        // Also closes any reward tip left open on StateHero.
        StateHero.share.HideTip();
    }

    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
    }

    public void OnTip(RelationInfo relationInfo)
    {
        // A tap on the relation already shown closes the panel but keeps it highlighted.
        if (showTip && this.relationInfo == relationInfo)
        {
            showTip = false;
            ui.pgo_relationskill_info.SetActive(false);
        }
        else
        {
            this.relationInfo = relationInfo;
            ShowTip(relationInfo);
        }
        SelectItem(relationInfo);
    }

    private void SelectItem(RelationInfo relationInfo)
    {
        for (int i = 0; i < 3; ++i)
        {
            // Every item, hidden ones included, gets the same selected relation; each item's
            // Highlight decides its own look.
            skillItems[i].Highlight(relationInfo);
        }
    }

    public void ShowTip(RelationInfo relationInfo)
    {
        showTip = true;

        // The name is set before the check below. With a Relations array that is null or not
        // exactly five long, only the name changes and the panel is not activated.
        ui.label_support_skill_name.text = relationInfo.GetName();

        Relation[] arr = relationInfo.Relations;
        if (arr == null || arr.Length != 5)
            return;


        // Picks which row to color. Example: color 3 colors the third row (relation_level2) with
        // GameConfig.GetColor(3); 0 or any value outside 1 to 5 leaves every row grey.
        int color = relationInfo.GetColor();

        ui.label_name_1.text = MLString.relation_level0;
        ui.label_desc_1.text = MLExtension.desc(arr[0]);
        // Every row is reset to grey first so the previous relation's highlight does not carry
        // over.
        ui.label_name_1.color = this.notActive;
        ui.label_desc_1.color = this.notActive;

        ui.label_name_2.text = MLString.relation_level1;
        ui.label_desc_2.text = MLExtension.desc(arr[1]);
        ui.label_name_2.color = this.notActive;
        ui.label_desc_2.color = this.notActive;

        ui.label_name_3.text = MLString.relation_level2;
        ui.label_desc_3.text = MLExtension.desc(arr[2]);
        ui.label_name_3.color = this.notActive;
        ui.label_desc_3.color = this.notActive;

        ui.label_name_4.text = MLString.relation_level3;
        ui.label_desc_4.text = MLExtension.desc(arr[3]);
        ui.label_name_4.color = this.notActive;
        ui.label_desc_4.color = this.notActive;

        ui.label_name_5.text = MLString.relation_level4;
        ui.label_desc_5.text = MLExtension.desc(arr[4]);
        ui.label_name_5.color = this.notActive;
        ui.label_desc_5.color = this.notActive;

        Color c = GameConfig.GetColor(color);
        ui.label_support_skill_name.color = c;
        if (color == 1)
        {
            ui.label_name_1.color = c;
            ui.label_desc_1.color = c;
        }
        else if (color == 2)
        {
            ui.label_name_2.color = c;
            ui.label_desc_2.color = c;
        }
        else if (color == 3)
        {
            ui.label_name_3.color = c;
            ui.label_desc_3.color = c;
        }
        else if (color == 4)
        {
            ui.label_name_4.color = c;
            ui.label_desc_4.color = c;
        }
        else if (color == 5)
        {
            ui.label_name_5.color = c;
            ui.label_desc_5.color = c;
        }

        ui.pgo_relationskill_info.SetActive(true);
    }

    static public StateHeroSkillRelation share { get { return mShare; } }
}
