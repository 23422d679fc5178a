namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Whether a state's UI plays its enter or exit sequence, or skips to its end.
    /// </summary>
    public enum SequenceMode {
        NoTransition,
        Transition
    }
}
