// Stand-in for Unity's UnityEngine.AddComponentMenuAttribute.
using System;

namespace UnityEngine
{
	public sealed class AddComponentMenuAttribute : Attribute
	{
		/// <summary>
		/// The menu name is dropped here, whereas Unity's attribute keeps it in componentMenu.
		/// </summary>
		public AddComponentMenuAttribute(string menuName) { }
	}
}
