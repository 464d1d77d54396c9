/*
 * Fills one equipment-relation info panel. Init picks an EquipRelationBase subclass from the
 * relation type, asks it for an EquipRelationItem, and then shows, hides and fills the labels on a
 * sibling relationinfo component. An item flagged bIsNull shows only the level label with the
 * inactive text. Otherwise the jewel type uses two Props entries and every other type uses four.
 * Panels named as the left or right widget then get localized captions on child labels, so that
 * step has to run after the visibility toggles.
 */
using UnityEngine;

public class EquipRelationInfo : MonoBehaviour {

	private relationinfo ui;
	/// <summary>
	/// Six equipment slots; the quality relation also counts its matches out of a literal 6.
	/// </summary>
	public const int EquipmentMax = 6;//武器 帽子 胸甲 腿甲 鞋子 项链
	/// <summary>
	/// Strategy created anew by each Init call; it builds the text and the EquipRelationItem that
	/// Init displays.
	/// </summary>
	private EquipRelationBase mEquipRelationBase;

	public void Init(int relationType, bool bIsNextProp)
	{
		// Without the relationinfo component there are no labels to fill, so Init quits before
		// building any data.
		ui = this.gameObject.GetComponent<relationinfo>();
		if(ui == null)
			return;
		
		// Each case maps the int passed in to a strategy, and the Props layout read below depends
		// on which one is chosen.
		switch ((EquipRelationType)relationType)
		{
		case EquipRelationType.STRENGTHEN:	//强化
			mEquipRelationBase = new EquipRelationStrength();
			break;
		case EquipRelationType.QUALITY:		//品质
			mEquipRelationBase = new EquipRelationQuality();
			break;
		case EquipRelationType.STAR:		//星级
			mEquipRelationBase = new EquipRelationStar();
			break;
		case EquipRelationType.JEWEL:		//宝石
			mEquipRelationBase = new EquipRelationJewel();
			break;
		case EquipRelationType.ALL:			//全部
			mEquipRelationBase = new EquipRelationAll();
			break;
		}

		// When bIsNextProp is true, the strategy builds the next tier's text instead of the
		// current tier's.
		EquipRelationItem item = mEquipRelationBase.InitData(bIsNextProp);
		if (item.bIsNull)
		{
			if (ui.label_disactive)
				ui.label_disactive.gameObject.SetActive(true);
			
			ui.label_level.gameObject.SetActive(true);
			ui.label_level.text = MLString.EquipRelationDisactive;
			
			ui.label_condition.gameObject.SetActive(false);
			ui.label_equip.gameObject.SetActive(false);
			ui.label_prop.gameObject.SetActive(false);
			ui.label_score.gameObject.SetActive(false);
		}
		else
		{
			if (ui.label_disactive)
				ui.label_disactive.gameObject.SetActive(false);
			
			ui.label_level.gameObject.SetActive(true);
			ui.label_level.text = item.levelName;
			
			// Jewel items carry the requirement in Props[0] and the grade line in Props[1], so the
			// equip and score labels are hidden and Props[2] and Props[3] are not shown here.
			if (relationType == (int)EquipRelationType.JEWEL)
			{
				ui.label_condition.gameObject.SetActive(true);
				ui.label_equip.gameObject.SetActive(false);
				ui.label_prop.gameObject.SetActive(true);
				ui.label_score.gameObject.SetActive(false);
				
				ui.label_condition.text = item.Props[0];
				ui.label_prop.text = item.Props[1];
			}
			else
			{
				ui.label_condition.gameObject.SetActive(true);
				ui.label_equip.gameObject.SetActive(true);
				ui.label_prop.gameObject.SetActive(true);
				ui.label_score.gameObject.SetActive(true);
				
				ui.label_condition.text = item.Props[0];
				ui.label_equip.text = item.Props[1];
				ui.label_prop.text = item.Props[2];
				ui.label_score.text = item.Props[3];
			}
		}

		// Captions are set only for these two widget names and only on labels still active after
		// the toggles above, so a hidden label keeps its previous caption.
		if (ui.gameObject.name.Equals("widget_relationInfo_left"))
		{
			if (ui.label_condition && ui.label_condition.isActiveAndEnabled)
			{
				UILabel label = ui.label_condition.transform.Find("mltext_label_condition_l").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_condition_l;
			}
            if (ui.label_prop.isActiveAndEnabled)
			{
				UILabel label = ui.label_score.transform.Find("mltext_label_score_l").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_score_l;
			}
            if (ui.label_prop.isActiveAndEnabled)
			{
				UILabel label = ui.label_prop.transform.Find("mltext_label_prop_l").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_prop_l;
			}
            if (ui.label_disactive && ui.label_disactive.isActiveAndEnabled)
            {
                // Only the left widget rewrites the inactive description; the right one keeps
                // whatever text its label already has.
                ui.label_disactive.text = MLString.EquipRelationDisactiveDesc;
            }
		}
		else if (ui.gameObject.name.Equals("widget_relationInfo_right"))
		{
			if (ui.label_condition && ui.label_condition.isActiveAndEnabled)
			{
				UILabel label = ui.label_condition.transform.Find("mltext_label_condition_r").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_condition_r;
			}
            if (ui.label_prop.isActiveAndEnabled)
			{
				UILabel label = ui.label_score.transform.Find("mltext_label_score_r").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_score_r;
			}
            if (ui.label_prop.isActiveAndEnabled)
			{
				UILabel label = ui.label_prop.transform.Find("mltext_label_prop_r").GetComponent<UILabel>();
				label.text = MLString.equip_relation_mltext_label_prop_r;
			}
		}

	}
}
