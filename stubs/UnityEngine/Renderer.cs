// Stand-in for Unity's UnityEngine.Renderer: draws nothing; keeps its materials and settings.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_material;
		bool m_ownMaterial;

		public bool enabled = true;
		public int lightmapIndex = -1;

		// A renderer of a blank prefab stands for one drawn with the prefab's material: a blank one.
		public Material sharedMaterial
		{
			get
			{
				if (m_material == null && gameObject != null && gameObject.m_placeholder)
					m_material = new Material((Shader)null);
				return m_material;
			}
			set { m_material = value; m_ownMaterial = false; }
		}

		// As in Unity, reading material gives this renderer its own copy of the shared one.
		public Material material
		{
			get
			{
				if (!m_ownMaterial && sharedMaterial != null)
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
