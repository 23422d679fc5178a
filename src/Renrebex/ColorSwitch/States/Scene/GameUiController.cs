using Code.GameLogic.UI;
using Renrebex.ColorSwitch.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The UI over the board while a level is played: the top panel, the bottom panel with the bucket
    /// and the power-ups, the piece under the finger and the good-chance popup.
    /// </summary>
    public class GameUiController : MonoBehaviour
    {
        public static GameUiController Instance { get; private set; }

        public TopPanelController TopPanelController;

        public HoverBlockController HoverBlockController;

        public BottomPanelController BottomPanelController;

        public GoodChancePopupController GoodChancePopupController;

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
