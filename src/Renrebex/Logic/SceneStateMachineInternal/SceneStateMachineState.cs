using System;

namespace Renrebex.Logic.SceneStateMachineInternal {
    /// <summary>
    /// A state as the machine runs it: its behaviour, its layer and when it was entered.
    /// </summary>
    public class SceneStateMachineState {
        public SceneStateMachineState(SceneStateBehaviour sceneStateBehaviour, int layer) {
            SceneStateBehaviour = sceneStateBehaviour;
            Layer = layer;
            EnterTime = DateTime.UtcNow;
        }

        public SceneStateBehaviour SceneStateBehaviour { get; private set; }

        public int Layer { get; private set; }

        public DateTime EnterTime { get; private set; }

        public Type StateType => SceneStateBehaviour.GetType();
    }
}
