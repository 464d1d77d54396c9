using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Serializer of the Card2pb protocol classes ([ProtoContract] types of namespace Card2pb);
/// Card2Serializer_2 serializes every other contract.
/// </summary>
public sealed class Card2Serializer_1
{
	public bool IsDefined(Type type)
	{
		return type != null && type.Namespace == "Card2pb" && Attribute.IsDefined(type, typeof(ProtoContractAttribute), false);
	}

	public void Serialize(Stream dest, object value)
	{
		if (!IsDefined(value.GetType()))
		{
			throw new ArgumentException("not a Card2pb contract: " + value.GetType());
		}
		RuntimeTypeModel.Default.Serialize(dest, value);
	}

	/// <summary>
	/// Reads a type this serializer defines from source (merging into value when given); other
	/// types throw before anything is read.
	/// </summary>
	public object Deserialize(Stream source, object value, Type type)
	{
		if (!IsDefined(type))
		{
			throw new ArgumentException("not a Card2pb contract: " + type);
		}
		return RuntimeTypeModel.Default.Deserialize(source, value, type);
	}
}
