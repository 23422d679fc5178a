using UnityEngine;

namespace Renrebex.Graphics {
    /// <summary>
    /// Lets a moving block's vertices trail behind it like a spring; Blend is how far.
    /// </summary>
    public class VertexSpring : MonoBehaviour {
        public float Blend;
    }
}
