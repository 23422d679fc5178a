namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The start-up dialogs, through SceneStateMachineTriggerTypes.ShowCSDialogs: each one's own
    /// value is sent when it has been answered.
    /// </summary>
    public static class CSDialogsStateMachine {
        public enum States {
            GenderGateDialog = 1
        }
    }
}
