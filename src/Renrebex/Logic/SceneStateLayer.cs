namespace Renrebex.Logic {
    /// <summary>
    /// The scene-state machine's layers by what they show.
    /// </summary>
    public enum SceneStateLayer {
        Game = SceneSM.Layers.Base
    }
}
