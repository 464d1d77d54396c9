/// <summary>
/// An object featured (picked up) in a draw list (DrawList.pickup_objects): its id and its kind.
/// </summary>
[ProtoBuf.ProtoContract]
public class PickupObjects
{
    [ProtoBuf.ProtoMember(1)]
    public int id;
    [ProtoBuf.ProtoMember(2)]
    public int type;
}
