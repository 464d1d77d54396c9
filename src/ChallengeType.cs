/// <summary>
/// Challenge kinds with gaps: Main 0 to Test 2, Passing 6, Relay 8 to Ysera 11, LawChaosBattle 13.
/// </summary>
public enum ChallengeType
{
    Main = 0,
    Branch,
    Test,
    Passing = 6,
    Relay = 8,
    HardModel,
    VeryHardModel,
    Ysera,
    LawChaosBattle = 13
}
