// Stand-in for Unity's UnityEngine.Rect.
namespace UnityEngine
{
	/// <summary>
	/// Four public floats only, without Unity's derived members such as center or xMax.
	/// </summary>
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
