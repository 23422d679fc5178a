// Engine stand-in: a material keeps the values of its shader properties by property id.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		readonly Dictionary<int, object> m_Values = new Dictionary<int, object> ();

		T Get<T> (int id) {
			object value;
			return m_Values.TryGetValue (id, out value) ? (T)value : default(T);
		}

		public Color GetColor (int id) { return Get<Color> (id); }
		public void SetColor (int id, Color value) { m_Values [id] = value; }
		public float GetFloat (int id) { return Get<float> (id); }
		public void SetFloat (int id, float value) { m_Values [id] = value; }
		public Vector4 GetVector (int id) { return Get<Vector4> (id); }
		public void SetVector (int id, Vector4 value) { m_Values [id] = value; }
	}

	public class Renderer : Component {
		Material m_Material;

		public bool enabled { get; set; } = true;

		/// The renderer's own material, made blank on first use.
		public Material material {
			get { return m_Material ?? (m_Material = new Material { name = name }); }
			set { m_Material = value; }
		}

		/// The material the renderer shares with others: here the same as its own.
		public Material sharedMaterial {
			get { return material; }
			set { material = value; }
		}
	}

	public static class Shader {
		static readonly Dictionary<int, float> s_GlobalFloats = new Dictionary<int, float> ();

		public static void SetGlobalFloat (int id, float value) {
			s_GlobalFloats [id] = value;
		}
	}
}
