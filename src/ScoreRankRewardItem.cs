/// <summary>
/// One reward tier row of the score ring's weekly ranking rewards; it shows a tier as the world
/// boss reward rows do.
/// </summary>
public class ScoreRankRewardItem : WorldBossRewardItem
{
}
