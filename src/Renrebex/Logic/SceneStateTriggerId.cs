namespace Renrebex.Logic {
    /// <summary>
    /// Values of ParamIdState parameters: the pop-ups.
    /// </summary>
    public enum SceneStateTriggerId {
        OpenRateMe = 1
    }
}
