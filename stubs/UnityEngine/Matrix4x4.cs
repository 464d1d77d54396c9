// Stand-in for Unity's UnityEngine.Matrix4x4 (read only here: a default matrix is the identity).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float this[int row, int column] => row == column ? 1f : 0f;
	}
}
