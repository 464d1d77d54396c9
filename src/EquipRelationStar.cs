/*
 * Builds the star-relation item. After the base class resolves the tier, it counts equipped items
 * whose star is at or above the tier's attribute and hands that count, with the count from
 * GetStar, to SetAllProps to fill the texts.
 */
using UnityEngine;
using Card2pb;

public class EquipRelationStar : EquipRelationBase {
    public override EquipRelationItem InitData(bool bIsNextProp)
    {
        GetUserCardData(bIsNextProp);

        if (mItem.bIsNull)
            return mItem;
        
        int count = 0;
        GetStar(ref count, bIsNextProp);

        if (currentEquipChain == null)
        {
            mItem.bIsNull = true;
            return mItem;
        }


        mItem.Props = new string[4];

        int starCount = 0;
        foreach (UserEquipData data in AllEquipsInCard)
        {
            if (currentEquipChain.attribute <= data.star)
                starCount++;

        }

        equipRelationLevelDesc = MLString.EquipRelationStar;
        SetAllProps(bIsNextProp, starCount, count);
        return mItem;
    }
}
