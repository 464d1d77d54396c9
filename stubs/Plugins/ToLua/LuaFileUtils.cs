// Stand-in for ToLua's LuaFileUtils: where `require` reads Lua files from (LuaResLoader replaces it).
using System.IO;

namespace LuaInterface
{
	public class LuaFileUtils
	{
		protected static LuaFileUtils instance;

		public static LuaFileUtils Instance
		{
			get { return instance ?? (instance = new LuaFileUtils()); }
			protected set { instance = value; }
		}

		public virtual byte[] ReadFile(string fileName)
		{
			if (!fileName.EndsWith(".lua"))
				fileName += ".lua";
			return File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
		}
	}
}
