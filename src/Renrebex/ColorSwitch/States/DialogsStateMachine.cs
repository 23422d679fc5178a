namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The dialogs shown through SceneStateMachineTriggerTypes.ShowDialogs.
    /// </summary>
    public static class DialogsStateMachine {
        public enum States {
            InvisibleState = 1,
            ExitAppDialog = 2,
            BoostersDialog = 3,
            RestoreDialog = 4
        }
    }
}
