namespace Renrebex.Logic {
    /// <summary>
    /// Values of ParamIdState parameters: the pop-ups, after SceneSM.Enum.PopUp's own.
    /// </summary>
    public enum SceneStateTriggerId {
        OpenRateMe = 7
    }
}
