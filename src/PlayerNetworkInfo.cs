/// <summary>
/// Network state of a fighter in real-time battle.
/// </summary>
public class PlayerNetworkInfo
{
}
