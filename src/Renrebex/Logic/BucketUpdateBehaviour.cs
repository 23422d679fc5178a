using UnityEngine;

namespace Renrebex.Logic {
    /// <summary>
    /// A behaviour updated each frame through OnPreUpdate.
    /// </summary>
    public class BucketUpdateBehaviour : MonoBehaviour {
        /// <summary>
        /// The update bucket the behaviour belongs to.
        /// </summary>
        public int BucketIndex;

        protected virtual void Awake() {
        }

        private void Update() {
            OnPreUpdate(Time.deltaTime);
        }

        public virtual void OnPreUpdate(float deltaTime) {
        }
    }
}
