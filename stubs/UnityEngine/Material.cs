// Stand-in for the Unity engine's Material: a shader and the named properties set on it (colours,
// textures, floats, vectors), read back as set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Shader shader { get; set; }

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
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

		public void SetColor(string name, Color value) { m_Props[name] = value; }
		/// <summary>
		/// An unset name gives white for _Color and clear for any other, whatever defaults the
		/// shader declares, while a Unity material starts from its shader's property defaults.
		/// </summary>
		public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : Color.clear); }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST_Offset"] = value; }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
	}
}
