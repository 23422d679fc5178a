using Renrebex.ColorSwitch.States.Scene;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// Runs the level in play.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        [SerializeField]
        private GameObject GameScene;

        [SerializeField]
        private GameUiController UiController;

        public PowerUpManager PowerUpManager { get; private set; }

        public GameUiController GameUiController => UiController;

        /// <summary>
        /// The rules of the level in play.
        /// </summary>
        public CoreBoardLogic BoardLogic { get; private set; }

        /// <summary>
        /// Rainbow pieces the power bar gave in this level.
        /// </summary>
        public int PowerBarsUsed { get; private set; }

        private void Awake()
        {
            Instance = this;
            PowerUpManager = new PowerUpManager();
            ToggleGameScene(false);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Shows the board and its UI, or hides them while no level is played.
        /// </summary>
        public void ToggleGameScene(bool show)
        {
            GameScene.SetActive(show);
            UiController.gameObject.SetActive(show);
        }

        public void AddPowerBarsUsed(int count)
        {
            PowerBarsUsed += count;
        }
    }
}
