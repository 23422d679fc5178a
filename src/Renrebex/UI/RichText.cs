using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// A text that may hold markup (colours, sizes) within it.
    /// </summary>
    public class RichText : Text {
    }
}
