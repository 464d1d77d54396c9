// Stand-in for Unity's UnityEngine.SerializeFieldAttribute.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeFieldAttribute : Attribute
	{
	}
}
