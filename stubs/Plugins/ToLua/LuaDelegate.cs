// Stand-in for ToLua's LuaDelegate: the target object of a C# delegate that calls a Lua function.
using System.Reflection;

namespace LuaInterface
{
	public class LuaDelegate
	{
		public LuaFunction func;
		public LuaTable self;
		public MethodInfo method;

		public LuaDelegate(LuaFunction func)
		{
			this.func = func;
		}

		public LuaDelegate(LuaFunction func, LuaTable self)
		{
			this.func = func;
			this.self = self;
		}
	}
}
