// Stand-in for Unity's UnityEngine.Material: keeps its shader, colour and textures.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

		public Shader shader;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;
		public int renderQueue = -1;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			shader = source.shader;
			m_textures = new Dictionary<string, Texture>(source.m_textures);
			m_colors = new Dictionary<string, Color>(source.m_colors);
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			renderQueue = source.renderQueue;
		}

		Material() { }

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { m_textures["_MainTex"] = value; }
		}

		public Color color
		{
			get { return m_colors.TryGetValue("_Color", out Color c) ? c : Color.white; }
			set { m_colors["_Color"] = value; }
		}

		public Texture GetTexture(string propertyName) => m_textures.TryGetValue(propertyName, out Texture t) ? t : null;
		public void SetTexture(string propertyName, Texture texture) => m_textures[propertyName] = texture;
		public void SetColor(string propertyName, Color c) => m_colors[propertyName] = c;
		public void SetVector(string propertyName, Vector4 v) => m_colors[propertyName] = v;
		/// <summary>
		/// Only properties that were set count here, unlike Unity, which also reports every
		/// property the shader declares.
		/// </summary>
		public bool HasProperty(string propertyName) => m_textures.ContainsKey(propertyName) || m_colors.ContainsKey(propertyName);

		internal override Object CloneAsset() => new Material(this) { name = name };
	}
}
