/// <summary>
/// Debug dialog display modes: None 0, AlwaysShow 1, AlwaysHide 2.
/// </summary>
public enum DebugDialogType
{
    None,
    AlwaysShow,
    AlwaysHide
}
