// Stand-in for Unity's UnityEngine.RequireComponent: AddComponent adds the required components first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponentAttribute : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;

		public RequireComponentAttribute(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
