/// <summary>
/// Settings for one guide step: its id, group and sequence, arrow type and direction, dialog text
/// and layout, mask type and layout, an auto-destroy value, the target object name and a halo flag.
/// Offsets and scales are kept as separate x and y floats.
/// </summary>
public class GuideData
{
    public int ID;
    public int GroupID;
    public GuideSeqType Seq;
    public string Name;
    public string Note;
    public int Rolllback;
    public bool Sync;

    public IndicatorType IndicatorType;
    public DirectionType IndicatorDirection;
    public float IndicatorOffsetX;
    public float IndicatorOffsetY;

    public string DialogMessage;
    public float DialogOffsetX;
    public float DialogOffsetY;
    public float DialogScaleX;
    public float DialogScaleY;
    public DialogDir DialogDir;
    public int DialogMessageId;

    public MaskType MaskType;
    public float MaskOffsetX;
    public float MaskOffsetY;
    public float MaskScaleX;
    public float MaskScaleY;
    public float AutoDestroy;
    public string TargetObjectName;

    public bool HasHalo = true;

    /// <summary>
    /// Copies every field except DialogMessageId, which is reset to 0 on the copy.
    /// </summary>
    public GuideData Clone()
    {
        GuideData gd = new GuideData();
        gd.IndicatorDirection = this.IndicatorDirection;

        gd.ID = this.ID;
        gd.GroupID = this.GroupID;
        gd.Seq = this.Seq;
        gd.Name = this.Name;
        gd.Note = this.Note;
        gd.Rolllback = this.Rolllback;
        gd.Sync = this.Sync;

        gd.IndicatorType = this.IndicatorType;
        gd.IndicatorOffsetX = this.IndicatorOffsetX;
        gd.IndicatorOffsetY = this.IndicatorOffsetY;

        gd.DialogMessage = this.DialogMessage;
        gd.DialogOffsetX = this.DialogOffsetX;
        gd.DialogOffsetY = this.DialogOffsetY;
        gd.DialogScaleX = this.DialogScaleX;
        gd.DialogDir = this.DialogDir;
        gd.MaskType = this.MaskType;

        gd.DialogScaleY = this.DialogScaleY;
        gd.MaskOffsetX = this.MaskOffsetX;
        gd.MaskOffsetY = this.MaskOffsetY;
        gd.MaskScaleX = this.MaskScaleX;
        gd.MaskScaleY = this.MaskScaleY;

        gd.AutoDestroy = this.AutoDestroy;
        gd.TargetObjectName = this.TargetObjectName;
        gd.HasHalo = this.HasHalo;

        gd.DialogMessageId = 0;
        return gd;
    }
}
