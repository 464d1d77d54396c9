// Stand-in for ToLua's StackTraits<T>: how a T is pushed onto the Lua stack.
using System;

namespace LuaInterface
{
	public static class StackTraits<T>
	{
		public static Action<IntPtr, T> Push = (L, o) => ToLua.Push(L, o);
	}
}
