using UnityEngine;

namespace Renrebex.ColorSwitch.Effects
{
    /// <summary>
    /// A shine over a button: once its hide animation ends, it is gone.
    /// </summary>
    public class ShineController : MonoBehaviour
    {
        public void OnHideEnd()
        {
            gameObject.SetActive(false);
        }
    }
}
