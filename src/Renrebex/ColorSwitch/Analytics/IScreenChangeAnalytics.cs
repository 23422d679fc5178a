/*
 * Receives the previous scene state, how long that state lasted and the trigger name.
 */
using Renrebex.Logic.SceneStateMachineInternal;
using System;

namespace Renrebex.ColorSwitch.Analytics {

    public interface IScreenChangeAnalytics {
        void DoScreenChangeAnalytics(SceneStateMachineState prevState, TimeSpan prevStateDuration, string triggerName);
    }
}
