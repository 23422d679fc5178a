namespace Renrebex.Logic.Input {
    /// <summary>
    /// A touch of the screen, as touch handlers are given it.
    /// </summary>
    public class TouchWrapper {
    }
}
