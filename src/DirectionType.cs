/// <summary>
/// Four directions: Up 0, Down 1, Right 2, Left 3.
/// </summary>
public enum DirectionType
{
    Up,
    Down,
    Right,
    Left
}
