using Bradalia.Raven;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.ColorSwitch.UI.LevelTree;
using Renrebex.ColorSwitch.UI.UserProfile;
using Renrebex.Logic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.TouchButton
{
    /// <summary>
    /// A level's button on the map: locked beyond the level to play, current on it, unlocked before it,
    /// with the level's number, the player's picture on the current one and the friends at the level.
    /// Tapped, it asks for its level unless that is locked.
    /// </summary>
    public class LevelButtonController : MonoBehaviour, IPointerClickHandler
    {
        public GameObject ContainerCurrent;
        public GameObject ContainerLocked;
        public GameObject ContainerUnlocked;
        public Text LabelText;
        public RavenSequence WobbleSequence;
        public Image DrawMarker;
        public PlayerUiController PlayerUiController;
        public FriendUiController FriendUiController;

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

        public void OnPointerClick(PointerEventData eventData)
        {
            if (ContainerLocked.activeSelf)
            {
                return;
            }
            Manager<MessageEventManager>.Instance.Post(GameEvents.LevelSelect, eventData: Data);
        }
    }
}
