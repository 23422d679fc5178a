/*
 * Handler that takes a MessageEvent and returns a bool result.
 */
namespace Renrebex.Logic {
    public interface IMessageEventHandler {
        bool OnMessageEvent(MessageEvent msgEvent);
    }
}
