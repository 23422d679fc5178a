using System.Collections.Generic;
using Renrebex.Audio;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.UI.Controller.Boosters;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The UI of the states of play, which own no screen of their own: they work the game's panels
    /// over the board, such as its power-up buttons.
    /// </summary>
    public class NoGameSceneStateUiController : StateControllerUiBehaviour
    {
        [SerializeField]
        private AudioEventObject PowerUpUsedAudioEvent;

        private static BottomPanelController BottomPanel
        {
            get { return GameUiController.Instance.BottomPanelController; }
        }

        private static PowerupController[] Powerups
        {
            get { return new[] { BottomPanel.BombPowerUp, BottomPanel.ColorRemoverPowerUp }; }
        }

        /// <summary>
        /// The power-up buttons get their power-ups, shown once these are unlocked.
        /// </summary>
        public void Refresh(List<BoosterData> boosters, int displayLevel)
        {
            foreach (var booster in boosters)
            {
                if (booster.Type == BoosterType.BlockRemover)
                {
                    BottomPanel.BombPowerUp.BoosterData = booster;
                }
                else if (booster.Type == BoosterType.ColorRemover)
                {
                    BottomPanel.ColorRemoverPowerUp.BoosterData = booster;
                }
            }
            var unlockedLevel = Manager<Main>.Instance.LevelManager.GetDisplayCurrentLevel();
            BottomPanel.ShowBombPowerUp(true, unlockedLevel, displayLevel);
            BottomPanel.ShowColorRemoverPowerUp(true, unlockedLevel, displayLevel);
        }

        public void SetPowerupsInteractable(bool interactable)
        {
            foreach (var powerup in Powerups)
            {
                powerup.SetEnabled(interactable);
            }
        }

        public BoosterController GetPowerupControllerWithBoosterData(BoosterData boosterData)
        {
            return System.Array.Find(Powerups, powerup => powerup.BoosterData == boosterData);
        }

        public void SfxPowerUpUsed(PowerUpType powerUpType)
        {
            PowerUpUsedAudioEvent.Play();
        }

        /// <summary>
        /// The button of the power-up at the index shows as active, and its amount with the one in
        /// use taken off; -1 for none.
        /// </summary>
        public void TogglePowerUpActive(int index)
        {
            var powerups = Powerups;
            for (var i = 0; i < powerups.Length; i++)
            {
                if (powerups[i].BoosterData != null)
                {
                    powerups[i].SetBoosterAmountLabel(i == index ? -1 : 0);
                }
            }
        }
    }
}
