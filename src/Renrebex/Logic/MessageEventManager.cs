using System.Collections.Generic;
using Renrebex.Logic.MessageEvents;
using UnityEngine;

namespace Renrebex.Logic {
    /// <summary>
    /// Hands each message to the active states, top layer first, until one handles it. The back key
    /// posts EVENT_ON_BACK. Registered handlers hear what no active state handled.
    /// </summary>
    public class MessageEventManager : MonoBehaviour {
        private readonly List<IMessageEventHandler> Handlers = new List<IMessageEventHandler>();

        public void Register(IMessageEventHandler handler) {
            if (!Handlers.Contains(handler)) {
                Handlers.Add(handler);
            }
        }

        public void Unregister(IMessageEventHandler handler) {
            Handlers.Remove(handler);
        }

        private void Update() {
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
                Post((int)MsgEventMessages.EVENT_ON_BACK);
            }
        }

        /// <returns>Whether a state handled the message.</returns>
        public bool Post(int eventId, int intData0 = 0, int intData1 = 0, float floatData0 = 0f, float floatData1 = 0f, object objectData0 = null, object eventData = null) {
            var msgEvent = new MessageEvent(eventId, intData0, intData1, floatData0, floatData1, objectData0, eventData);
            var states = Manager<SceneStateManager>.Instance.ActiveStatesTopFirst();
            foreach (var state in states) {
                if (state.OnMessageEvent(msgEvent)) {
                    return true;
                }
            }
            foreach (var handler in Handlers.ToArray()) {
                if (!states.Contains(handler as SceneStateBehaviour) && handler.OnMessageEvent(msgEvent)) {
                    return true;
                }
            }
            return false;
        }
    }
}
