// Stand-in for Unity's UnityEngine.Ray.
namespace UnityEngine
{
	/// <summary>
	/// A ray whose constructor and direction setter store the direction normalized.
	/// </summary>
	public struct Ray
	{
		Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			m_direction = direction.normalized;
		}

		public Vector3 origin { get; set; }
		public Vector3 direction
		{
			get { return m_direction; }
			set { m_direction = value.normalized; }
		}
	}
}
