/// <summary>
/// Multiplier of guild academy donations.
/// </summary>
[ProtoBuf.ProtoContract]
public class Institutedouble
{
	[ProtoBuf.ProtoMember(1)]
	public int @double;
	[ProtoBuf.ProtoMember(2)]
	public int num;
	[ProtoBuf.ProtoMember(3)]
	public string type;
}
