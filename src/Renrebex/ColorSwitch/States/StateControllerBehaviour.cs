using System;
using Renrebex.ColorSwitch.Analytics;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using Renrebex.Logic.SceneStateMachineInternal;
using UnityEngine;

namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// A state's controller with its UI controller. The UI enters and exits with the state. The back
    /// key closes a state that stands above the base layer. Each screen change is sent to analytics.
    /// </summary>
    public class StateControllerBehaviour<TUi, TData> : SceneStateBehaviour, IScreenChangeAnalytics
        where TUi : StateControllerUiBehaviour
        where TData : SceneStatePersistentData {
        [SerializeField]
        protected TUi UiController;

        protected override void OnStateEnter(Type previousStateType, object userData) {
            UiController.OnStateEnter(previousStateType, userData);
        }

        protected override void OnStateExit(Type nextStateType) {
            UiController.OnExitTransitionStart(nextStateType);
            UiController.OnStateExit(nextStateType);
            UiController.OnExitTransitionEnd();
        }

        public override bool OnMessageEvent(MessageEvent msgEvent) {
            if (msgEvent.EventId == (int)MsgEventMessages.EVENT_ON_BACK && Layer != SceneSM.Layers.Base) {
                Manager<SceneStateManager>.Instance.CloseLayer(Layer);
                return true;
            }
            return base.OnMessageEvent(msgEvent);
        }

        public virtual void DoScreenChangeAnalytics(SceneStateMachineState prevState, TimeSpan prevStateDuration, string triggerName) {
            Manager<Main>.Instance.BqTracker.CreateBuilder("screen", "screen-enter")
                .SetP1(GetType().Name)
                .SetCustomData(prevState.StateType.Name + " " + (long)prevStateDuration.TotalSeconds + "s " + triggerName)
                .Add();
        }
    }
}
