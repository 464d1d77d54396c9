/// <summary>
/// Two dialog sides: Left is 0, the default, Right is 1.
/// </summary>
public enum DialogDir
{
    Left,
    Right
}
