// Stand-in for Unity's UnityEngine.Gizmos: editor drawing; nothing is drawn.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling = true) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
