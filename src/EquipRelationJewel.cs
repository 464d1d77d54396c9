/*
 * Builds the jewel-relation item. Once the base class has loaded the card data and GetJewel has
 * resolved a tier and a count, it fills four Props entries for EquipRelationInfo, which shows only
 * the first two for jewels. Props[0] shows the tier's attribute when describing the next tier and
 * the count when describing the current one.
 */
using UnityEngine;
using Card2pb;

public class EquipRelationJewel : EquipRelationBase {

    public override EquipRelationItem InitData(bool bIsNextProp)
    {
        GetUserCardData(bIsNextProp);

        // When GetUserCardData has flagged mItem as empty, the item is returned unchanged.
        if (mItem.bIsNull)
            return mItem;

        int count = 0;
        GetJewel(ref count, bIsNextProp);

        // A null chain after GetJewel is shown as the inactive state by flagging the item.
        if (currentEquipChain == null)
        {
            mItem.bIsNull = true;
            return mItem;
        }

        mItem.Props = new string[4];

        int starCount = 0;
        foreach (UserEquipData data in AllEquipsInCard)
        {
            if (currentEquipChain.attribute >= data.star) 
                starCount++;
        }

        equipRelationLevelDesc = MLString.EquipRelationJewel;
        int j = 0;
        if (bIsNextProp)
        {
            mItem.levelName = string.Format(MLString.EquipRelationNextLevel, currentEquipChain.level);
            mItem.Props[j++] = string.Format(equipRelationLevelDesc, currentEquipChain.attribute);
            // Red marks the next tier's requirement and green the current tier; both lines show
            // count against attribute.
            mItem.Props[j++] = "[ff0000]" + string.Format(MLString.EquipRelationJewelGrade, count, currentEquipChain.attribute);
        }
        else
        {
            mItem.levelName = string.Format(MLString.EquipRelationCurrentLevel, currentEquipChain.level);
            mItem.Props[j++] = string.Format(equipRelationLevelDesc, count);
            mItem.Props[j++] = "[00ff00]" + string.Format(MLString.EquipRelationJewelGrade, count, currentEquipChain.attribute);
        }
        mItem.Props[j++] = Translate(GetEffectStr());
        mItem.Props[j] = string.Format(MLString.EquipRelationScore, (currentEquipChain.point));

        return mItem;
    }
    
}
