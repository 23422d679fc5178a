/*
 * Relays the EventSystem's pointer down, drag and up calls on this object to three C# events,
 * passing each PointerEventData unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Renrebex.UI {
    /// <summary>
    /// Tells its listeners of the finger on the screen: down, dragged and up.
    /// </summary>
    public class TouchUiMapper : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {
        /// <summary>
        /// Listeners subscribe with += and unsubscribe with -=; any of the three may have none.
        /// </summary>
        public event Action<PointerEventData> OnTouchDown;
        public event Action<PointerEventData> OnTouchDrag;
        public event Action<PointerEventData> OnTouchUp;

        /// <summary>
        /// Each handler checks for listeners first, because raising an event with none subscribed
        /// would throw a NullReferenceException.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData) {
            if (OnTouchDown != null) {
                OnTouchDown(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData) {
            if (OnTouchDrag != null) {
                OnTouchDrag(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData) {
            if (OnTouchUp != null) {
                OnTouchUp(eventData);
            }
        }
    }
}
