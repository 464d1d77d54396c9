// Stand-in for Unity's UnityEngine.Touch.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}
}
