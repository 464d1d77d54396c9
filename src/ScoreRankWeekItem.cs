/// <summary>
/// One player row of the score ring's weekly ranking; it shows a player as the daily ranking rows
/// do.
/// </summary>
public class ScoreRankWeekItem : ScoreRankDayItem
{
}
