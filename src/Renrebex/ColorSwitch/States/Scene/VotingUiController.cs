using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The rating of a finished world: the emojis to choose from, shown over the world's character.
    /// When it hides after a world was finished, the map goes on to the next world.
    /// </summary>
    public class VotingUiController : MonoBehaviour
    {
        [SerializeField]
        private GameObject EmojiPanel;

        [SerializeField]
        private Transform EmojiTarget;

        private bool WorldComplete;

        public event Action<bool> OnShowNextWorld;

        public void Show(bool worldComplete)
        {
            WorldComplete = worldComplete;
            EmojiPanel.SetActive(true);
        }

        public void UpdateEmojiTarget(Vector3 position)
        {
            EmojiTarget.position = position;
        }

        public void OnEmojiSelected(int emojiIndex)
        {
            Hide();
        }

        public void Hide()
        {
            EmojiPanel.SetActive(false);
            OnHideComplete();
        }

        public void OnHideComplete()
        {
            if (OnShowNextWorld != null)
            {
                OnShowNextWorld(WorldComplete);
            }
            WorldComplete = false;
        }
    }
}
