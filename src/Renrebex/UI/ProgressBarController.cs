using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// A bar filled to its value, from 0 to 1.
    /// </summary>
    public class ProgressBarController : MonoBehaviour {
        [SerializeField]
        protected Image FillImage;

        public float Value {
            get { return FillImage.fillAmount; }
            set { FillImage.fillAmount = Mathf.Clamp01(value); }
        }
    }
}
