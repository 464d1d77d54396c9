/// <summary>
/// One entry of the mine battle history (GetBattleEventResponse.battle_event): who fought the
/// player (user id and name), whether the player won, and when.
/// </summary>
[ProtoBuf.ProtoContract]
public class BattleEvent
{
    [ProtoBuf.ProtoMember(1)]
    public long user_id;
    [ProtoBuf.ProtoMember(2)]
    public string nickname;
    [ProtoBuf.ProtoMember(3)]
    public int result;
    [ProtoBuf.ProtoMember(4)]
    public long time;
}
