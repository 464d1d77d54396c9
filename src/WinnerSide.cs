/// <summary>
/// Named outcomes of BattleManager.winner for callers outside the manager; None is "no result yet".
/// </summary>
public static class WinnerSide
{
    public const BattleManager.Winner None = BattleManager.Winner.NoResult;
}
