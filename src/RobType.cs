/// <summary>
/// One robbing option of the guild star map; fight_point_rate is in units of 100 percent.
/// </summary>
[ProtoBuf.ProtoContract]
public class RobType
{
	[ProtoBuf.ProtoMember(1)]
	public int fight_point_rate;
}
