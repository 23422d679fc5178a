/*
 * Touch handler with a bool-returning HandleTouch and an int Priority.
 */
namespace Renrebex.Logic.Input {

    public interface ITouchHandler {
        bool HandleTouch(TouchWrapper touch);
        int Priority { get; }
    }
}
