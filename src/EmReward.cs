/// <summary>
/// Whether the law/chaos battle reward was taken.
/// </summary>
public enum EmReward
{
	UnReward = 0,
	Reward = 1
}
