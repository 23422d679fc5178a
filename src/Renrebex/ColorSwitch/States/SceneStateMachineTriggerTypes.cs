namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Parameters of the scene-state machine: show a dialog, a start-up dialog, or the queued video.
    /// </summary>
    public enum SceneStateMachineTriggerTypes {
        ShowDialogs = 105,
        ShowCSDialogs = 106,
        QueuedVideoManager = 107
    }
}
