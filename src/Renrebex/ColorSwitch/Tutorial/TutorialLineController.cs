using Bradalia.Raven;
using UnityEngine;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// The line that points to a cell, such as the hinted one: shown for a number of loops of its
    /// sequence, or until it is cut off.
    /// </summary>
    public class TutorialLineController : MonoBehaviour
    {
        [SerializeField]
        private GameObject Line;

        [SerializeField]
        private RavenSequence LineSequence;

        private int LoopsLeft;

        private void Awake()
        {
            Line.SetActive(false);
        }

        public void SetEndPoint(Vector3 endPoint)
        {
            Line.transform.position = endPoint;
        }

        /// <summary>
        /// Shows the line for the loops, or for ever with -1.
        /// </summary>
        public void CutOffIn(int loops)
        {
            LoopsLeft = loops;
            Line.SetActive(true);
            LineSequence.e_OnEndDelegate = sequence => OnLoopEnd();
            LineSequence.Play();
        }

        public void CutOffOut(bool instant)
        {
            LoopsLeft = 0;
            Line.SetActive(false);
            LineSequence.Stop();
        }

        public void OnLoopEnd()
        {
            if (LoopsLeft > 0 && --LoopsLeft == 0)
            {
                CutOffOut(false);
            }
            else if (Line.activeSelf)
            {
                LineSequence.Play();
            }
        }
    }
}
