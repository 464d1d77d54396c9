/// <summary>
/// One reward of an event (operation): which event, which reward of it, and its claim state.
/// </summary>
public class RewardData
{
	public int idx;
	public int huodongId;
	public Card2pb.RewardInfo info;

	public RewardData(int idx, int huodongId, Card2pb.RewardInfo info)
	{
		this.idx = idx;
		this.huodongId = huodongId;
		this.info = info;
	}

	public ReceiveStatus receive
	{
		get { return (ReceiveStatus)info.status; }
	}
}
