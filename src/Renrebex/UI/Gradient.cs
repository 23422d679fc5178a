using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// A vertical colour gradient over a UI graphic: vertex1 at the top, vertex2 at the bottom.
    /// </summary>
    public class Gradient : MonoBehaviour {
        public Color vertex1 = Color.white;
        public Color vertex2 = Color.white;
    }
}
