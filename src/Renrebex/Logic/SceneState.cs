namespace Renrebex.Logic {
    /// <summary>
    /// The layers of the scene-state machine by the states they hold.
    /// </summary>
    public enum SceneState {
        LevelTreeSceneState = SceneSM.Layers.Base
    }
}
