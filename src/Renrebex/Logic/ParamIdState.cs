namespace Renrebex.Logic {
    /// <summary>
    /// Parameters of the scene-state machine by the layer they open a state on.
    /// </summary>
    public enum ParamIdState {
        ScenePopupId = SceneSM.Parameters.PopUp
    }
}
