// Stand-in for Unity's UnityEngine.Renderer: draws nothing; keeps its materials and settings.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_material;
		bool m_ownMaterial;

		public bool enabled = true;
		public int lightmapIndex = -1;

		public Material sharedMaterial
		{
			get { return m_material; }
			set { m_material = value; m_ownMaterial = false; }
		}

		// As in Unity, reading material gives this renderer its own copy of the shared one.
		public Material material
		{
			get
			{
				if (!m_ownMaterial && m_material != null)
				{
					m_material = new Material(m_material);
					m_ownMaterial = true;
				}
				return m_material;
			}
			set { m_material = value; m_ownMaterial = true; }
		}
	}
}
