using System;
using Bradalia.Raven;
using Renrebex.ColorSwitch.UI.LevelTree;
using Renrebex.ColorSwitch.Utils;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The rating of a finished world: the emojis to choose from, shown over the world's character.
    /// The chosen emoji flies to the character and back while the vote sequence plays; the vote is
    /// kept and shown on the world. When it hides after a world was finished, the map goes on to the
    /// next world.
    /// </summary>
    public class VotingUiController : MonoBehaviour
    {
        [SerializeField]
        private GameObject EmojiPanel;

        [SerializeField]
        private Transform EmojiTarget;

        [SerializeField]
        private RavenSequence VoteSequence;

        private bool WorldComplete;
        private Vector3 EmojiPosition;

        public event Action<bool> OnShowNextWorld;

        private LevelTreeSceneStateUiController LevelTree
        {
            get { return GetComponentInParent<LevelTreeSceneStateUiController>(); }
        }

        private void Awake()
        {
            EmojiPanel.SetActive(false);
            LevelTree.VoteChanged += (emojiIndex, worldIndex) => OutfitRatingHelper.SetRating(worldIndex, emojiIndex + 1);
        }

        public void Show(bool worldComplete)
        {
            WorldComplete = worldComplete;
            EmojiPanel.SetActive(true);
        }

        public void UpdateEmojiTarget(Vector3 position)
        {
            EmojiPosition = position;
            EmojiTarget.position = position;
        }

        public void OnEmojiSelected(int emojiIndex)
        {
            foreach (var emoji in LevelTree.GetComponentsInChildren<EmojiUiController>())
            {
                emoji.SetImage();
            }
            MoveEmojiToCharacterCamera();
            VoteSequence.e_OnEndDelegate = sequence => { MoveEmojiBack(); LevelTree.SetVotingAnimation(false); Hide(); };
            VoteSequence.Play();
        }

        public void MoveEmojiToCharacterCamera()
        {
            EmojiTarget.position = LevelTree.CharacterCameraController.transform.position;
        }

        public void MoveEmojiBack()
        {
            EmojiTarget.position = EmojiPosition;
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
