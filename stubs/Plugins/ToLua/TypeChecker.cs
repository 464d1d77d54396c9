// Stand-in for ToLua's TypeChecker: can the Lua value at a stack slot stand for a C# type?
using System;
using KeraLua;

namespace LuaInterface
{
	public static class TypeChecker
	{
		public static bool CheckType(Type t, IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			switch (lua.Type(pos))
			{
				case LuaType.None:
				case LuaType.Nil:
					return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
				case LuaType.Number:
					return t == typeof(object) || t.IsEnum || (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr));
				case LuaType.String:
					return t == typeof(string) || t == typeof(object);
				case LuaType.Boolean:
					return t == typeof(bool) || t == typeof(object);
				case LuaType.Function:
					return t == typeof(LuaFunction) || t == typeof(object) || typeof(Delegate).IsAssignableFrom(t);
				case LuaType.Table:
					// Tables match only LuaTable or object, while ToLua also accepts tables for
					// its value types such as Vector3.
					return t == typeof(LuaTable) || t == typeof(object);
				case LuaType.UserData:
					object o = ToLua.ToObject(L, pos);
					return o == null ? !t.IsValueType : t.IsInstanceOfType(o);
				default:
					return t == typeof(object);
			}
		}

		public static bool CheckDelegateType(Type t, IntPtr L, int pos)
		{
			LuaType type = Lua.FromIntPtr(L).Type(pos);
			if (type == LuaType.Nil || type == LuaType.None || type == LuaType.Function)
				return true;
			return type == LuaType.UserData && t.IsInstanceOfType(ToLua.ToObject(L, pos));
		}

		public static bool CheckEnumType(Type t, IntPtr L, int pos)
		{
			LuaType type = Lua.FromIntPtr(L).Type(pos);
			if (type != LuaType.UserData)
				return false;
			object o = ToLua.ToObject(L, pos);
			return o != null && o.GetType() == t;
		}
	}
}
