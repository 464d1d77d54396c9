/// <summary>
/// Enhance state of the equipment-part screens (Inst): the equipment being strengthened, whose
/// request the backpack sends again when it reopens.
/// </summary>
public class EnhanceState
{
    private static EnhanceState mInst;

    public int equipmentID;

    public static EnhanceState Inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = new EnhanceState();
            }
            return mInst;
        }
    }
}
