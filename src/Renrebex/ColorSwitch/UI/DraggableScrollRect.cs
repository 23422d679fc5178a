using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// A scroll rect whose dragging can be turned off while the view animates. Its listeners hear when
    /// the finger lets go after a drag.
    /// </summary>
    public class DraggableScrollRect : ScrollRect
    {
        private bool DragEnabled = true;

        public event Action OnDragEnded;

        public bool IsDragEnabled()
        {
            return DragEnabled;
        }

        public void SetDragEnabled(bool enabled)
        {
            DragEnabled = enabled;
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (DragEnabled)
            {
                base.OnDrag(eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (DragEnabled && OnDragEnded != null)
            {
                OnDragEnded();
            }
        }
    }
}
