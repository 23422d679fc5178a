using Bradalia.Raven;
using Renrebex.ColorSwitch.UI.LevelTree;
using Renrebex.ColorSwitch.UI.UserProfile;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.TouchButton
{
    /// <summary>
    /// A level's button on the map: locked beyond the level to play, current on it, unlocked before it,
    /// with the level's number and the player's picture on the current one.
    /// </summary>
    public class LevelButtonController : MonoBehaviour
    {
        public GameObject ContainerCurrent;
        public GameObject ContainerLocked;
        public GameObject ContainerUnlocked;
        public Text LabelText;
        public RavenSequence WobbleSequence;
        public Image DrawMarker;
        public PlayerUiController PlayerUiController;

        public LevelButtonData Data { get; private set; }

        public void SetData(LevelButtonData data, int currentDisplayLevel)
        {
            Data = data;
            LabelText.text = data.DisplayLevel.ToString();
            ContainerCurrent.SetActive(data.DisplayLevel == currentDisplayLevel);
            ContainerLocked.SetActive(data.DisplayLevel > currentDisplayLevel);
            ContainerUnlocked.SetActive(data.DisplayLevel < currentDisplayLevel);
            PlayerUiController.gameObject.SetActive(data.DisplayLevel == currentDisplayLevel);
            transform.localPosition = data.EmbeddedButtonPosition.Position;
        }
    }
}
