/// <summary>
/// The lineup screen of the guild boss and the world boss, which their screens recognise as
/// their current child.
/// </summary>
public class StateUnionBossFormat : StateFormat
{
}
