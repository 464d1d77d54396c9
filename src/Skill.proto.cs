/// <summary>
/// A skill reference by id (enemy skills built from a stage's enemy table).
/// </summary>
[ProtoBuf.ProtoContract]
public class Skill
{
	[ProtoBuf.ProtoMember(1)]
	public int id;
}
