// Stand-in for ToLua's LuaBaseRef: a Lua value held from C# through a registry reference.
using System;
using KeraLua;

namespace LuaInterface
{
	public abstract class LuaBaseRef : IDisposable
	{
		public int reference = -1;
		protected LuaState luaState;
		internal IntPtr pointer;

		internal void Attach(LuaState state, Lua lua, int index)
		{
			luaState = state;
			lua.PushCopy(index);
			pointer = lua.ToPointer(-1);
			reference = lua.Ref(LuaRegistry.Index);
		}

		public LuaState GetLuaState()
		{
			return luaState;
		}

		internal void PushRef(Lua lua)
		{
			lua.RawGetInteger(LuaRegistry.Index, reference);
		}

		/// <summary>
		/// This frees the registry slot at once, while ToLua's counts references and frees the slot
		/// at zero.
		/// </summary>
		public virtual void Dispose()
		{
			if (reference > 0 && luaState != null && luaState.L != null)
				luaState.L.Unref(LuaRegistry.Index, reference);
			reference = -1;
		}
	}
}
