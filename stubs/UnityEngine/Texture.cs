// Stand-in for Unity's UnityEngine.Texture: no pixels, only what the code sets and reads.
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode;
	}
}
