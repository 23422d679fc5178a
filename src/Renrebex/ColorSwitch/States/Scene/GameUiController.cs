using Renrebex.ColorSwitch.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The UI over the board while a level is played: the top panel and the piece under the finger.
    /// </summary>
    public class GameUiController : MonoBehaviour
    {
        public static GameUiController Instance { get; private set; }

        public TopPanelController TopPanelController;

        public HoverBlockController HoverBlockController;

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
