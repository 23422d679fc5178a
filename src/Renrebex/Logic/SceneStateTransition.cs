using System;

namespace Renrebex.Logic {
    /// <summary>
    /// One row of the scene-state machine's transitions: the trigger (a parameter and its value) and
    /// what it does on a layer: open a state, close the layer, go back to its previous state, or run
    /// an action. At start, a row with the parameter -1, or whose bool parameter is set, opens.
    /// </summary>
    public class SceneStateTransition {
        public SceneStateTransition(int parameter, int value, int layer, SceneStateTransitionKind kind, Type stateType = null, Action action = null) {
            Parameter = parameter;
            Value = value;
            Layer = layer;
            Kind = kind;
            StateType = stateType;
            Action = action;
        }

        public int Parameter { get; private set; }
        public int Value { get; private set; }
        public int Layer { get; private set; }
        public SceneStateTransitionKind Kind { get; private set; }
        public Type StateType { get; private set; }
        public Action Action { get; private set; }
    }
}
