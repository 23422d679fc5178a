using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The UI of a state: it shows with the state and hears of its enter and exit.
    /// </summary>
    public class StateControllerUiBehaviour : BucketUpdateBehaviour {
        public virtual void OnStateEnter(Type previousStateType, object userData) {
        }

        public virtual void OnStateExit(Type nextStateType) {
        }

        public virtual void OnExitTransitionStart(Type nextStateType) {
        }

        public virtual void OnExitTransitionEnd() {
        }

        public virtual void OnEnterTransitionEnd() {
        }
    }
}
