using LuaInterface;

/// <summary>
/// The file loader Lua's require uses (as ToLua generates it). Creating one makes it the current
/// loader; it reads a module from where ScriptManager reads its scripts: Lua/&lt;name&gt;.lua among
/// the downloaded files, else in StreamingAssets.
/// </summary>
public class LuaResLoader : LuaFileUtils
{
	public LuaResLoader()
	{
		instance = this;
	}

	public override byte[] ReadFile(string fileName)
	{
		if (ScriptManager.share != null)
		{
			return ScriptManager.share.Loader(fileName);
		}
		return base.ReadFile(fileName);
	}
}
