// Stand-in for ToLua's TypeTraits<T>: the check that a Lua value can stand for a T.
using System;

namespace LuaInterface
{
	public static class TypeTraits<T>
	{
		public static Func<IntPtr, int, bool> Check = (L, pos) => TypeChecker.CheckType(typeof(T), L, pos);

		public static void Init(Func<IntPtr, int, bool> check)
		{
			if (check != null)
				Check = check;
		}
	}
}
