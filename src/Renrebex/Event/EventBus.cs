using System.Collections.Generic;

namespace Renrebex.Event {
    /// <summary>
    /// Events by id between the game's parts: listeners of an id are called, in the order they were
    /// added, each time it fires.
    /// </summary>
    public class EventBus {
        private readonly Dictionary<int, List<OnEvent>> Listeners = new Dictionary<int, List<OnEvent>>();

        public void AddListener(int eventId, OnEvent listener) {
            List<OnEvent> listeners;
            if (!Listeners.TryGetValue(eventId, out listeners)) {
                listeners = new List<OnEvent>();
                Listeners[eventId] = listeners;
            }
            listeners.Add(listener);
        }

        public void RemoveListener(int eventId, OnEvent listener) {
            List<OnEvent> listeners;
            if (Listeners.TryGetValue(eventId, out listeners)) {
                listeners.Remove(listener);
            }
        }

        public void FireEvent(int eventId, object eventData = null) {
            List<OnEvent> listeners;
            if (!Listeners.TryGetValue(eventId, out listeners)) {
                return;
            }
            foreach (var listener in listeners.ToArray()) {
                listener(eventData);
            }
        }
    }
}
