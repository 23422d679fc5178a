using Bradalia.Raven;
using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A world's character: one piece of the outfit shows for each level finished in the world; it
    /// celebrates a finished world, and plays on once a level is unlocked.
    /// </summary>
    public class CharacterUiController : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] Pieces = new GameObject[12];

        [SerializeField]
        private RavenSequence WorldCompletedSequence;

        public void OnUnlockCompleted(RavenSequence sequence)
        {
            sequence.Play();
        }

        public void PlayWorldCompleted(bool play)
        {
            if (play)
            {
                WorldCompletedSequence.Play();
            }
            else
            {
                WorldCompletedSequence.Stop();
            }
        }

        public void ShowPieces(int count)
        {
            for (int i = 0; i < Pieces.Length; i++)
            {
                Pieces[i].SetActive(i < count);
            }
        }
    }
}
