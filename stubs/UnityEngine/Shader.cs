// Stand-in for Unity's UnityEngine.Shader: a name only.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}
}
