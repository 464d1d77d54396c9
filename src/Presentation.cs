/// <summary>
/// One line of the guild's charge record (PresentationResponse.arr): who (name) got what (reward);
/// type 0, 1 or 2 picks the wording.
/// </summary>
[ProtoBuf.ProtoContract]
public class Presentation
{
    [ProtoBuf.ProtoMember(1)]
    public string name;
    [ProtoBuf.ProtoMember(2)]
    public string reward;
    [ProtoBuf.ProtoMember(3)]
    public int type;
}
