// Stand-in for ToLua's MonoPInvokeCallbackAttribute (marks functions handed to native Lua).
using System;

namespace LuaInterface
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}
}
