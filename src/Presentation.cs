/// <summary>
/// One line of the guild's charge record (PresentationResponse.arr): who (name) got what (reward);
/// type 0, 1 or 2 picks the wording. The god of wealth's list (Operations/getGodList) uses the same
/// line: ewReward is the extra a VIP got besides reward (0: none).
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
    [ProtoBuf.ProtoMember(4)]
    public int ewReward;
}
