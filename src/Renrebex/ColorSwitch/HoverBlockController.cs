using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block;
using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// The piece that follows the finger while it is dragged over the board, snapped to the cell
    /// under it. A power-up in use turns it off.
    /// </summary>
    public class HoverBlockController : MonoBehaviour
    {
        [SerializeField]
        private BlockRenderer HoverBlock;

        public bool IsHoverEnabled = true;

        public FollowState FollowState { get; private set; }

        public bool IsNoneState
        {
            get { return FollowState == FollowState.None; }
        }

        private void Awake()
        {
            HoverBlock.gameObject.SetActive(false);
        }

        public void StartHover(BlockData piece)
        {
            HoverBlock.RenderBlock(piece);
            HoverBlock.gameObject.SetActive(true);
            FollowState = FollowState.Following;
        }

        public void Follow(Vector3 position, bool snapped)
        {
            HoverBlock.transform.position = position;
            FollowState = snapped ? FollowState.Snapped : FollowState.Following;
        }

        public void EndHover()
        {
            HoverBlock.gameObject.SetActive(false);
            FollowState = FollowState.None;
        }
    }
}
