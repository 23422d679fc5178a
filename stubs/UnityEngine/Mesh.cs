// Engine stand-in: a mesh's data, and the editor's gizmos (which draw nothing here).
using System.Collections.Generic;

namespace UnityEngine {
	public class Mesh : Object {
		public List<Vector3> vertices = new List<Vector3> ();
		public List<Vector3> normals = new List<Vector3> ();
		public List<int> triangles = new List<int> ();
		public List<Color> colors = new List<Color> ();
		public Vector2[] uv = new Vector2[0];

		public void SetVertices (List<Vector3> inVertices) {
			vertices = new List<Vector3> (inVertices);
		}

		public void SetNormals (List<Vector3> inNormals) {
			normals = new List<Vector3> (inNormals);
		}

		public void SetTriangles (List<int> inTriangles, int submesh) {
			triangles = new List<int> (inTriangles);
		}

		public void SetColors (List<Color> inColors) {
			colors = new List<Color> (inColors);
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius) {
		}

		public static void DrawWireMesh (Mesh mesh, Vector3 position, Quaternion rotation, Vector3 scale) {
		}
	}
}
