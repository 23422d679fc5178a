using System;
using System.Collections.Generic;
using Renrebex.Logic.SceneStateMachineInternal;
using UnityEngine;

namespace Renrebex.Logic {
    /// <summary>
    /// The scene-state machine. Each layer of SceneSM.Layers holds at most one state; a trigger (a
    /// parameter and its value) opens the state that SceneStateTransitions names for it on its
    /// layer, closes the layer, or goes back to the layer's previous state. A state's controller (and
    /// with it its UI controller) is a component created when the state is entered and destroyed when
    /// it is left. When a layer closes, the state on top gets OnResume. Triggers set while a
    /// transition runs are taken in turn after it.
    /// </summary>
    public class SceneStateManager : MonoBehaviour {
        private class LayerState {
            public SceneStateMachineState Current;
            public object UserData;
            public readonly Stack<KeyValuePair<Type, object>> History = new Stack<KeyValuePair<Type, object>>();
        }

        private readonly Dictionary<int, LayerState> Layers = new Dictionary<int, LayerState>();
        private readonly Queue<Action> Pending = new Queue<Action>();
        private readonly HashSet<int> BoolParameters = new HashSet<int>();
        private readonly Dictionary<Type, SceneStateBehaviour> Kept = new Dictionary<Type, SceneStateBehaviour>();
        private bool Transitioning;

        public static SceneStateManager Instance => Manager<SceneStateManager>.Instance;

        /// <summary>
        /// Called with the type of the state left, the type of the state entered (null when the layer
        /// closed) and the layer.
        /// </summary>
        public event Action<Type, Type, int> OnStateChange;

        public void SetBoolParameter(int parameter, bool value) {
            if (value) {
                BoolParameters.Add(parameter);
            } else {
                BoolParameters.Remove(parameter);
            }
        }

        public bool GetBoolParameter(int parameter) {
            return BoolParameters.Contains(parameter);
        }

        /// <summary>
        /// Opens the machine at its first states.
        /// </summary>
        public void StartMachine() {
            foreach (var transition in SceneStateTransitions.StartStates) {
                if (transition.Parameter < 0 || GetBoolParameter(transition.Parameter)) {
                    Run(transition, null, "Start");
                }
            }
        }

        public void SetParameterTrigger(int parameter) {
            SetParameterIntTrigger(parameter, 0, null);
        }

        public void SetParameterIntTrigger(int parameter, int value, object userData = null) {
            var transition = SceneStateTransitions.Find(parameter, value);
            if (transition == null) {
                Debug.LogError("SceneStateManager: no transition for trigger " + parameter + "=" + value + (userData == null ? "" : " with " + userData));
                return;
            }
            Run(transition, userData, parameter + "=" + value);
        }

        /// <summary>
        /// Leaves the state on the layer, as the back key does for a dialog.
        /// </summary>
        internal void CloseLayer(int layer) {
            Run(new SceneStateTransition(-1, 0, layer, SceneStateTransitionKind.Close), null, "Close");
        }

        private void Run(SceneStateTransition transition, object userData, string triggerName) {
            Pending.Enqueue(() => Apply(transition, userData, triggerName));
            if (Transitioning) {
                return;
            }
            Transitioning = true;
            try {
                while (Pending.Count > 0) {
                    Pending.Dequeue()();
                }
            } finally {
                Transitioning = false;
            }
        }

        private LayerState Layer(int layer) {
            LayerState state;
            if (!Layers.TryGetValue(layer, out state)) {
                state = new LayerState();
                Layers[layer] = state;
            }
            return state;
        }

        private void Apply(SceneStateTransition transition, object userData, string triggerName) {
            var layer = Layer(transition.Layer);
            switch (transition.Kind) {
                case SceneStateTransitionKind.Action:
                    transition.Action();
                    return;
                case SceneStateTransitionKind.Close:
                    Switch(transition.Layer, null, null, false, triggerName);
                    return;
                case SceneStateTransitionKind.Back:
                    if (layer.History.Count > 0) {
                        var previous = layer.History.Pop();
                        Switch(transition.Layer, previous.Key, previous.Value, false, triggerName);
                    }
                    return;
                default:
                    Switch(transition.Layer, transition.StateType, userData, true, triggerName);
                    return;
            }
        }

        private void Switch(int layerIndex, Type stateType, object userData, bool remember, string triggerName) {
            var layer = Layer(layerIndex);
            var previous = layer.Current;
            var previousType = previous == null ? null : previous.StateType;
            if (previous != null) {
                if (remember) {
                    layer.History.Push(new KeyValuePair<Type, object>(previousType, layer.UserData));
                }
                layer.Current = null;
                previous.SceneStateBehaviour.Exit(stateType);
                previous.SceneStateBehaviour.gameObject.SetActive(false);
            }

            if (stateType != null) {
                SceneStateBehaviour behaviour;
                if (Kept.TryGetValue(stateType, out behaviour)) {
                    behaviour.gameObject.SetActive(true);
                } else {
                    var stateObject = new GameObject(stateType.Name);
                    stateObject.transform.SetParent(transform, false);
                    behaviour = (SceneStateBehaviour)stateObject.AddComponent(stateType);
                    Kept[stateType] = behaviour;
                }
                behaviour.Layer = layerIndex;
                layer.Current = new SceneStateMachineState(behaviour, layerIndex);
                layer.UserData = userData;
                behaviour.Enter(previousType, userData);
                var analytics = behaviour as ColorSwitch.Analytics.IScreenChangeAnalytics;
                if (analytics != null && previous != null) {
                    analytics.DoScreenChangeAnalytics(previous, DateTime.UtcNow - previous.EnterTime, triggerName);
                }
            } else {
                var top = TopState();
                if (top != null && top.Layer < layerIndex) {
                    top.SceneStateBehaviour.OnResume();
                }
            }

            if (OnStateChange != null) {
                OnStateChange(previousType, stateType, layerIndex);
            }
        }

        private SceneStateMachineState TopState() {
            var states = CurrentStatesTopFirst();
            return states.Count == 0 ? null : states[0];
        }

        private List<SceneStateMachineState> CurrentStatesTopFirst() {
            var states = new List<SceneStateMachineState>();
            foreach (var layer in Layers.Values) {
                if (layer.Current != null) {
                    states.Add(layer.Current);
                }
            }
            states.Sort((a, b) => b.Layer.CompareTo(a.Layer));
            return states;
        }

        public SceneStateBehaviour GetActiveStateBehaviour(int layer) {
            var state = Layer(layer).Current;
            return state == null ? null : state.SceneStateBehaviour;
        }

        public SceneStateBehaviour GetActiveStateBehaviour(SceneState sceneState) {
            return GetActiveStateBehaviour((int)sceneState);
        }

        /// <summary>
        /// The active states from the top layer down.
        /// </summary>
        public List<SceneStateBehaviour> ActiveStatesTopFirst() {
            return CurrentStatesTopFirst().ConvertAll(state => state.SceneStateBehaviour);
        }

        /// <summary>
        /// Whether a state is open on a layer above the base one.
        /// </summary>
        public bool IsAnyDialogOpen {
            get {
                foreach (var layer in Layers) {
                    if (layer.Key != SceneSM.Layers.Base && layer.Value.Current != null) {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
