/*
 * Callback type that takes one untyped object payload and returns nothing.
 */
namespace Renrebex.Event {
    public delegate void OnEvent(object eventData);
}
