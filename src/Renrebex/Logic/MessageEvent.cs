/*
 * Carries one posted message with two ints, two floats and two objects of payload.
 * MessageEventManager.Post builds it, filling any field it was not given with 0, 0f or null, and
 * hands the same instance to each state and handler in turn.
 */
namespace Renrebex.Logic {
    /// <summary>
    /// A message from the UI (a button, the back key) to the active states.
    /// </summary>
    public class MessageEvent {
        public MessageEvent(int eventId, int intData0, int intData1, float floatData0, float floatData1, object objectData0, object objectData1) {
            EventId = eventId;
            IntData0 = intData0;
            IntData1 = intData1;
            FloatData0 = floatData0;
            FloatData1 = floatData1;
            ObjectData0 = objectData0;
            ObjectData1 = objectData1;
        }

        public int EventId { get; private set; }
        public int IntData0 { get; private set; }
        public int IntData1 { get; private set; }
        public float FloatData0 { get; private set; }
        public float FloatData1 { get; private set; }
        public object ObjectData0 { get; private set; }
        public object ObjectData1 { get; private set; }

        /// <summary>
        /// Prints the id alone, so a log line never shows the payload.
        /// </summary>
        public override string ToString() {
            return "[MessageEvent: " + EventId + "]";
        }
    }
}
