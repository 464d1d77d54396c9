/// <summary>
/// Requests of the guild star map.
/// </summary>
public enum RLStarOperationType
{
	RQS_EnterScene = 1
}
