/// <summary>
/// Serializer of the contracts outside namespace Card2pb (GameProto messages, game-info tables and
/// the other [ProtoContract] types of the game).
/// </summary>
public sealed class Card2Serializer_2 : Card2Serializer
{
	public Card2Serializer_2() : base(false, "not a protocol contract: ")
	{
	}
}
