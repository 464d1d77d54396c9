/*
 * Builds the quality-relation item. It counts equipped items whose quality reaches the tier's
 * attribute and maps that attribute to a localized color name. It then fills four Props entries
 * for EquipRelationInfo: the requirement, the count out of 6, the translated effect and the score.
 */
using UnityEngine;
using Card2pb;

public class EquipRelationQuality : EquipRelationBase {
    public override EquipRelationItem InitData(bool bIsNextProp)
    {
        GetUserCardData(bIsNextProp);

        if (mItem.bIsNull)
            return mItem;

        int count = 0;
        GetQuality(ref count, bIsNextProp);

        // No chain after GetQuality means there is no tier to describe, so the item is flagged and
        // EquipRelationInfo shows its inactive layout.
        if (currentEquipChain == null)
        {
            mItem.bIsNull = true;
            return mItem;
        }


        mItem.Props = new string[4];

        int qualityCount = 0;
        // The comparison is at-or-above, so attribute 3 with equipped qualities 2, 3 and 5 gives
        // qualityCount 2.
        foreach (UserEquipData data in AllEquipsInCard)
        {
            //品质
            if (currentEquipChain.attribute <= data.Equip.quality)
                qualityCount++;

        }

        
        string qualityColor = string.Empty;

        // The attribute is compared as a QualityType value; any value not listed here falls to the
        // white color text.
        switch (currentEquipChain.attribute)
        {
            case (int)QualityType.QualityType_Green:
                qualityColor = MLString.EquipmentQualityColorGreen;
                break;
            case (int)QualityType.QualityType_GreenPlus:
                qualityColor = MLString.EquipmentQualityColorGreen1;
                break;
            case (int)QualityType.QualityType_Blue:
                qualityColor = MLString.EquipmentQualityColorBlue;
                break;
            case (int)QualityType.QualityType_BluePlus:
                qualityColor = MLString.EquipmentQualityColorBlue1;
                break;
            case (int)QualityType.QualityType_BluePlusPlus:
                qualityColor = MLString.EquipmentQualityColorBlue2;
                break;
            case (int)QualityType.QualityType_Purple:
                qualityColor = MLString.EquipmentQualityColorPurple;
                break;
            case (int)QualityType.QualityType_PurplePlus:
                qualityColor = MLString.EquipmentQualityColorPurple1;
                break;
            case (int)QualityType.QualityType_PurplePlusPlus:
                qualityColor = MLString.EquipmentQualityColorPurple2;
                break;
			case (int)QualityType.QualityType_PurplePlusPlusPlus:
				qualityColor = MLString.EquipmentQualityColorPurple3;
				break;
            case (int)QualityType.QualityType_Orange:
                qualityColor = MLString.EquipmentQualityColorOrange;
                break;
            default:
                qualityColor = MLString.EquipmentQualityColorWhite;
                break;
        }
        equipRelationLevelDesc = MLString.EquipRelationQuality;
        int i = 0;
        if (bIsNextProp)
        {
            mItem.levelName = string.Format(MLString.EquipRelationNextLevel, currentEquipChain.level);
            // Both branches show the same color requirement; only the level title and the red or
            // green tag on the count differ.
            mItem.Props[i++] = string.Format(equipRelationLevelDesc, qualityColor);
            // The 6 is the slot count, the same value as EquipRelationInfo.EquipmentMax.
            mItem.Props[i++] = "[ff0000]" + string.Format(MLString.EquipRelationEquipments, qualityCount, 6);
        }
        else
        {
            mItem.levelName = string.Format(MLString.EquipRelationCurrentLevel, currentEquipChain.level);
            mItem.Props[i++] = string.Format(equipRelationLevelDesc, qualityColor);
            mItem.Props[i++] = "[00ff00]" + string.Format(MLString.EquipRelationEquipments, qualityCount, 6);
        }
        // Props[2] is the tier's translated effect text and Props[3] its score from
        // currentEquipChain.point.
        mItem.Props[i++] = Translate(GetEffectStr());
        mItem.Props[i] = string.Format(MLString.EquipRelationScore, (currentEquipChain.point));

        return mItem;
    }
}
