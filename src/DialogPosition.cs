/// <summary>
/// Dialog sides Left 0 and Right 1; Max equals 2, the count before it.
/// </summary>
public enum DialogPosition
{
    Left,
    Right,
    Max
}
