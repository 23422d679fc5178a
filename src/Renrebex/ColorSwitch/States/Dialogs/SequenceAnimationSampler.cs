using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// Lets a sequence drive an animation: the animation is made ready, then posed at the sequence's
    /// sample, from 0 to 1.
    /// </summary>
    public class SequenceAnimationSampler : MonoBehaviour
    {
        [SerializeField]
        private Animation Animation;

        private float Sample;

        public void PrepareAnimation()
        {
            Animation[Animation.clip.name].speed = 0f;
            Animation.Play();
        }

        public float SampleAnimation
        {
            get { return Sample; }
            set
            {
                Sample = value;
                Animation[Animation.clip.name].normalizedTime = value;
                Animation.Sample();
            }
        }
    }
}
