using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Serializer of the contracts outside namespace Card2pb (GameProto messages, game-info tables and
/// the other [ProtoContract] types of the game).
/// </summary>
public sealed class Card2Serializer_2
{
	public bool IsDefined(Type type)
	{
		return type != null && type.Namespace != "Card2pb" && Attribute.IsDefined(type, typeof(ProtoContractAttribute), false);
	}

	public void Serialize(Stream dest, object value)
	{
		if (!IsDefined(value.GetType()))
		{
			throw new ArgumentException("not a protocol contract: " + value.GetType());
		}
		RuntimeTypeModel.Default.Serialize(dest, value);
	}

	public object Deserialize(Stream source, object value, Type type)
	{
		if (!IsDefined(type))
		{
			throw new ArgumentException("not a protocol contract: " + type);
		}
		return RuntimeTypeModel.Default.Deserialize(source, value, type);
	}
}
