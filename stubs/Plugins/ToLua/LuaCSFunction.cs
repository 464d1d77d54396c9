// Stand-in for ToLua's LuaCSFunction: a C# function Lua can call (stack in, result count out).
using System;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);
}
