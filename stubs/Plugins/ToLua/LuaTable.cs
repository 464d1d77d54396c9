// Stand-in for ToLua's LuaTable: a Lua table held from C#.
namespace LuaInterface
{
	public class LuaTable : LuaBaseRef
	{
	}
}
