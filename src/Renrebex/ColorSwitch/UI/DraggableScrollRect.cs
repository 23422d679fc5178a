using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// A scroll rect whose dragging can be turned off while the view animates.
    /// </summary>
    public class DraggableScrollRect : ScrollRect
    {
        private bool DragEnabled = true;

        public bool IsDragEnabled()
        {
            return DragEnabled;
        }

        public void SetDragEnabled(bool enabled)
        {
            DragEnabled = enabled;
        }
    }
}
