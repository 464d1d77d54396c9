using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// What the two protocol serializers share: each serves the [ProtoContract] types inside namespace
/// Card2pb or those outside it, and throws before reading or writing any other type.
/// </summary>
public abstract class Card2Serializer
{
	private readonly bool mCard2pb;
	private readonly string mNotDefined;

	protected Card2Serializer(bool card2pb, string notDefined)
	{
		mCard2pb = card2pb;
		mNotDefined = notDefined;
	}

	public bool IsDefined(Type type)
	{
		return type != null && (type.Namespace == "Card2pb") == mCard2pb && Attribute.IsDefined(type, typeof(ProtoContractAttribute), false);
	}

	public void Serialize(Stream dest, object value)
	{
		if (!IsDefined(value.GetType()))
		{
			throw new ArgumentException(mNotDefined + value.GetType());
		}
		RuntimeTypeModel.Default.Serialize(dest, value);
	}

	/// <summary>
	/// Reads a type this serializer defines from source (merging into value when given).
	/// </summary>
	public object Deserialize(Stream source, object value, Type type)
	{
		if (!IsDefined(type))
		{
			throw new ArgumentException(mNotDefined + type);
		}
		return RuntimeTypeModel.Default.Deserialize(source, value, type);
	}
}
