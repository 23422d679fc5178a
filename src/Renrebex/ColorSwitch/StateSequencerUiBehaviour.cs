using System;
using Bradalia.Raven;
using Renrebex.ColorSwitch.States;
using UnityEngine;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// A state UI that enters and exits with its sequence: from its "Enter" bookmark when the state is
    /// entered and from its "Exit" bookmark when it is left, instantly when the mode says so.
    /// </summary>
    public class StateSequencerUiBehaviour : StateControllerUiBehaviour {
        [SerializeField]
        protected RavenSequence UiSequence;

        /// <summary>
        /// The next exit skips its sequence to the end.
        /// </summary>
        public bool InstantExitTransition;

        public virtual SequenceMode GetEnterSequenceMode(Type previousStateType) {
            return SequenceMode.Transition;
        }

        public virtual SequenceMode GetExitSequenceMode(Type nextStateType) {
            return SequenceMode.Transition;
        }

        public override void OnStateEnter(Type previousStateType, object userData) {
            base.OnStateEnter(previousStateType, userData);
            UiSequence.Play("Enter", GetEnterSequenceMode(previousStateType) == SequenceMode.NoTransition);
        }

        public override void OnStateExit(Type nextStateType) {
            base.OnStateExit(nextStateType);
            UiSequence.Play("Exit", InstantExitTransition || GetExitSequenceMode(nextStateType) == SequenceMode.NoTransition);
        }
    }
}
