// Stand-in for Unity's UnityEngine.Texture2D: keeps its size and the image bytes it is given.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		byte[] m_data;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			m_data = data;
			return data != null && data.Length > 0;
		}
	}
}
