// Stand-in for Unity's UnityEngine.HideInInspectorAttribute.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspectorAttribute : Attribute
	{
	}
}
