/// <summary>
/// Serializer of the Card2pb protocol classes ([ProtoContract] types of namespace Card2pb);
/// Card2Serializer_2 serializes every other contract.
/// </summary>
public sealed class Card2Serializer_1 : Card2Serializer
{
	public Card2Serializer_1() : base(true, "not a Card2pb contract: ")
	{
	}
}
