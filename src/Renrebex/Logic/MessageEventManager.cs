using Renrebex.Logic.MessageEvents;
using UnityEngine;

namespace Renrebex.Logic {
    /// <summary>
    /// Hands each message to the active states, top layer first, until one handles it. The back key
    /// posts EVENT_ON_BACK.
    /// </summary>
    public class MessageEventManager : MonoBehaviour {
        private void Update() {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                Post((int)MsgEventMessages.EVENT_ON_BACK);
            }
        }

        /// <returns>Whether a state handled the message.</returns>
        public bool Post(int eventId, int intData0 = 0, int intData1 = 0, float floatData0 = 0f, float floatData1 = 0f, object objectData0 = null, object eventData = null) {
            var msgEvent = new MessageEvent(eventId, intData0, intData1, floatData0, floatData1, objectData0, eventData);
            foreach (var state in Manager<SceneStateManager>.Instance.ActiveStatesTopFirst()) {
                if (state.OnMessageEvent(msgEvent)) {
                    return true;
                }
            }
            return false;
        }
    }
}
