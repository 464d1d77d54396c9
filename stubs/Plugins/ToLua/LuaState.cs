// Stand-in for ToLua's LuaState over KeraLua (a real Lua 5.4): runs chunks, finds functions and
// registers C# classes (BeginModule/BeginClass/RegFunction/RegVar) for the *Wrap files.
// Every C# function is called through a small Lua closure: the C# side returns (true, results...)
// or (false, message) and the closure raises the Lua error, so errors never longjmp over C#.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaNative = KeraLua.LuaFunction;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		const string Runtime = @"
local rt = {}
local error, rawget, rawset, setmetatable, tostring, select, table, package = error, rawget, rawset, setmetatable, tostring, select, table, package
local function check(ok, ...)
	if ok then return ... end
	error((...), 2)
end
function rt.wrap(cf)
	return function(...) return check(cf(...)) end
end
function rt.class(cls, getters, setters, meta, base)
	meta.__index = function(obj, k)
		local g = getters[k]
		if g then return g(obj) end
		local v = rawget(cls, k)
		if v ~= nil or not base then return v end
		return base.__index(obj, k)
	end
	meta.__newindex = function(obj, k, v)
		local s = setters[k]
		if s then return s(obj, v) end
		if base then return base.__newindex(obj, k, v) end
		error('field or property ' .. tostring(k) .. ' does not exist', 2)
	end
	setmetatable(cls, {
		__index = function(t, k)
			local g = getters[k]
			if g then return g(t) end
		end,
		__newindex = function(t, k, v)
			local s = setters[k]
			if s then s(t, v) else rawset(t, k, v) end
		end,
	})
end
function rt.init(log, load)
	print = function(...)
		local t = {}
		for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
		log(table.concat(t, '\t'))
	end
	table.insert(package.searchers, 2, function(name)
		local chunk, err = load(name)
		if chunk then return chunk, name end
		if err then error(err, 0) end
		return (""\n\tno file '"" .. name .. ""' in LuaFileUtils"")
	end)
end
return rt
";
		static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
		static readonly Dictionary<LuaCSFunction, LuaNative> natives = new Dictionary<LuaCSFunction, LuaNative>();
		static readonly LuaNative gcNative = Collect;

		internal Lua L;
		readonly List<object> objects = new List<object>();
		readonly Stack<int> freeIds = new Stack<int>();
		readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(new ObjectComparer());
		readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
		readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
		readonly Dictionary<ValueTuple<IntPtr, IntPtr>, LuaDelegate> delegates = new Dictionary<ValueTuple<IntPtr, IntPtr>, LuaDelegate>();
		readonly List<LuaBaseRef> disposeQueue = new List<LuaBaseRef>();
		readonly Stack<int> modules = new Stack<int>();
		int rtRef, cacheRef, defaultMetaRef;
		int clsTop, clsIdx;
		Type clsType, clsBase;

		public LuaState()
		{
			L = new Lua();
			L.Encoding = Encoding.UTF8;
			states[L.Handle] = this;
			L.OpenLibs();
			L.LoadString(Runtime, "tolua");
			L.Call(0, 1);
			rtRef = L.Ref(LuaRegistry.Index);
			PushRuntime("init");
			PushFunction(Log);
			PushFunction(LoadModule);
			L.Call(2, 0);

			L.NewTable();
			L.NewTable();
			L.PushString("v");
			L.SetField(-2, "__mode");
			L.SetMetaTable(-2);
			cacheRef = L.Ref(LuaRegistry.Index);

			NewMeta();
			defaultMetaRef = L.Ref(LuaRegistry.Index);
		}

		/// <summary>
		/// ToLua's Start also opens its base Lua libraries, but here Start only warns about and
		/// resets a non-empty stack.
		/// </summary>
		public void Start()
		{
			CheckTop();
		}

		internal static LuaState Get(IntPtr L)
		{
			LuaState state;
			if (states.TryGetValue(L, out state))
				return state;
			return states[Lua.FromIntPtr(L).MainThread.Handle];
		}

		public void DoString(string chunk, string chunkName = "LuaState.cs")
		{
			int top = L.GetTop();
			L.GetGlobal("debug");
			L.GetField(-1, "traceback");
			L.Remove(-2);
			if (L.LoadBuffer(Encoding.UTF8.GetBytes(chunk), "@" + chunkName) != LuaStatus.OK || L.PCall(0, 0, top + 1) != LuaStatus.OK)
			{
				string error = ToLua.ToStr(L, -1);
				L.SetTop(top);
				throw new LuaException(error);
			}
			L.SetTop(top);
		}

		public LuaFunction GetFunction(string name, bool beLogMiss = true)
		{
			int top = L.GetTop();
			string[] path = name.Split('.');
			L.PushGlobalTable();
			foreach (string key in path)
			{
				if (L.Type(-1) != LuaType.Table)
					break;
				L.GetField(-1, key);
				L.Remove(-2);
			}
			// Each call makes a new LuaFunction with its own registry slot, whereas ToLua caches
			// one function per name.
			LuaFunction func = null;
			if (L.Type(-1) == LuaType.Function)
				func = (LuaFunction)ToLua.ToVarObject(L, -1);
			else if (beLogMiss)
				UnityEngine.Debug.LogWarning("Lua function " + name + " not exists");
			L.SetTop(top);
			return func;
		}

		public void CheckTop()
		{
			int n = L.GetTop();
			if (n != 0)
			{
				UnityEngine.Debug.LogWarning("Lua stack top is " + n);
				L.SetTop(0);
			}
		}

		public void Collect()
		{
			foreach (LuaBaseRef r in disposeQueue)
				r.Dispose();
			disposeQueue.Clear();
			L.GarbageCollector(LuaGC.Collect, 0);
		}

		public void DelayDispose(LuaBaseRef br)
		{
			if (br != null)
				disposeQueue.Add(br);
		}

		public void Dispose()
		{
			if (L == null)
				return;
			IntPtr handle = L.Handle;
			L.Close();
			states.Remove(handle);
			L = null;
			objects.Clear();
			objectIds.Clear();
		}

		public LuaDelegate GetLuaDelegate(LuaFunction func)
		{
			return GetLuaDelegate(func, null);
		}

		public LuaDelegate GetLuaDelegate(LuaFunction func, LuaTable self)
		{
			LuaDelegate target;
			delegates.TryGetValue(DelegateKey(func, self), out target);
			return target;
		}

		public void AddLuaDelegate(LuaDelegate target, LuaFunction func)
		{
			AddLuaDelegate(target, func, null);
		}

		public void AddLuaDelegate(LuaDelegate target, LuaFunction func, LuaTable self)
		{
			delegates[DelegateKey(func, self)] = target;
		}

		static ValueTuple<IntPtr, IntPtr> DelegateKey(LuaFunction func, LuaTable self)
		{
			return ValueTuple.Create(func.pointer, self == null ? IntPtr.Zero : self.pointer);
		}

		// Registration of modules, classes and enums: the tables being filled sit on the stack.

		public void BeginModule(string name)
		{
			if (name == null)
				L.PushGlobalTable();
			else
				PushSubTable(CurrentModule(), name);
			modules.Push(L.GetTop());
		}

		public void EndModule()
		{
			L.SetTop(modules.Pop() - 1);
		}

		public void BeginClass(Type t, Type baseType, string name = null)
		{
			clsTop = L.GetTop();
			PushSubTable(CurrentModule(), name ?? t.Name);
			clsIdx = L.GetTop();
			clsType = t;
			clsBase = baseType;
			L.NewTable();
			L.NewTable();
			NewMeta();
			L.PushString(LuaMisc.GetTypeName(t));
			L.SetField(-2, "__name");
		}

		public void EndClass()
		{
			PushRuntime("class");
			for (int i = 0; i < 4; i++)
				L.PushCopy(clsIdx + i);
			int baseRef;
			if (clsBase != null && metaRefs.TryGetValue(clsBase, out baseRef))
				L.RawGetInteger(LuaRegistry.Index, baseRef);
			else
				L.PushNil();
			L.Call(5, 0);
			L.PushCopy(clsIdx + 3);
			metaRefs[clsType] = L.Ref(LuaRegistry.Index);
			metaCache.Clear();
			L.SetTop(clsTop);
			clsType = null;
		}

		public void BeginEnum(Type t)
		{
			BeginClass(t, null);
		}

		public void EndEnum()
		{
			EndClass();
		}

		public void RegFunction(string name, LuaCSFunction func)
		{
			int top = L.GetTop();
			int target = clsType != null ? clsIdx : CurrentModule();
			PushFunction(func);
			if (clsType != null && name.StartsWith("__"))
			{
				L.PushCopy(-1);
				L.SetField(clsIdx + 3, name);
			}
			L.SetField(target, name);
			L.SetTop(top);
		}

		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			if (get != null)
			{
				PushFunction(get);
				L.SetField(clsIdx + 1, name);
			}
			if (set != null)
			{
				PushFunction(set);
				L.SetField(clsIdx + 2, name);
			}
		}

		int CurrentModule()
		{
			if (modules.Count > 0)
				return modules.Peek();
			L.PushGlobalTable();
			return L.GetTop();
		}

		void PushSubTable(int parent, string name)
		{
			if (L.GetField(parent, name) != LuaType.Table)
			{
				L.Pop(1);
				L.NewTable();
				L.PushCopy(-1);
				L.SetField(parent, name);
			}
		}

		void NewMeta()
		{
			L.NewTable();
			L.PushBoolean(true);
			L.SetField(-2, ".tolua");
			L.PushCFunction(gcNative);
			L.SetField(-2, "__gc");
			PushFunction(ToLua.op_ToString);
			L.SetField(-2, "__tostring");
		}

		void PushRuntime(string name)
		{
			L.RawGetInteger(LuaRegistry.Index, rtRef);
			L.GetField(-1, name);
			L.Remove(-2);
		}

		void PushFunction(LuaCSFunction func)
		{
			PushRuntime("wrap");
			L.PushCFunction(Native(func));
			L.Call(1, 1);
		}

		static LuaNative Native(LuaCSFunction func)
		{
			LuaNative native;
			if (!natives.TryGetValue(func, out native))
			{
				native = l => Invoke(func, l);
				natives[func] = native;
			}
			return native;
		}

		static int Invoke(LuaCSFunction func, IntPtr l)
		{
			Lua lua = Lua.FromIntPtr(l);
			try
			{
				int n = func(l);
				for (int missing = n - lua.GetTop(); missing > 0; missing--)
					lua.PushNil();
				lua.PushBoolean(true);
				lua.Insert(-(n + 1));
				return n + 1;
			}
			catch (Exception e)
			{
				lua.PushBoolean(false);
				ToLua.PushString(lua, e is LuaException ? e.Message : e.ToString());
				return 2;
			}
		}

		static int Log(IntPtr l)
		{
			UnityEngine.Debug.Log(ToLua.CheckString(l, 1));
			return 0;
		}

		static int LoadModule(IntPtr l)
		{
			Lua lua = Lua.FromIntPtr(l);
			string name = ToLua.ToStr(lua, 1);
			byte[] bytes = LuaFileUtils.Instance.ReadFile(name.Replace('.', '/'));
			if (bytes == null)
				return 0;
			if (lua.LoadBuffer(bytes, "@" + name) == LuaStatus.OK)
				return 1;
			lua.PushNil();
			lua.Insert(-2);
			return 2;
		}

		// Objects: userdata holding an id into objects, one userdata per live object (weak cache).

		internal void PushObject(Lua lua, object o)
		{
			if (o == null)
			{
				lua.PushNil();
				return;
			}
			int id;
			if (objectIds.TryGetValue(o, out id))
			{
				lua.RawGetInteger(LuaRegistry.Index, cacheRef);
				if (lua.RawGetInteger(-1, id) == LuaType.UserData)
				{
					lua.Remove(-2);
					return;
				}
				lua.Pop(2);
			}
			else
			{
				id = freeIds.Count > 0 ? freeIds.Pop() : objects.Count;
				if (id == objects.Count)
					objects.Add(o);
				else
					objects[id] = o;
				objectIds[o] = id;
			}
			Marshal.WriteInt32(lua.NewUserData(sizeof(int)), id);
			lua.RawGetInteger(LuaRegistry.Index, MetaRef(o.GetType()));
			lua.SetMetaTable(-2);
			lua.RawGetInteger(LuaRegistry.Index, cacheRef);
			lua.PushCopy(-2);
			lua.RawSetInteger(-2, id);
			lua.Pop(1);
		}

		internal object ToObject(Lua lua, int pos)
		{
			if (lua.Type(pos) != LuaType.UserData || !lua.GetMetaTable(pos))
				return null;
			lua.GetField(-1, ".tolua");
			bool ours = lua.ToBoolean(-1);
			lua.Pop(2);
			return ours ? objects[Marshal.ReadInt32(lua.ToUserData(pos))] : null;
		}

		int MetaRef(Type t)
		{
			int r;
			if (metaCache.TryGetValue(t, out r))
				return r;
			r = defaultMetaRef;
			for (Type b = t; b != null; b = b.BaseType)
			{
				if (metaRefs.TryGetValue(b, out r))
					break;
				r = defaultMetaRef;
			}
			metaCache[t] = r;
			return r;
		}

		static int Collect(IntPtr l)
		{
			LuaState state;
			Lua lua = Lua.FromIntPtr(l);
			if (!states.TryGetValue(lua.MainThread.Handle, out state))
				return 0;
			int id = Marshal.ReadInt32(lua.ToUserData(1));
			lua.RawGetInteger(LuaRegistry.Index, state.cacheRef);
			bool replaced = lua.RawGetInteger(-1, id) != LuaType.Nil;
			lua.Pop(2);
			if (!replaced && id < state.objects.Count && state.objects[id] != null)
			{
				state.objectIds.Remove(state.objects[id]);
				state.objects[id] = null;
				state.freeIds.Push(id);
			}
			return 0;
		}

		class ObjectComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y)
			{
				return x.GetType().IsValueType ? x.Equals(y) : ReferenceEquals(x, y);
			}

			public int GetHashCode(object o)
			{
				return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
			}
		}
	}
}
