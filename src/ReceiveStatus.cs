/// <summary>
/// State of an event reward as the server sends it in RewardInfo.status.
/// </summary>
public enum ReceiveStatus
{
	Received = 0,
	Receivable = 1
}
