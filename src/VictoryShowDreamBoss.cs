/// <summary>
/// Win screen of a boss dream stage: the stage clear with its rewards and hero experience, shown
/// as for a story stage; leaving returns to the boss dream.
/// </summary>
public class VictoryShowDreamBoss : VictoryShowPvE
{
}
