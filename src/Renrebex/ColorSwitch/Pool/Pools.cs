using UnityEngine;

namespace Renrebex.ColorSwitch.Pool
{
    /// <summary>
    /// The game's pools of reused objects.
    /// </summary>
    public class Pools : MonoBehaviour
    {
        public BoxesPool BoxesPool { get; private set; }

        private void Awake()
        {
            BoxesPool = new BoxesPool(transform);
        }
    }
}
