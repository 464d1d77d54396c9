// Stand-in for Unity's UnityEngine.Matrix4x4.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		float[] m_values;

		public float this[int row, int column]
		{
			get { return m_values == null ? (row == column ? 1f : 0f) : m_values[row + column * 4]; }
			set
			{
				if (m_values == null) m_values = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
				m_values[row + column * 4] = value;
			}
		}
	}
}
