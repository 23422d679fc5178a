using System;
using System.Collections.Generic;

namespace Renrebex.Logic {
    /// <summary>
    /// A machine of int parameters over a generated table (MusicSM, TutorialSM): setting a trigger
    /// parameter keeps its value and tells the listeners.
    /// </summary>
    public class StateMachine {
        private readonly Dictionary<int, int> Parameters = new Dictionary<int, int>();

        /// <summary>
        /// Called with the parameter, its new value and the trigger's user data.
        /// </summary>
        public event Action<int, int, object> OnTrigger;

        public int GetIntParameter(int parameter) {
            int value;
            return Parameters.TryGetValue(parameter, out value) ? value : 0;
        }

        public void SetIntTriggerParameter(int parameter, int value, object userData = null) {
            Parameters[parameter] = value;
            if (OnTrigger != null) {
                OnTrigger(parameter, value, userData);
            }
        }
    }
}
