using System.Collections.Generic;

/// <summary>
/// One "updateBattle" packet of a real-time battle: the actions of one frame of one client, each
/// an entry of the unit (user and card) that acts and its encoded action (see BattleNetView).
/// hash is BattleStatus.PVPGenerateHash over the session, the packet index and the entries; the
/// match server relays the packet to every client of the room, the sender included.
/// </summary>
[ProtoBuf.ProtoContract]
public class BattleUpdate : ProtoBuf.IExtensible
{
    [ProtoBuf.ProtoMember(1)]
    public int index;
    [ProtoBuf.ProtoMember(2)]
    public byte[] hash;
    [ProtoBuf.ProtoMember(3)]
    public List<CardUpdate> cards = new List<CardUpdate>();

    [ProtoBuf.ProtoContract]
    public class CardUpdate
    {
        [ProtoBuf.ProtoMember(1)]
        public long user_id;
        [ProtoBuf.ProtoMember(2)]
        public long card_id;
        [ProtoBuf.ProtoMember(3)]
        public byte[] data;
    }

    private ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
