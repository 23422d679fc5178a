namespace Renrebex.Logic {
    /// <summary>
    /// Data a state keeps from one visit to the next.
    /// </summary>
    public class SceneStatePersistentData {
    }
}
