// Stand-in for ToLua's LuaFunction: a Lua function called from C# (BeginPCall, pushes, PCall,
// reading results in order, EndPCall), run on the state's main thread with a traceback handler.
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
	public class LuaFunction : LuaBaseRef
	{
		struct Frame
		{
			public int top, args, result;
		}

		readonly Stack<Frame> frames = new Stack<Frame>();
		Frame frame;

		Lua L
		{
			get { return luaState.L; }
		}

		public void BeginPCall()
		{
			frames.Push(frame);
			frame = new Frame { top = L.GetTop() };
			L.GetGlobal("debug");
			L.GetField(-1, "traceback");
			L.Remove(-2);
			PushRef(L);
		}

		public void Push(object o)
		{
			ToLua.PushVar(L, o);
			frame.args++;
		}

		public void PushObject(object o)
		{
			luaState.PushObject(L, o);
			frame.args++;
		}

		public void PushSealed<T>(T o)
		{
			PushObject(o);
		}

		public void PCall()
		{
			if (L.PCall(frame.args, -1, frame.top + 1) != LuaStatus.OK)
			{
				string error = ToLua.ToStr(L, -1);
				EndPCall();
				throw new LuaException(error);
			}
			frame.result = frame.top + 2;
		}

		public void EndPCall()
		{
			if (frames.Count == 0)
				return;
			L.SetTop(frame.top);
			frame = frames.Pop();
		}

		public void Call()
		{
			BeginPCall();
			PCall();
			EndPCall();
		}

		public object[] LazyCall(params object[] args)
		{
			BeginPCall();
			if (args != null)
				foreach (object arg in args)
					Push(arg);
			PCall();
			int count = L.GetTop() - frame.top - 1;
			object[] results = null;
			if (count > 0)
			{
				results = new object[count];
				for (int i = 0; i < count; i++)
					results[i] = ToLua.ToVarObject(L, frame.result + i);
			}
			EndPCall();
			return results;
		}

		public bool CheckBoolean()
		{
			int pos = NextResult();
			if (L.Type(pos) != LuaType.Boolean)
				throw ToLua.ResultError(L, pos, "boolean");
			return L.ToBoolean(pos);
		}

		public double CheckNumber()
		{
			int pos = NextResult();
			double? n = L.ToNumberX(pos);
			if (n == null)
				throw ToLua.ResultError(L, pos, "number");
			return n.Value;
		}

		public LuaFunction CheckLuaFunction()
		{
			int pos = NextResult();
			LuaType type = L.Type(pos);
			if (type == LuaType.Nil || type == LuaType.None)
				return null;
			if (type != LuaType.Function)
				throw ToLua.ResultError(L, pos, "function");
			return (LuaFunction)ToLua.ToVarObject(L, pos);
		}

		int NextResult()
		{
			return frame.result++;
		}
	}
}
