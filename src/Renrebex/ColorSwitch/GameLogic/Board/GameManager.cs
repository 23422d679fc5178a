using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// Runs the level in play.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance { get; private set; }

        public PowerUpManager PowerUpManager { get; private set; }

        /// <summary>
        /// Rainbow pieces the power bar gave in this level.
        /// </summary>
        public int PowerBarsUsed { get; private set; }

        private void Awake()
        {
            Instance = this;
            PowerUpManager = new PowerUpManager();
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void AddPowerBarsUsed(int count)
        {
            PowerBarsUsed += count;
        }
    }
}
