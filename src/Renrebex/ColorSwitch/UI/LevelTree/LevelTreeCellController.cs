using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A world's page in view: its area is shown in the world container.
    /// </summary>
    public class LevelTreeCellController : MonoBehaviour
    {
        public Transform WorldContainer;
    }
}
