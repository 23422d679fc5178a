using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// The game's UI input: its touch mapper hears the finger on the screen.
    /// </summary>
    public class UiManager : MonoBehaviour {
        public TouchUiMapper TouchUiMapper;
    }
}
