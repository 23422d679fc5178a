using System;

namespace Renrebex.Logic {
    /// <summary>
    /// The controller of a state: the machine enters, exits and resumes it and hands it messages.
    /// </summary>
    public abstract class SceneStateBehaviour : BucketUpdateBehaviour, IMessageEventHandler {
        /// <summary>
        /// The layer of the machine the state stands on.
        /// </summary>
        public int Layer { get; internal set; }

        internal void Enter(Type previousStateType, object userData) {
            OnStateEnter(previousStateType, userData);
        }

        internal void Exit(Type nextStateType) {
            OnStateExit(nextStateType);
        }

        protected virtual void OnStateEnter(Type previousStateType, object userData) {
        }

        protected virtual void OnStateExit(Type nextStateType) {
        }

        /// <summary>
        /// The state is on top again: the one above it closed.
        /// </summary>
        public virtual void OnResume() {
        }

        public virtual bool OnMessageEvent(MessageEvent msgEvent) {
            return false;
        }

        /// <summary>
        /// Hears messages that no active state handles, until unregistered.
        /// </summary>
        protected void RegisterMessageEvents() {
            Manager<MessageEventManager>.Instance.Register(this);
        }

        protected void UnregisterMessageEvents() {
            Manager<MessageEventManager>.Instance.Unregister(this);
        }
    }
}
