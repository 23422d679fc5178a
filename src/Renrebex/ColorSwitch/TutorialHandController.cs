using Bradalia.Raven;
using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// A tutorial step's hand, pointing at a place; when its animation presses down, the tap shows.
    /// </summary>
    public class TutorialHandController : MonoBehaviour
    {
        [SerializeField]
        private RavenSequence TapSequence;

        public void ShowHand(Vector3 position)
        {
            gameObject.SetActive(true);
            transform.position = position;
        }

        public void HideHand()
        {
            gameObject.SetActive(false);
        }

        public void OnHandDown()
        {
            TapSequence.Play();
        }
    }
}
