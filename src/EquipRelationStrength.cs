/*
 * Builds the strengthen-relation item. It counts equipped items whose strengthen level is at or
 * above the tier's attribute, so attribute 10 with levels 8, 10 and 12 gives 2. SetAllProps then
 * formats that count together with GetStrength's count.
 */
using UnityEngine;
using Card2pb;

public class EquipRelationStrength : EquipRelationBase {
    public override EquipRelationItem InitData(bool bIsNextProp)
    {
        GetUserCardData(bIsNextProp);

        if (mItem.bIsNull)
            return mItem;
        
        int count = 0;
        GetStrength(ref count, bIsNextProp);

        if (currentEquipChain == null)
        {
            mItem.bIsNull = true;
            return mItem;
        }


        mItem.Props = new string[4];

        int strengthenCounted = 0;
        foreach (UserEquipData data in AllEquipsInCard)
        {
            if (currentEquipChain.attribute <= data.strengthen)
                strengthenCounted++;

        }

        equipRelationLevelDesc = MLString.EquipRelationStrengthen;        
        SetAllProps(bIsNextProp, strengthenCounted, count);
        
        return mItem;
    }
}
