// Stand-in for Unity's UnityEngine.TextAsset.
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Holds the bytes it is given; text decodes them as UTF-8 on every read.
	/// </summary>
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset(byte[] bytes) { m_bytes = bytes; }

		public byte[] bytes => m_bytes;
		public string text => Encoding.UTF8.GetString(m_bytes);
	}
}
