using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// The piece that follows the finger while it is dragged over the board.
    /// </summary>
    public class HoverBlockController : MonoBehaviour
    {
        [SerializeField]
        private GameObject HoverBlock;

        public void EndHover()
        {
            HoverBlock.SetActive(false);
        }
    }
}
