/// <summary>
/// Freeze kinds Dizz 0 through Stone 4; Dizz is the default.
/// </summary>
public enum FreezeType
{
    Dizz,
    Fly,
    Evil,
    Charm,
    Stone
}
