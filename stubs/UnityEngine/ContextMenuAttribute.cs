// Stand-in for Unity's UnityEngine.ContextMenuAttribute.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The item name is dropped here, unlike Unity, which keeps it in menuItem.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute(string itemName) { }
	}
}
