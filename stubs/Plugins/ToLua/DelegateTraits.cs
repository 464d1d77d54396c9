// Stand-in for ToLua's DelegateTraits<T>: the creator that wraps a Lua function as a T.
// The creator is DelegateFactory.DelegateCreate (func, self, flag) of the game's own code.
using System;

namespace LuaInterface
{
	public static class DelegateTraits<T>
	{
		static Delegate create;

		public static void Init(Delegate creator)
		{
			create = creator;
		}

		public static T Create(LuaFunction func, LuaTable self = null)
		{
			return (T)create.DynamicInvoke(func, self, self != null);
		}
	}
}
