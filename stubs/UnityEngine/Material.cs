// Stand-in for the Unity engine's Material: a shader and the named properties set on it (colours,
// textures, floats, vectors), read back as set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			m_Props = new Dictionary<string, object>(source.m_Props);
		}

		internal override Object CloneAsset()
		{
			Material copy = (Material)base.CloneAsset();
			copy.m_Props = new Dictionary<string, object>(m_Props);
			return copy;
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public bool HasProperty(string name) { return m_Props.ContainsKey(name); }

		public void SetColor(string name, Color value) { m_Props[name] = value; }
		public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : Color.clear); }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetInt(string name, int value) { m_Props[name] = (float)value; }
		public int GetInt(string name) { return (int)Get(name, 0f); }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST_Offset"] = value; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_ST_Offset", Vector2.zero); }
		public void SetTextureScale(string name, Vector2 value) { m_Props[name + "_ST_Scale"] = value; }
		public Vector2 GetTextureScale(string name) { return Get(name + "_ST_Scale", Vector2.one); }
		public void SetMatrix(string name, Matrix4x4 value) { m_Props[name] = value; }
		public Matrix4x4 GetMatrix(string name) { return Get(name, Matrix4x4.identity); }
	}
}
