using Card2pb;

/// <summary>
/// A hero transfer: its type, both heroes and the skill given back.
/// </summary>
public class HeroTransferData
{
	public int transfertype;
	public UserCardData cur_ucd;
	public UserCardData target_ucd;
	public RandReward reward_skill;
}
