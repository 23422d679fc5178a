namespace Renrebex.Logic {
    /// <summary>
    /// The scene-state machine's layers by what they show: the game's dialogs (restore, life purchase)
    /// stand on the Dialog layer.
    /// </summary>
    public enum SceneStateLayer {
        Game = SceneSM.Layers.Dialog
    }
}
