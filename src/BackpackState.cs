using System.Collections.Generic;

/// <summary>
/// Backpack state of the equipment-part screens: the strengthen requests queued while the part
/// list was closed, sent again when it opens.
/// </summary>
public class BackpackState
{
    private static BackpackState mInst;

    public bool temporaryNewDegreesequipment;
    public List<int> temporaryNewEquipment = new List<int>();
    public bool temporaryNewDegreesgem;
    public List<int> temporaryNewGemequipment = new List<int>();
    public int tempaddormod;

    public static BackpackState Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new BackpackState();
            }
            return mInst;
        }
    }

    public void UpdataPlayerAttribute(object data)
    {
    }

    public void UpdateNewFlag()
    {
    }

    public void ResetUI()
    {
    }

    public void ReLinkUI()
    {
    }
}
