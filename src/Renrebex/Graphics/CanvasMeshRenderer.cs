using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.Graphics {
    /// <summary>
    /// A UI element that draws a mesh, such as a world's path.
    /// </summary>
    public class CanvasMeshRenderer : Graphic {
        public Mesh Mesh { get; private set; }

        public void SetMesh(Mesh mesh) {
            Mesh = mesh;
        }
    }
}
