// Stand-in for ToLua's ToLua class: moving C# values to and from the Lua stack.
// Objects travel as userdata that the state's object table maps back to the C# object.
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
	public static class ToLua
	{
		public static void Push(IntPtr L, object o)
		{
			PushVar(Lua.FromIntPtr(L), o);
		}

		public static void PushObject(IntPtr L, object o)
		{
			LuaState.Get(L).PushObject(Lua.FromIntPtr(L), o);
		}

		public static object ToObject(IntPtr L, int stackPos)
		{
			return LuaState.Get(L).ToObject(Lua.FromIntPtr(L), stackPos);
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int n = Lua.FromIntPtr(L).GetTop();
			if (n != count)
				throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
		}

		public static string CheckString(IntPtr L, int stackPos)
		{
			Lua lua = Lua.FromIntPtr(L);
			LuaType type = lua.Type(stackPos);
			if (type == LuaType.Nil || type == LuaType.None)
				return null;
			if (type != LuaType.String && type != LuaType.Number)
				throw ArgError(L, stackPos, "string");
			return ToStr(lua, stackPos);
		}

		public static object CheckObject<T>(IntPtr L, int stackPos)
		{
			Lua lua = Lua.FromIntPtr(L);
			LuaType type = lua.Type(stackPos);
			if (type == LuaType.Nil || type == LuaType.None)
				return null;
			object o = ToObject(L, stackPos);
			if (!(o is T))
				throw ArgError(L, stackPos, LuaMisc.GetTypeName(typeof(T)));
			return o;
		}

		public static T CheckValue<T>(IntPtr L, int stackPos)
		{
			if (!TypeTraits<T>.Check(L, stackPos))
				throw ArgError(L, stackPos, LuaMisc.GetTypeName(typeof(T)));
			Type t = typeof(T);
			object o = ToVarObject(Lua.FromIntPtr(L), stackPos);
			if (o == null || o is T)
				return (T)o;
			if (o is LuaFunction && typeof(Delegate).IsAssignableFrom(t))
				return DelegateTraits<T>.Create((LuaFunction)o);
			if (o is double)
				o = t == typeof(float) || t == typeof(decimal) ? o : Math.Truncate((double)o);
			if (t.IsEnum)
				return (T)Enum.ToObject(t, Convert.ToInt64(o));
			return (T)Convert.ChangeType(o, Nullable.GetUnderlyingType(t) ?? t);
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int op_ToString(IntPtr L)
		{
			object o = ToObject(L, 1);
			LuaDLL.lua_pushstring(L, o == null ? null : o.ToString());
			return 1;
		}

		internal static void PushVar(Lua lua, object o)
		{
			if (o == null)
			{
				lua.PushNil();
				return;
			}
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Boolean:
					lua.PushBoolean((bool)o);
					return;
				case TypeCode.String:
					PushString(lua, (string)o);
					return;
				case TypeCode.Char:
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				// Signed and small integers become Lua integers, and ulongs plain doubles, while
				// ToLua pushes 64-bit values as its own int64 and uint64 types.
				case TypeCode.Int64:
					if (!o.GetType().IsEnum)
					{
						lua.PushInteger(Convert.ToInt64(o));
						return;
					}
					break;
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					if (!o.GetType().IsEnum)
					{
						lua.PushNumber(Convert.ToDouble(o));
						return;
					}
					break;
			}
			// Unity structs such as Vector3 go out as userdata here, where ToLua builds its
			// value-type tables.
			LuaBaseRef r = o as LuaBaseRef;
			if (r != null)
				r.PushRef(lua);
			else
				LuaState.Get(lua.Handle).PushObject(lua, o);
		}

		internal static object ToVarObject(Lua lua, int pos)
		{
			switch (lua.Type(pos))
			{
				case LuaType.Boolean:
					return lua.ToBoolean(pos);
				case LuaType.Number:
					return lua.ToNumber(pos);
				case LuaType.String:
					return ToStr(lua, pos);
				case LuaType.Table:
					// Every table becomes a LuaTable, whereas ToLua first turns tables it marks as
					// Vector3, Color and similar value types into those structs.
					LuaTable table = new LuaTable();
					table.Attach(LuaState.Get(lua.Handle), lua, pos);
					return table;
				case LuaType.Function:
					LuaFunction func = new LuaFunction();
					func.Attach(LuaState.Get(lua.Handle), lua, pos);
					return func;
				case LuaType.UserData:
					return LuaState.Get(lua.Handle).ToObject(lua, pos);
				default:
					return null;
			}
		}

		internal static void PushString(Lua lua, string s)
		{
			if (s == null)
				lua.PushNil();
			else
				lua.PushBuffer(Encoding.UTF8.GetBytes(s));
		}

		internal static string ToStr(Lua lua, int pos)
		{
			byte[] bytes = lua.ToBuffer(pos, false);
			return bytes == null ? null : Encoding.UTF8.GetString(bytes);
		}

		internal static LuaException ArgError(IntPtr L, int pos, string expected)
		{
			Lua lua = Lua.FromIntPtr(L);
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, lua.TypeName(pos)));
		}

		internal static LuaException ResultError(Lua lua, int pos, string expected)
		{
			return new LuaException(string.Format("expected {0} as result, got {1}", expected, lua.TypeName(pos)));
		}
	}
}
